/*
 * Hosts an in-app browser: a WebView opens Constants.Online, and an address box above it loads
 * whatever the user typed when Enter is pressed. A button beside the box copies the clipboard text
 * into the static Constants.Desc and then opens CreateWebTile, so whatever the user copied is
 * handed over through that shared field rather than an Intent extra. Back presses walk the WebView
 * history before leaving the activity. MyWebViewClient keeps followed links inside the same
 * WebView.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.OS;
using Common.Library;
using Android.Webkit;

namespace OnlineVideos.Control
{
    [Activity(Label = "web search", Theme = "@android:style/Theme.NoTitleBar")]
    public class AddingOnlineVideosWebSearch : Activity
    {
        WebView webview;
        private global::Android.App.ProgressDialog _progressDialog;
        ClipboardManager clipboard;
        AutoCompleteTextView autoTextview;
        protected override void OnCreate(global::Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.webmedia);
            autoTextview = FindViewById(Resource.Id.autoCompleteTextView1) as AutoCompleteTextView;
            Button button = FindViewById<Button>(Resource.Id.button);
            clipboard = GetSystemService(Context.ClipboardService) as ClipboardManager;
            button.Text = "paste";
            button.SetWidth(190);
            webview = FindViewById<WebView>(Resource.Id.webview);
			webview.LoadUrl (Constants.Online);
            var metrics = Resources.DisplayMetrics;
            // The box takes the screen width minus the button's 190 px so both fit on one row. For
            // example, a screen 1080 px wide gives an 890 px box.
            RunOnUiThread(() => autoTextview.SetWidth(metrics.WidthPixels - 190));
			ArrayAdapter<string> aa = new ArrayAdapter<string> (this, Android.Resource.Layout.SimpleDropDownItem1Line);
			autoTextview.Adapter = aa;
			autoTextview.KeyPress += (object sender, global::Android.Views.View.KeyEventArgs e) => {
				// Handled starts false so every other key still reaches the text box and typing
				// works; only an Enter key-down is consumed below.
				e.Handled = false;
				if(e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
				{
					// The typed text goes to LoadUrl unchanged, with no scheme or search added, so
					// it has to be an address the WebView can open.
					var url=autoTextview.Text.ToString();
					// These settings and the client are applied here, on Enter, not in OnCreate,
					// so the first Constants.Online page loads with the WebView defaults and its
					// links are not routed through MyWebViewClient.
					webview.Settings.LoadsImagesAutomatically = true;					
           			webview.Settings.JavaScriptEnabled = true;
           			webview.Settings.DatabaseEnabled = true;
					webview.Settings.DomStorageEnabled=true;
            		webview.Settings.SaveFormData = true;
            		webview.Settings.LoadWithOverviewMode = true;
				
			    	webview.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
				    webview.SetWebViewClient(new MyWebViewClient());
					webview.Download+= (sender1,e1) => {

					};
					webview.LoadUrl(url);
					e.Handled =true;
				}
			};
			autoTextview.TextChanged += (sender, e) => {
				
			};
			autoTextview.AfterTextChanged += (sender, e) => {
					
			};
			button.Click += (sender, e) => {

                if (button.Text == "Copy")
                {
                    emulateShiftHeld(webview); 
                    button.Text = "paste";
                }
                else
                {
                    // Clipboard text is stored in the static Constants.Desc before CreateWebTile
                    // starts; an empty clipboard hands over an empty or null value.
                    Constants.Desc = clipboard.Text;
                    StartActivity(typeof(CreateWebTile));
                
                }
			};
        }

        /// <summary>
        /// Sends one left-Shift key-down event to the given view; any exception from building or
        /// dispatching it is caught and dropped.
        /// </summary>
        private void emulateShiftHeld(WebView view) {
            try {
                KeyEvent shiftPressEvent = new KeyEvent(0, 0, KeyEventActions.Down, Keycode.ShiftLeft, 0, 0);
                shiftPressEvent.Dispatch(view);
            } catch (Exception) {
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Item ids 1 and 2 are the values OnOptionsItemSelected tests for, so they must stay
            // in step with that method.
            menu.Add(1, 1, 1, "copy");
            menu.Add(2, 2, 2, "Paste");
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            return base.OnPrepareOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == 1)
            {
                emulateShiftHeld(webview);
            }
            if (item.ItemId == 2)
            {
                string s = clipboard.Text;
            }
            return base.OnOptionsItemSelected(item);
        }

        public string PodUrl { get; set; }
        public override bool OnKeyDown(Keycode keycode, KeyEvent e)
        {
            // Check if the key event was the Back button and if there's history
            if ((keycode == Keycode.Back) && webview.CanGoBack())
            {
                // Consuming Back while history exists keeps the activity open; with no history the
                // base call runs and the activity finishes.
                webview.GoBack();
                webview.Settings.DatabaseEnabled = true;
				webview.Settings.DomStorageEnabled = true;
				// Each back step points the WebView database at a private app directory; GetDir
				// creates that directory if it is missing.
				string databasePath = Application.Context.GetDir("BollywoodMovies.OnlineMoviesDb.sqlite",FileCreationMode.Private).Path;
				webview.Settings.DatabasePath = databasePath;
				
                return true;
            }
            return base.OnKeyDown(keycode, e);
        }
        protected override void OnStart()
        {
            base.OnStart();
        }
        protected override void OnStop()
        {
            base.OnStop();
        }

        private class MyWebViewClient : WebViewClient
        {
            /// <summary>
            /// Loading the URL here and returning true keeps link clicks in this WebView instead of
            /// handing them to an outside browser.
            /// </summary>
            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
						view.LoadUrl(url);
					return true;
            }

			public override void OnPageFinished(WebView view, String url) {
	
			}

			public override void OnPageStarted(WebView view, String url, global::Android.Graphics.Bitmap map) {
				
			}
        }
    }
}
