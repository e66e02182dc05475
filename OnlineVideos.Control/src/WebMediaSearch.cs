/*
 * Offers an address bar with suggested sites and an embedded WebView for browsing to a page. The
 * suggestions depend on the app label and on Constants.AddLinkType and AudioLanguages. Pressing
 * Enter or the Go button loads the typed address, and the button then becomes "Browse Files".
 * After every page load, MyWebViewClient records the WebView's current URL in
 * AppSettings.NavigationUrl. Pressing the button again opens WebMediaBrowseFiles.
 */
using System;
using Android.App;
using Android.Content;
using Android.Widget;
using Android.OS;
using Android.Text;
using Common.Library;
using Android.Webkit;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Text.Util;

namespace OnlineVideos.Control
{
    [Activity(Label = "web search", Theme = "@android:style/Theme.NoTitleBar")]
    public class WebMediaSearch : Activity
    {
        WebView webview;
        AutoCompleteTextView autoTextview;
        Button button;
        string[] listOfWebsites;
        ProgressDialog _progressDialog;

        int count = 1;

        flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();
        /// <summary>
        /// Keeps link navigation inside this WebView and records each finished page's URL as the
        /// shared navigation URL.
        /// </summary>
        private class MyWebViewClient : WebViewClient
        {
            /// <summary>
            /// Loading the URL in the same view and returning true keeps followed links from
            /// leaving the WebView.
            /// </summary>
            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                view.LoadUrl(url);
                return true;
            }


            /// <summary>
            /// view.Url is stored rather than the url argument, so the value reflects the WebView's
            /// current address when loading ends.
            /// </summary>
            public override void OnPageFinished(WebView view, string url)
            {
                Common.Library.AppSettings.NavigationUrl = view.Url;

            }

