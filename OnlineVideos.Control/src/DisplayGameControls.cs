/*
 * Lists the controls for one show. OnCreate starts a BackgroundWorker that fetches GameControls
 * for the show id in the "KEY_SHOWID" extra, and shows a progress dialog meanwhile. When the
 * worker finishes, the completed handler picks a layout: a "No controls available" message for an
 * empty result, or a list bound to ShowControlAdapter. Tapping a row opens VideocontrolDescription
 * with the title, show id and control id as extras. The fetched list in objMovieList is written by
 * the worker and read by the completed and click handlers, and errors in each step are reported
 * through the FlurryAgent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using OnlineVideos.Entities;
using OnlineVideos.Data;
using Common.Library;
using flurry;
using OnlineVideos;
using Android.Util;
using System.ComponentModel;

namespace OnlineVideos.Control
{
    [Activity(Label = "DisplayGameControls")]
    public class DisplayGameControls : Activity
    {
        ListView listView;
        GridView gridview;
        /// <summary>
        /// The worker replaces this list, and the completed and click handlers read it; click
        /// positions index straight into it.
        /// </summary>
        List<GameControls> objMovieList = new List<GameControls>();
        FlurryAgent _flurryAgent = new FlurryAgent();
        /// <summary>
        /// Created on the first OnCreate and kept, so a later OnCreate run through OnRestart shows
        /// the same dialog again.
        /// </summary>
        private ProgressDialog _progressDialog;

        protected override void OnCreate(Bundle bundle)
        {
            try
            {

                base.OnCreate(bundle);

                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
                // Loading runs off the UI thread; both handlers are wired before RunWorkerAsync so
                // the completed event is not missed.
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(this.Worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
                worker.RunWorkerAsync();
                //Creating a ProgressDialog and Setting Different Properties  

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
            catch (System.Exception ex)
            {
                // A failure during setup is only reported, with the device model appended to the
                // context text.
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in ShowVideo activity: Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// call the service to get the data in background
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The show id comes from the launching intent, and the service result replaces the
                // whole list.
                string PopularShowId = Intent.GetStringExtra("KEY_SHOWID");
                objMovieList = OnlineShow.GetGameControls(PopularShowId);
                _progressDialog.Cancel();
            }
            catch (System.Exception ex)
            {

                _progressDialog.Cancel();
                _flurryAgent.onError(ex.Message, ex.StackTrace, "Worker_DoWork method in ShowVideo activity: Device Name:" + Android.OS.Build.Model);

            }
        }
        /// <summary>
        /// Runs after Worker_DoWork returns and builds the screen from objMovieList; no content
        /// view is set until this point.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                var context = this;
                string defaultTextFont = context.GetString(Resource.String.TextFontType);
                string MessageTextColor = context.GetString(Resource.String.MessageTextColor);
                Android.Graphics.Typeface Font = Android.Graphics.Typeface.CreateFromAsset(Application.Context.Assets, defaultTextFont);

                DisplayMetrics metrics = this.Resources.DisplayMetrics;
                float widthDpi = ConvertPixelsToDp(metrics.WidthPixels);
                float heightDpi = ConvertPixelsToDp(metrics.HeightPixels);
                // An empty result, including a list left empty because the fetch threw, shows the
                // message layout instead of the list.
                if (objMovieList.Count == 0)
                {
                    SetContentView(Resource.Layout.TopratedShowLists);
                    TextView tv1 = (TextView)FindViewById(Resource.Id.textview);
                    tv1.Text = "No controls available";
                    tv1.SetTextColor(Android.Graphics.Color.ParseColor(MessageTextColor));
                    tv1.SetTypeface(Font, Android.Graphics.TypefaceStyle.Normal);
                }
                else
                {
                    SetContentView(Resource.Layout.ShowListView);
                    listView = FindViewById<ListView>(Resource.Id.menu);
                    listView.Adapter = new ShowControlAdapter(this, objMovieList);
                    // The click handler relies on the adapter showing objMovieList in its own
                    // order, so a row position is also a list index.
                    listView.ItemClick += OnListItemClick;
                }
                _progressDialog.Cancel();
            }
            catch (System.Exception ex)
            {
                _progressDialog.Cancel();
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in ShowCast activity:Device Name:" + Android.OS.Build.Model);

            }
        }


        /// <summary>
        /// Divides pixels by the display density and truncates: 1080 px at density 3.0 gives 360,
        /// and 1000 px gives 333.
        /// </summary>
        int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            string Title = string.Empty;

            try
            {
                
                var drwHome = new OnlineVideos.Entities.GameControls();
                drwHome = objMovieList[e.Position];
                Title = drwHome.ControlName;
                // The title is stored in AppSettings before the label check, so it is set even
                // when no screen opens.
                AppSettings.MovieTitle = Title;
                // A tap opens the detail screen only when the app's label is exactly "Video
                // Games"; with any other label nothing further happens.
                if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Video Games")
                {

                    Intent npv = new Intent(this, typeof(VideocontrolDescription));
                    // These keys are the ones VideocontrolDescription reads: "Title" for its
                    // header and "ControlId" for its database lookup.
                    npv.PutExtra("Title", drwHome.ControlName.ToString());
                    npv.PutExtra("ShowId", drwHome.ShowID.ToString());
                    npv.PutExtra("ControlId", drwHome.ControlId.ToString());
                    this.StartActivity(npv);


                }

            }
            catch (System.Exception ex)
            {
                // This report passes the tapped title and the exception message, unlike the other
                // handlers, which pass the message and the stack trace.
                _flurryAgent.onError(Title, ex.Message, "OnListItemClick in TopratedShows activity :Device Name:" + Android.OS.Build.Model);

            }
        }
        protected override void OnStart()
        {
            base.OnStart();
            // Opens the analytics session for the visible period of the activity, which
            // OnStopActivity in OnStop closes, and logs a timed event named "ShowCast activity".
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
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
            // Running OnCreate again repeats the whole setup, so each return to this screen
            // reloads the controls and shows the dialog again.
            this.OnCreate(null);
        }

    }
}
