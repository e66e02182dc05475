/*
 * Lists help videos and starts playback of the one the user taps. OnCreate sets up a custom title
 * bar and loads a banner ad. It also starts a BackgroundWorker that fetches the menu through
 * OnlineShow.LoadMenuList while a progress dialog is shown. When the worker completes, the list is
 * bound through HelpMenuAdapter, the click handler is attached and the dialog is closed. A tap
 * stores the chosen entry and the full URL list in shared Constants and AppSettings state, then
 * opens VideoPlayer on one device model or MenuPlayer on any other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.Google.Android.Apps.Analytics;
using Common;
using Common.Library;
using OnlineVideos.Data;
namespace OnlineVideos.Control
{
    [Activity(Label = "Get Started",Theme="@style/TitleTheme")]
    public class HelpMenu : Android.App.Activity
    {
        ListView listView;
        
        /// <summary>
        /// Starts empty and is replaced as a whole by the worker; the click handler indexes into
        /// whichever list is current at that moment.
        /// </summary>
        List<MenuProperties> objHelpList = new List<MenuProperties>();
        flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();
        ProgressDialog _progressDialog;

        private static Android.Gms.Ads.InterstitialAd interstitial;
        protected override async void OnCreate(Bundle bundle)
        {

            base.OnCreate(bundle);


            try
            {
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
                string Title = this.GetString(Resource.String.HeaderTitleFont);
                string Subtitle = this.GetString(Resource.String.TitleFont);
                string SubTitleColor = this.GetString(Resource.String.MessageTextColor);
                string TitleColor = this.GetString(Resource.String.HeaderTitleFontColor);

                Typeface titlefont = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, Title);

                

                // The custom title feature is requested before SetContentView, and the title
                // layout is set after it; Android rejects window feature requests once content has
                // been added.
                RequestWindowFeature(WindowFeatures.CustomTitle);
                SetContentView(Resource.Layout.ShowListView);

                Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);


                var adView = this.FindViewById<Android.Gms.Ads.AdView>(Resource.Id.adView);

                var requestbuilder = new Android.Gms.Ads.AdRequest.Builder();

                var adRequest = requestbuilder.Build();
                adView.LoadAd(adRequest);


                TextView textView = (TextView)FindViewById(Resource.Id.Title);
                // The title text is also copied into AppSettings.Title, which YoutubePlayer later
                // sends as the "Title" extra when it navigates back.
                textView.Text = "Help videos";
                // Only this app name gets the larger title, 25 sp.
                if (AppSettings.AppName == "Story Time")
                {
                    textView.TextSize = 25;
                }
                AppSettings.Title = textView.Text;
                textView.SetTypeface(titlefont, TypefaceStyle.Normal);
                textView.SetTextColor(Android.Graphics.Color.ParseColor(TitleColor));
                
                // DoWork runs on a thread-pool thread. RunWorkerCompleted is raised through the
                // synchronization context captured by RunWorkerAsync, so when the worker is
                // started from the UI thread, as here, the completion handler can touch views.
                BackgroundWorker bgWorker = new BackgroundWorker();

                bgWorker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

                bgWorker.RunWorkerAsync();

                // The dialog is shown after the worker starts, and the completion handler cancels
                // it only if it is still showing.
                if (_progressDialog == null)
                {
                    _progressDialog = ProgressDiaLog.createProgressDialog(this);
                    _progressDialog.Show();

                }
                else
                {
                    _progressDialog.Show();
                }
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in HelpMenu activity: Device Name:" + Build.Model);
            }


        }

        /// <summary>
        /// Runs off the UI thread. A failure is only logged and objHelpList keeps its empty list,
        /// so the menu then shows no rows.
        /// </summary>
        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                objHelpList = OnlineShow.LoadMenuList();
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "Worker_DoWork method in HelpMenu activity: Device Name:" + Build.Model);
            }

        }

        /// <summary>
        /// Runs after DoWork whether or not it failed; e.Error is not examined, and the adapter is
        /// built from whatever objHelpList holds.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                listView = FindViewById<ListView>(Resource.Id.menu);
                listView.Adapter = new HelpMenuAdapter(this, objHelpList);
                listView.SetPadding(0, 10, 0, 0);

                // The handler is attached once per worker run, and OnCreate starts one run.
                listView.ItemClick += new System.EventHandler<Android.Widget.AdapterView.ItemClickEventArgs>(OnListItemClick);
                if (_progressDialog.IsShowing)
                {
                    _progressDialog.Cancel();
                }
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in HelpMenu activity: Device Name:" + Build.Model);
            }
        }
        /// <summary>
        /// Divides by the display density and truncates toward zero. For example, 30 px at density
        /// 1.5 gives 20, and 31 px gives 20.67, which also becomes 20.
        /// </summary>
        int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / this.Resources.DisplayMetrics.Density);
            return dp;
        }
        protected void OnListItemClick(object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
        {
            string action = string.Empty;
            try
            {
                MenuProperties item = new MenuProperties();
                // The tapped entry is looked up by position in the same list the adapter displays.
                item = objHelpList[e.Position];
                // These static values carry the selection to the player screens: the entry goes
                // into Constants.selectedlink and its URL into AppSettings.LinkUrl.
                Constants.selectedlink = objHelpList[e.Position];
                AppSettings.LinkUrl = objHelpList[e.Position].Url;
                // Stops any playback held in the shared media player before a video screen opens.
                if (Constants.mediaPlayer != null)
                {
                    Constants.mediaPlayer.Stop();
                }

                // ActiveNetworkInfo is null when no network is active; the null check below covers
                // that case.
                ConnectivityManager connectivityManager = (ConnectivityManager)GetSystemService(ConnectivityService);
                NetworkInfo activeConnection = connectivityManager.ActiveNetworkInfo;
              


               
                // The shared playlist is rebuilt from every entry's URL, in list order.
                // YoutubePlayer and its state listener look up the current video and the next one
                // in this list.
                Constants.YoutubePlayList.Clear();
                Constants.YoutubePlayList.AddRange(objHelpList.Select(k => k.Url).ToList());

                // Only the MB860 model goes to VideoPlayer, and only with a connected network;
                // without one it shows a toast and opens nothing.
                if (Android.OS.Build.Model.Equals("MB860"))
                {
                    if (activeConnection != null && activeConnection.IsConnected)
                    {
                        // VideoPlayer receives its link through Constants.selecteditem rather than
                        // through an intent extra.
                        Constants.selecteditem = new OnlineVideos.Entities.ShowLinks { LinkUrl = item.Url };
                        Intent _intent = new Intent(this, typeof(VideoPlayer));
                        StartActivity(_intent);
                    }
                    else
                    {
                        Toast.MakeText(this, "No Internet Connnection Available", ToastLength.Short).Show();
                    }
                }
                else
                {
                    // Other devices pass the URL as "GetStartedLink" and "4" as "Id";
                    // YoutubePlayer reads these same keys and parses "Id" into
                    // Constants.LanguageID.
                    Intent _intent = new Intent(this, typeof(MenuPlayer));
                    _intent.PutExtra("GetStartedLink", Constants.selectedlink.Url);
                    _intent.PutExtra("Id", "4");
                    StartActivity(_intent);

                }
                _flurryAgent.LogTimedEvent(action, true);
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, action + "OnListItemClick event in HelpMenu activity:Device Name:" + Build.Model);
            }
        }
        /// <summary>
        /// Starts a service with an intent built only from the action string.
        /// </summary>
        void SendAudioCommand(string action)
        {

            var intent = new Intent(action);
            StartService(intent);
        }
        /// <summary>
        /// Each time the activity becomes visible, this opens a Flurry session, counts a page view
        /// and starts a timed event for this screen; OnStop closes the session.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("HelpMenu activity", true);

        }

        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Closes the dialog if it is still up when the activity is destroyed, for example when
            // the worker has not finished.
            if (_progressDialog.IsShowing)
            {
                _progressDialog.Cancel();
            }
        }
       
    }
}
