/*
 * Lists the shows a person appears in, fetched in the background for the "PersonId" extra, and
 * opens a detail screen for the tapped show. OnCreate starts a BackgroundWorker and a progress
 * dialog. Worker_DoWork fills objMovieList, and worker_RunWorkerCompleted binds it to a grid on
 * wide screens or a list on narrow ones. OnListItemClick indexes the same list by position and
 * picks a detail activity from the application label. Exceptions in each step are sent to the
 * Flurry agent along with the device model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics;
using Java.IO;
using Java.Text;
using Java.Util;
using System.Xml.XPath;
using Android;
using Android.App;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Uri = Android.Net.Uri;
using Android.Util;
using Android.Net;
using OnlineVideos.Entities;
using OnlineVideos.Data;
using Xamarin;

//Flurry Namespace
using flurry;

namespace OnlineVideos.Control
{
    [Activity(Label = "PersonRelatedMovies")]
    public class PersonRelatedMovies : Android.App.Activity
    {
        /// <summary>
        /// Holds the event name built on each click for the Insights tracking call.
        /// </summary>
        private String MovieView;
        /// <summary>
        /// The worker writes this list, then the adapter and the click handler read it. Both views
        /// index it by position.
        /// </summary>
        private List<ShowList> objMovieList = new List<ShowList>();
        private ListView listView;
        FlurryAgent _flurryAgent = new FlurryAgent();
        private GridView gridview;
        private ProgressDialog _progressDialog;

        protected override void OnCreate(Bundle bundle)
        {
           
            try
            {
                base.OnCreate(bundle);
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
                // The list is loaded off the UI thread, so only the progress dialog shows until
                // the completion handler sets a layout.
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new System.ComponentModel.DoWorkEventHandler(Worker_DoWork);
                worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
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
            catch (Exception ex)
	        {
		            _flurryAgent.onError(ex.Message, ex.StackTrace, "PersonRelatedMovies activity: Device Name:" + Build.Model);
	      
	        }
        }
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                String PersonId = Intent.GetStringExtra("PersonId");
                // Distinct drops repeated entries using ShowList's equality, and the result
                // replaces the field.
                objMovieList = ShowCastManager.GetPersonRelatedShows(PersonId).ToList().Distinct().ToList();
                _progressDialog.Cancel();
            }
            catch (Exception ex)
            {
                // On failure, objMovieList keeps its earlier contents (empty on first load), and
                // the completion handler still binds it.
                _flurryAgent.onError(ex.Message, ex.StackTrace, "Worker_DoWork method in PersonRelatedMovies activity: Device Name:" + Build.Model);
            }
        }

        /// <summary>
        /// Picks the layout by screen width in dp: 600 dp or more gets a grid, anything narrower a
        /// single-column list. Both use ShowListAdapter over the same list.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                DisplayMetrics metrics = this.Resources.DisplayMetrics;
                int width = ConvertPixelsToDp(metrics.WidthPixels);
                int height = ConvertPixelsToDp(metrics.HeightPixels);
                if (width >= 600)
                {
                    SetContentView(Resource.Layout.TabGrid);
                    gridview = FindViewById<GridView>(Resource.Id.gridview);
                    gridview.Adapter = new ShowListAdapter(this, objMovieList);
                    gridview.ItemClick += OnListItemClick;

                    // Only landscape screens of 900 dp or more get three columns. For example,
                    // 1920 px at density 2.0 is 960 dp and gets three, while 1280 px at density
                    // 2.0 is 640 dp and gets two.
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
                    // Widths below 600 dp use a ListView; for example, 1080 px at density 3.0
                    // gives 360 dp.
                    SetContentView(Resource.Layout.RecentShowList);
                    listView = FindViewById<ListView>(Resource.Id.recent);
                    listView.Adapter = new ShowListAdapter(this, objMovieList);
                    listView.ItemClick += OnListItemClick;
                }
                _progressDialog.Cancel();
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in PersonRelatedMovies activity: Device Name:" + Build.Model);
            }
        }

        /// <summary>
        /// Divides raw pixels by the density and truncates toward zero; for example, 1081 px at
        /// density 3.0 gives 360.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
        {
            float dp = pixelValue / this.Resources.DisplayMetrics.Density;
            return (int)dp;
        }
        /// <summary>
        /// Sends the tapped show's id and title to a detail activity chosen by the application
        /// label. Each of two specific labels has its own detail screen, and all other labels use
        /// MovieDetail.
        /// </summary>
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var title = string.Empty;
            try
            {
                ShowList item = new ShowList();
                item = objMovieList[e.Position];
                title = item.Title;
                if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo).ToString() == "Yoga_Health")
                {
                    Intent videoDetail = new Intent(this, typeof(YogaDetails));
                    videoDetail.PutExtra("Title", item.Title.ToString());
                    videoDetail.PutExtra("ShowId", item.ShowID.ToString());
                    // ClearTop brings an existing YogaDetails instance in the task to the front
                    // and closes the activities above it, instead of stacking another copy.
                    videoDetail.SetFlags(ActivityFlags.ClearTop);
                    this.StartActivity(videoDetail);
                }
                else if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo).ToString() == "Bollywood Music")
                {
                    Intent videoDetail = new Intent(this, typeof(ShowDetail));
                    videoDetail.PutExtra("Title", item.Title.ToString());
                    videoDetail.PutExtra("ShowId", item.ShowID.ToString());

                    this.StartActivity(videoDetail);
                }
                else
                {
                    Intent videoDetail = new Intent(this, typeof(MovieDetail));
                    videoDetail.PutExtra("ShowId", item.ShowID.ToString());
                    videoDetail.PutExtra("Title", item.Title.ToString());
                    this.StartActivity(videoDetail);
                    // Only the default branch tracks a usage event named after the show with
                    // Insights and saves it.
                    MovieView = "Actor " + objMovieList[e.Position].Title + " View";


                    Stopwatch sw = new Stopwatch();
                    sw.Start();
                    // The value stored is the stopwatch's elapsed seconds at the moment the
                    // dictionary is built.
                    Insights.Track(MovieView, new Dictionary<string, string> {
{ MovieView,(string)sw.Elapsed.TotalSeconds.ToString() }});
                    Insights.Save();
                }
                // A timed Flurry event named after the show title is logged whichever branch ran.
                _flurryAgent.LogTimedEvent(title, true);
            }
            catch (Exception ex)
            {
                // title is declared before the try so the error message can include it. It stays
                // empty if the position lookup fails.
                _flurryAgent.onError(ex.Message, ex.StackTrace, title + "OnListItemClick in PersonRelatedMovies activity: Device Name:" + Build.Model);
            }
        }
        /// <summary>
        /// Opens the Flurry session, then logs a page view and a timed event under a fixed name.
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
        /// <summary>
        /// Ends the session opened in OnStart.
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }
    }
}