            public override void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap map)
            {

            }
        }

        /// <summary>
        /// Builds the address row, picks the suggestion list, and wires Enter, the button and the
        /// back key to the WebView.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.webmedia);


            autoTextview = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextView1);
            button = FindViewById<Button>(Resource.Id.button);
            button.Text = "Go";
            // The button takes a fixed 190 px, and the text field below gets the rest of the
            // screen width. For example, a 1080 px wide screen leaves 890 px for the field.
            button.SetWidth(190);
            webview = FindViewById<WebView>(Resource.Id.webview);

            // One app label gets suggestions by link type and language. Every other label gets a
            // single general list.
            if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Bollywood Cinema")
            {

                // If AudioLanguages matches none of the three languages, listOfWebsites stays null
                // and the adapter below gets an empty list.
                if (Common.Library.Constants.AddLinkType == LinkType.linktype.ToString())
                {

                    if (Common.Library.Constants.AudioLanguages == "Hindi")
                    {
                        listOfWebsites = new string[] { "www.hindisongss.blogspot.in/2009/04/hindi-movies-list.html", "www.bollygold.com/mp3s/Bollywood/", "www.songslover.pk/bollywood/", "www.webmusic.in/hindi.html", "www.pakheaven.com/music/indian-movies/", "www.songs2hit.blogspot.in/" };
                    }
                    else if (Common.Library.Constants.AudioLanguages == "Telugu")
                    {
                        listOfWebsites = new string[] { "www.mp3songsdownloadmp3.blogspot.in/search?updated-min=2012-01-01T00:00:00-08:00&updated-max=2013-01-01T00:00:00-08:00&max-results=50", "www.machomusiq.com/search/label/Telugu%20-%20MP3", "www.southmp3.info" };
                    }
                    else if (Common.Library.Constants.AudioLanguages == "Tamil")
                    {
                        listOfWebsites = new string[] { "www.tamilkey.ws/category/download-tamil-movie-latest-mp3-songs", "www.tamilmoviesongs.net/" };
                    }

                }
                else
                {

                    listOfWebsites = new string[] { "www.youtube.com" };
                }
            }
            else
            {
                listOfWebsites = new string[] { "www.youtube.com", "www.metacafe.com", "www.musicrocks.in/Trailers.aspx",
                "www.songslover.pk", "www.musicdilse.com", "www.veoh.com", "www.channel9.msdn.com/", "www.songspk.pk", "www.in.com", "www.cinevedika.net", "www.teluguone.com/movies", "www.spreadmp3.com", "www.onlinewatchmovies.tv", "www.c-sharpcorner.com/Videos",
                "www.ibiblio.org/ram/bcst_all.htm"};
            }

            var DisplayMetrics = this.Resources.DisplayMetrics;
            RunOnUiThread(() =>
            {
                autoTextview.SetWidth(DisplayMetrics.WidthPixels - 190);
            });

            ArrayAdapter<string> providers = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleDropDownItem1Line, listOfWebsites ?? new string[0]);
            autoTextview.Adapter = providers;

            // Enter on key-down loads the typed address with images, JavaScript and form saving
            // enabled, then turns the button into "Browse Files".
            autoTextview.KeyPress += (sender, e) =>
            {
                // The event is marked unhandled first, so ordinary keys still reach the text field
                // for typing. Only Enter is consumed.
                e.Handled = false;
                if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
                {

                    string webaddress = autoTextview.Text.ToString();
                    webview.Settings.LoadsImagesAutomatically = true;
                    webview.Settings.JavaScriptEnabled = true;
                    webview.Settings.SaveFormData = true;
                    webview.Settings.LoadWithOverviewMode = true;
                    webview.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                    webview.SetWebViewClient(new MyWebViewClient());
                    if (webaddress.StartsWith("www.channel9.msdn.com/"))
                    {
                        webaddress = "channel9.msdn.com/";
                    }

                    webview.LoadUrl("http://" + webaddress);
                    button.Enabled = true;
                    e.Handled = true;
                    button.Text = "Browse Files";

                }
            };

            autoTextview.TextChanged += (a, b) =>
            {
            };

            autoTextview.AfterTextChanged += (c, d) =>
            {
            };
            // The button's text decides what it does. Once the text reads "Browse Files", it is
            // never reset, so later presses always open the browse screen and a new address must
            // be loaded with Enter.
            button.Click += (a, b) =>
            {
                if (button.Text == "Browse Files")
                {
                    if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Bollywood Cinema")
                    {
                        // For one app label, text naming one particular site sends that site's
                        // home page as the navigation URL. Otherwise, the WebView's current URL is
                        // used.
                        if (autoTextview.Text.Contains("veoh"))
                        {
                            AppSettings.NavigationUrl = "http://www.veoh.com";
                        }
                        else
                        {
                            AppSettings.NavigationUrl = webview.Url;
                        }

                        Intent intent = new Intent(this, typeof(WebMediaBrowseFiles));
                        StartActivity(intent);
                    }
                    else
                    {
                        Common.Library.AppSettings.NavigationUrl = webview.Url;

                        Intent intent = new Intent(this, typeof(WebMediaBrowseFiles));
                        StartActivity(intent);
                    }
                    // The URL being browsed is logged as a timed analytics event.
                    _flurryAgent.LogTimedEvent(webview.Url, true);

                }
                else
                {
                    // On the first press ("Go"), the typed address loads with the same settings
                    // and rewrite as the Enter handler.
                    string webaddress = autoTextview.Text.ToString();
                    webview.Settings.LoadsImagesAutomatically = true;
                    webview.Settings.JavaScriptEnabled = true;
                    webview.Settings.SaveFormData = true;
                    webview.Settings.LoadWithOverviewMode = true;
                    webview.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                    webview.SetWebViewClient(new MyWebViewClient());
                    if (webaddress.StartsWith("www.channel9.msdn.com/"))
                    {
                        webaddress = "channel9.msdn.com/";
                    }
                    webview.LoadUrl("http://" + webaddress);
                    button.Text = "Browse Files";
                    button.Enabled = true;

                }
            };


        }


        public void OnRestart()
        {
            base.OnRestart();

        }

        public string PodUrl
        {
            get;
            set;
        }

        /// <summary>
        /// Back steps through the WebView's history while there is any. Only when no history is
        /// left does the key fall through to the default behaviour.
        /// </summary>
        public override bool OnKeyDown(Keycode keycode, KeyEvent e)
        {

            if ((keycode == Keycode.Back) && webview.CanGoBack())
            {
                webview.GoBack();
                return true;
            }

            return base.OnKeyDown(keycode, e);
        }
        /// <summary>
        /// Starts the analytics session and a timed event for this screen. OnStop ends the session.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("WebMediaSearch activity", true);
        }
        protected override void OnStop()
        {

            base.OnStop();

            _flurryAgent.OnStopActivity(this);
        }
    }
}
