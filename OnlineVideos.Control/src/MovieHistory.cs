/*
 * Shows the user's movie watch history. OnCreate starts a BackgroundWorker that reads history
 * entries from the movie history file and shows a progress dialog. When the worker finishes, the
 * completed handler picks a layout from the screen width in dp: an empty-state message, a grid on
 * wide screens, or a list otherwise. It then dismisses the dialog. Tapping an entry opens a detail
 * or playback activity with the entry's ID and title, and reports the view to Flurry and Xamarin
 * Insights. The Flurry session follows OnStart and OnStop.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Util;
using OnlineVideos.Entities;
using OnlineVideos.Data;
using System.IO;
using System.Text;
using Common.Library;
using Android.Text;
using Android.Graphics.Drawables;
using Java.Util.Zip;
using Path = System.IO.Path;
using System.ComponentModel;
using Android.Telephony;
using Android.Animation;
using OnlineVideos.UI;
using Java.Net;
using System.Net.Http;
using flurry;
using System.Diagnostics;
using Android.Views.Animations;
using Android.Preferences;
using Android.Content.Res;

namespace OnlineVideos.Control
{
    [Activity(Label = "Movies History")]
    public class MovieHistory : Android.App.Activity
    {
        History history = new History();
        /// <summary>
        /// Filled by the worker and then read by the completed handler and the click handler. The
        /// same list object is given to the adapter, so click positions index it directly.
        /// </summary>
        private List<ShowList> objMovieHistorylist = new List<ShowList>();
        string MovieView;
        ListView listview;
        GridView gridview;
        private FlurryAgent _flurryAgent = new FlurryAgent();
        private ProgressDialog _progressDialog;
        protected override void OnCreate(Bundle bundle)
        {
            try {
                base.OnCreate(bundle);
                // For one specific application label, a custom title bar is requested here.
                // Android only accepts this before a content view is set, and the content view is
                // set later, in worker_RunWorkerCompleted.
                if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Video Mix")
                {
                    this.RequestWindowFeature(WindowFeatures.CustomTitle);
                }
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                worker.RunWorkerAsync();

                // The dialog is created after the worker is started. worker_RunWorkerCompleted
                // reads this field to dismiss it, so it must hold the dialog by the time that
                // handler runs.
                if(_progressDialog == null)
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
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in MovieHistory activity: Device Name:" + Build.Model);
            }
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try {
                // If the read throws, the exception is only logged and the list keeps its earlier
                // value, an empty list on first load. The completed handler then shows the
                // empty-state layout.
                objMovieHistorylist = history.GetHistoryByShows(Constants.MovieHistoryFile);
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "Worker_DoWork method in MovieHistory activity: Device Name:" + Build.Model);
            }
           
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try {
                var context = this;
                var fontType = context.GetString(Resource.String.TextFontType);
                string textColor = context.GetString(Resource.String.MessageTextColor);
                Typeface font = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, fontType);

                DisplayMetrics metrics = Resources.DisplayMetrics;
                // Pixel sizes are converted to dp so layout choices don't depend on screen
                // density. For example, 1200 px at density 2.0 gives 600 dp, which selects the
                // grid layouts.
                int width = ConvertPixelsToDp(metrics.WidthPixels);
                int height = ConvertPixelsToDp(metrics.HeightPixels);

                // With no entries, screens at least 600 dp wide get TabGridEmpty and narrower ones
                // get TopratedShowLists. Both layouts are expected to contain the textview ID used
                // next.
                if (objMovieHistorylist.Count == 0)
                {
                    if (width >= 600)
                    {
                        SetContentView(Resource.Layout.TabGridEmpty);
                    }
                    else
                    {
                        SetContentView(Resource.Layout.TopratedShowLists);
                    }
                    TextView noFamilyShowText = (TextView)FindViewById(Resource.Id.textview);
                    noFamilyShowText.Text = "No movies available";
                    noFamilyShowText.SetTextColor(Color.ParseColor(textColor));
                    noFamilyShowText.SetTypeface(font, TypefaceStyle.Normal);
                }
                else if (width >= 600)
                {
                    SetContentView(Resource.Layout.TabGrid);
                    gridview = FindViewById<GridView>(Resource.Id.gridview);
                    gridview.Adapter = new ShowListAdapter(this, objMovieHistorylist);
                    gridview.ItemClick += OnListItemClick;
                    // Column count: landscape at 900 dp or wider gets 3 columns, any other
                    // landscape width gets 2, and portrait always gets 2. For example, 960 dp in
                    // landscape gives 3 columns, and 700 dp gives 2.
                    if (this.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
                    {
                        if (width >= 900)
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
                    listview = FindViewById<ListView>(Resource.Id.recent);
                    listview.Adapter = new ShowListAdapter(this, objMovieHistorylist);
                    listview.ItemClick += OnListItemClick;
                }
                // Fills the custom title bar requested in OnCreate for the same label. It loads
                // the Detail_title layout, sets the text to "History" in the tahoma asset font,
                // and applies the header colour.
                if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Video Mix")
                {
                    Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);
                    Typeface font1 = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, "tahoma.ttf");
                    TextView title = (TextView)FindViewById(Resource.Id.Title);
                    title.Text = "History";
                    title.SetTypeface(font1, TypefaceStyle.Normal);
                    string textColorHeader = context.GetString(Resource.String.HeaderTitleFontColor);
                    title.SetTextColor(Color.ParseColor(textColorHeader));
                    
                }
                // The dialog is dismissed only after the content view and the title are in place.
                if (_progressDialog.IsShowing)
                {
                    _progressDialog.Cancel();
                }
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in MovieHistory activity: Device Name:" + Build.Model);
            }
        }

        int ConvertPixelsToDp(float pixelValue)
        {
            // The division truncates toward zero, so 1080 px at density 3.0 gives 360 dp and 1079
            // px gives 359.
            var dp = (int)((pixelValue) / this.Resources.DisplayMetrics.Density);
            return dp;
        }

        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            ShowList showList = new ShowList();
            // e.Position indexes objMovieHistorylist directly, which holds because the list view's
            // adapter was built from this same list.
            showList = objMovieHistorylist[e.Position];
            Intent showdetailintent;
            // The application label picks the target: PlayMixVideos for that one label,
            // MovieDetail otherwise. Both receive ShowId and Title as string extras.
            if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Video Mix")
            {
                showdetailintent = new Intent(this, typeof(PlayMixVideos));
            }
            else
            {
                showdetailintent = new Intent(this, typeof(MovieDetail));
            }
            showdetailintent.PutExtra("ShowId", showList.ShowID.ToString());
            showdetailintent.PutExtra("Title", (showList.Title).ToString());                        
            StartActivity(showdetailintent);
            // Starts a Flurry timed event named after the title of the movie that was opened.
            _flurryAgent.LogTimedEvent(showList.Title, true);
            MovieView = "History movie " + objMovieHistorylist[e.Position].Title + " View";
            // The Insights event is named "History movie <title> View". It carries one entry under
            // that same name, holding the stopwatch reading converted to milliseconds (seconds ×
            // 1000) as a string.
            Stopwatch objQuery = new Stopwatch();
            objQuery.Start();
            double totalSeconds1 = objQuery.Elapsed.TotalSeconds * 1000;
            string stopwatchEventName1 = MovieView;
            var watchDetails1 = new Dictionary<string, string>();
            watchDetails1.Add(MovieView, totalSeconds1.ToString());
            Xamarin.Insights.Track(stopwatchEventName1, watchDetails1);
            Xamarin.Insights.Save();
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Opens the Flurry session when the activity becomes visible, with logging and
            // location reporting enabled. It records a page view and starts the "MovieHistory
            // activity" timed event. OnStop closes the session.
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("MovieHistory activity", true);

        }


        protected override void OnStop()
        {
            base.OnStop();

            _flurryAgent.OnStopActivity(this);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Cancels the progress dialog if it is still showing, for example when the activity is
            // destroyed before the worker has completed.
            if (_progressDialog.IsShowing)
            {
                _progressDialog.Cancel();
            }
        }
    }
}
