/*
 * Lists the video links of one show and starts playback of a tapped one. OnCreate starts a
 * BackgroundWorker and a cancelable progress dialog. DoWork stores the show id and title in
 * AppSettings and loads the links into objChapterList. The completion handler shows a message when
 * nothing was found, and otherwise a grid or list bound to ShowVideoLinksAdapter, with grid versus
 * list chosen by width in dp. A tap writes the choice into Common.Library.Constants, stops any
 * running media player and, when online, records history and opens YoutubePlayer. Flurry tracks
 * the activity between OnStart and OnStop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using OnlineVideos.Data;
using OnlineVideos.Entities;
using System.Collections.ObjectModel;
using Java.Lang;
using flurry;

namespace OnlineVideos.Control
{
    [Activity(Label = "ShowChapter")]
    public class ShowChapter : Activity
    {
        string MovieView = null;
        private FlurryAgent _flurryAgent = new FlurryAgent();
        /// <summary>
        /// Shared result of the background load, read by the adapters and indexed by tapped
        /// position. It stays empty if the load throws.
        /// </summary>
        ObservableCollection<ShowLinks> objChapterList = new ObservableCollection<ShowLinks>();
        ListView listView;
        GridView gridview;
        /// <summary>
        /// Cancel listener for the progress dialog. Cancelling only dismisses the dialog and does
        /// not stop the background worker.
        /// </summary>
        public class ProgressDialogCancel : Java.Lang.Object, IDialogInterfaceOnCancelListener
        {
            Android.Content.Context _context = null;
            private readonly Activity _activity = null;
            public ProgressDialogCancel(Android.Content.Context context, Activity activity)
            {
                _context = context;
                _activity = activity;
            }

            public void OnCancel(IDialogInterface dialog)
            {
                dialog.Dismiss();
            }
        }
        ProgressDialog _progressDialog;
        /// <summary>
        /// Layout is not set here. It waits for worker_RunWorkerCompleted, so the dialog is all
        /// that shows while links load.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                // The worker starts before the dialog exists, and DoWork runs on a pool thread
                // alongside the rest of this method.
                worker.RunWorkerAsync();
                if (_progressDialog == null)
                {
                    _progressDialog = ProgressDiaLog.createProgressDialog(this);
                    _progressDialog.Show();
                    _progressDialog.SetCancelable(true);
                    _progressDialog.SetCanceledOnTouchOutside(false);
                    _progressDialog.SetOnCancelListener(new ProgressDialogCancel(this, this));
                }
                else
                {
                    _progressDialog.Show();
                    _progressDialog.SetCancelable(true);
                    _progressDialog.SetCanceledOnTouchOutside(false);
                    _progressDialog.SetOnCancelListener(new ProgressDialogCancel(this, this));
                }
            }
            catch (System.Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in ShowChapter activity: Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// The show id and title go into static AppSettings before loading, so other screens can
        /// read them after this one.
        /// </summary>
        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string ShowId = Intent.GetStringExtra("KEY_SHOWID");
                Common.Library.AppSettings.ShowID = ShowId;
                Common.Library.AppSettings.Title = Intent.GetStringExtra("Title");
                // Distinct drops repeated ShowLinks by that type's own equality before wrapping
                // the list in an ObservableCollection.
                objChapterList = new ObservableCollection<ShowLinks>(OnlineShow.GetShowLinksByMovies(ShowId).Distinct().ToList());

                _progressDialog.Cancel();
            }
            catch (System.Exception ex)
            {
                // On failure the dialog is not cancelled here. The completion handler still runs
                // and cancels it if it is showing.
                _flurryAgent.onError(ex.Message, ex.StackTrace, "Worker_DoWork method in ShowChapter activity: Device Name:" + Android.OS.Build.Model);
            }
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                int FontType = Resource.String.TextFontType;
                int MessageTextColor = Resource.String.MessageTextColor;
                string TextFontType = this.Resources.GetString(FontType);
                string MessageColor = this.Resources.GetString(MessageTextColor);
                Typeface type = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, TextFontType);
                //Get Device resolution criteria
                DisplayMetrics displayMetrics = this.Resources.DisplayMetrics;
                // 600 dp or more selects the grid. For example, 1600 px at density 2.0 gives 800
                // dp, which yields two columns even in landscape because it is under 900.
                int deviceWidth = this.ConvertPixelsToDp(displayMetrics.WidthPixels);
                int deviceHeight = this.ConvertPixelsToDp(displayMetrics.HeightPixels);
                // Empty result shows a single message view styled by the colour and font named in
                // string resources.
                if (objChapterList.Count == 0)
                {
                    SetContentView(Resource.Layout.TopratedShowLists);
                    var relt = FindViewById(Resource.Id.textview);
                    TextView nochapterreleases = (TextView)relt;
                    nochapterreleases.Text = "No Movies available";
                    nochapterreleases.SetTextColor(Android.Graphics.Color.ParseColor(MessageColor));
                    nochapterreleases.SetTypeface(type, TypefaceStyle.Normal);
                }
                else if (deviceWidth >= 600)
                {
                    SetContentView(Resource.Layout.TabGrid);
                    gridview = FindViewById<GridView>(Resource.Id.gridview);
                    gridview.Adapter = new ShowVideoLinksAdapter(this, objChapterList);
                    gridview.ItemClick += OnListItemClick;
                    if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
                    {
                        if (deviceWidth >= 900)
                        {
                            gridview.SetNumColumns(3);
                        }
                        else
                        {
                            gridview.SetNumColumns(2);
                        }
                    }
                    else
                    {
                        gridview.SetNumColumns(2);
                    }
                }
                else
                {
                    SetContentView(Resource.Layout.RecentShowList);
                    listView = FindViewById<ListView>(Resource.Id.recent);
                    listView.Adapter = new ShowVideoLinksAdapter(this, objChapterList);
                    listView.ItemClick += OnListItemClick;
                }
                if (_progressDialog.IsShowing)
                {
                    _progressDialog.Cancel();
                }
            }
            catch (System.Exception ex)
            {
                _progressDialog.Cancel();
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in ShowChapter activity: Device Name:" + Android.OS.Build.Model);
            }
        }

        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }

        /// <summary>
        /// State changes happen before the connectivity check. The playlist is cleared, the
        /// selection is stored and any player is stopped even when offline.
        /// </summary>
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                ShowLinks selecteditem = new ShowLinks();

                Common.Library.Constants.YoutubePlayList.Clear();
                Common.Library.Constants.selecteditem = objChapterList[e.Position];
                // Stopping the shared player resets its status to "play", so the next control
                // shown offers play rather than pause.
                if( Common.Library.Constants.mediaPlayer != null){
                    Common.Library.Constants.mediaPlayer.Stop();
                    Common.Library.Constants.mediaPlayerStatus = "play";
                }
                ConnectivityManager Internet = (ConnectivityManager)GetSystemService(Android.Content.Context.ConnectivityService);
                NetworkInfo network = Internet.ActiveNetworkInfo;
                // Online only: send an Insights event, save history with the link's id, title and
                // URL, and open the player.
                if (network != null && network.IsConnected)
                {
                    MovieView = "Movie " + objChapterList[e.Position].Title + " View";
                    System.Diagnostics.Stopwatch _stopWatch = new System.Diagnostics.Stopwatch();
                    _stopWatch.Start();
                    Xamarin.Insights.Track(MovieView, new System.Collections.Generic.Dictionary<string, string> { { MovieView, _stopWatch.Elapsed.TotalSeconds.ToString() } });
                    Xamarin.Insights.Save();

                    //Insert the Selected Movie
                    OnlineVideos.Data.History storeObj = new OnlineVideos.Data.History();
                    storeObj.SaveMovieHistory(Common.Library.Constants.selecteditem.ShowID.ToString(), Common.Library.Constants.selecteditem.Title, Common.Library.Constants.selecteditem.LinkUrl);

                    //Open the Video Player
                    Intent newIntent = new Intent(this, typeof(YoutubePlayer));
                    // The intent itself carries only the extra Id set to 1. The chosen link is
                    // left in Constants.selecteditem.
                    newIntent.PutExtra("Id", 1);
                    StartActivity(newIntent);
                }
                else
                {
                    // Offline taps get a centred long toast. The selection and player stop above
                    // have already happened.
                    Toast dialog = Toast.MakeText(this, "Internet connection not available", ToastLength.Long);
                    dialog.SetGravity(Android.Views.GravityFlags.Center, 0, 0);
                    dialog.Show();
                }
            }

            catch (System.Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, Common.Library.Constants.selecteditem.Title + "OnListItemClick event in ShowChapter activity:Device Name:" + Android.OS.Build.Model);

            }
        }

        /// <summary>
        /// Starts a service through an implicit intent carrying only the given action string.
        /// </summary>
        private void SendAudioCommand(string action)
        {
            Intent intent = new Intent(action);
            StartService(intent);
        }

        /// <summary>
        /// Opens the Flurry session, records a page view and starts a timed event for this screen.
        /// OnStop closes the session.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("ShowChapter activity", true);

        }
        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Cancels the loading dialog if it is still visible when the activity is destroyed.
            if (_progressDialog.IsShowing)
            {
                _progressDialog.Cancel();
            }

        }

    }
}
