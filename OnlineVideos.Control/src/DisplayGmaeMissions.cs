/*
 * Loads the game missions on a background worker while a progress dialog is shown, then shows
 * either a "No data available" message or a list of mission names. The loaded list lives in
 * objMovieList, which is shared by the worker, the completion handler and the click handler, so
 * list positions line up with adapter rows. Tapping a row stores the mission name in
 * AppSettings.MovieTitle and, only when the app label is "Video Games", opens MissionDescription
 * with the mission's title, show id and mission id. Caught exceptions are reported to Flurry with
 * the device model, and every return to the activity reruns OnCreate to reload.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using System.ComponentModel;
using OnlineVideos.Data;
using OnlineVideos.Control;
using Common.Library;
using flurry;
using OnlineVideos.Entities;

namespace OnlineVideos.Control
{
    [Activity(Label = "DisplayGmaeMissions")]
    public class DisplayGmaeMissions : Activity
    {
        ListView listView;
        /// <summary>
        /// Written on the worker thread, then read by the completion and click handlers; it starts
        /// empty, so a load that throws leaves the no-data layout.
        /// </summary>
        List<GameMissions> objMovieList = new List<GameMissions>();
        GridView gridview;
        private FlurryAgent _flurryAgent = new FlurryAgent();
        /// <summary>
        /// Created once and reused, so a rerun of OnCreate from OnRestart shows the same dialog
        /// again instead of building a new one.
        /// </summary>
        private ProgressDialog _progressDialog = null;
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
                worker.RunWorkerAsync();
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
            catch (Exception exe)
            {
                // Errors are only logged and not rethrown, so the activity stays on whatever
                // content it already had.
                _flurryAgent.onError(exe.Message, exe.StackTrace, "OnCreate method in ShowVideo activity: Device Name:" + global::Android.OS.Build.Model);
            }
        }
        /// <summary>
        /// Runs off the UI thread; it replaces objMovieList with the result of
        /// OnlineShow.GetGameMission, and the dialog is cancelled here and again in the completion
        /// handler.
        /// </summary>
        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string pid = Intent.GetStringExtra("KEY_SHOWID");
                objMovieList = OnlineShow.GetGameMission();
                _progressDialog.Cancel();
            }
            catch (Exception ex)
            {
                _progressDialog.Cancel();
                _flurryAgent.onError(ex.Message, ex.StackTrace, "Worker_DoWork method in ShowVideo activity: Device Name:" + global::Android.OS.Build.Model);
            }
        }
        /// <summary>
        /// Raised after Worker_DoWork returns; the layout is picked by the list's count, so it
        /// always reflects the last successful load.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                String fontName_XML = this.GetString(Resource.String.TextFontType);
                String messagecolor_xml = this.GetString(Resource.String.MessageTextColor);
                Typeface tf = Typeface.CreateFromAsset(global::Android.App.Application.Context.Assets, fontName_XML);
                DisplayMetrics metrics = this.Resources.DisplayMetrics;
                int dpWidth = ConvertPixelsToDp(metrics.WidthPixels);
                int dpHeight = ConvertPixelsToDp(metrics.HeightPixels);
                // An empty list covers both no missions and a failed first load, because
                // objMovieList keeps its initial empty value when GetGameMission throws.
                if (objMovieList.Count == 0)
                {
                    this.SetContentView(Resource.Layout.TopratedShowLists);
                    TextView nodata = (TextView)FindViewById(Resource.Id.textview);
                    nodata.Text = "No data available";
                    nodata.SetTextColor(Android.Graphics.Color.ParseColor(messagecolor_xml));
                    nodata.SetTypeface(tf, TypefaceStyle.Normal);
                }
                else
                {
                    this.SetContentView(Resource.Layout.ShowListView);
                    listView = FindViewById<ListView>(Resource.Id.menu);
                    listView.Adapter = new ShowMissionAdapter(this, objMovieList);
                    // The ListView is looked up again after each SetContentView, so the handler is
                    // attached to the list that is actually showing.
                    listView.ItemClick += OnListItemClick;
                }
                _progressDialog.Cancel();
            }
            catch (Exception ex)
            {
                _progressDialog.Cancel();
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in ShowCast activity:Device Name:" + global::Android.OS.Build.Model);
            }
        }
        /// <summary>
        /// Raw pixels are divided by the screen density and truncated, for example 1080 px at
        /// density 2.625 gives 411.43, which becomes 411 dp.
        /// </summary>
        int ConvertPixelsToDp(float pixelValue)
        {
            int dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            string moviename = string.Empty;
            try
            {
                GameMissions item = new GameMissions();
                // e.Position indexes objMovieList directly, which works because the adapter was
                // built on this same list.
                item = objMovieList[e.Position];
                moviename = item.MissionName;
                // The title is stored before the label check, so it is updated even when no
                // activity is started.
                Common.Library.AppSettings.MovieTitle = moviename;
                string app = PackageManager.GetApplicationLabel(ApplicationInfo);
                // Navigation happens only when the application label is exactly "Video Games"; in
                // any other app a tap just records the title.
                if (app == "Video Games")
                {
                    Intent mainPage = new Intent(this, typeof(MissionDescription));
                    mainPage.PutExtra("Title", item.MissionName.ToString());
                    mainPage.PutExtra("ShowId", item.ShowID.ToString());
                    mainPage.PutExtra("MissionId", item.MissionId.ToString());
                    this.StartActivity(mainPage);
                }
            }
            catch (Exception ex)
            {
                // The mission name is sent as the first argument, and it is empty if the failure
                // happened before the item was read.
                _flurryAgent.onError(moviename, ex.Message, "OnListItemClick in TopratedShows activity :Device Name:" + global::Android.OS.Build.Model);
            }
        }
        protected override void OnStart()
        {
            base.OnStart();
            // Opens the Flurry session for this activity and starts a timed event; OnStop closes
            // the session.
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            // start timed tracking
            _flurryAgent.LogTimedEvent("ShowCast activity", true);
        }
        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }
        protected override void OnRestart()
        {
            base.OnRestart();
            // Calling OnCreate again starts a new worker and shows the dialog, so the missions are
            // fetched again each time the user comes back.
            OnCreate(null);
        }
    }
}
