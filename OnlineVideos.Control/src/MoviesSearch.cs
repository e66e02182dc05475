/*
 * Shows the results of a show search that runs on a BackgroundWorker while a progress dialog is
 * up. OnCreate starts the worker, the worker fills objFavoritesList from the stored search text,
 * and the completion handler then chooses a layout. That choice depends on whether any results
 * came back, on the app's label, and on the screen width in dp: a grid at 600 dp or more,
 * otherwise a list. It then cancels the dialog. Tapping a result opens a detail activity chosen by
 * app label, passing the title and show id.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Graphics;
using Android.Content.Res;
using Android.Views;
using OnlineVideos.Data;
using OnlineVideos.Entities;
using flurry;
using Common.Library;
using Android.Content;
using System.ComponentModel;
using Android.Util;

namespace OnlineVideos.Control
{
    [Activity(Label = "MoviesSearch")]
    public class MoviesSearch : Activity
    {
        /// <summary>
        /// Starts empty. If the search throws, the error is only logged, so the list stays empty
        /// and the completion handler shows the "No movies available" layout.
        /// </summary>
        List<ShowList> objFavoritesList = new List<ShowList>();
        private GridView gridview;
        private ListView listView;
        private FlurryAgent _flurryAgent = new FlurryAgent();
        private ProgressDialog _progressDialog;
        /// <summary>
        /// Logging is set up first. Then the search worker starts and the progress dialog is shown,
        /// and the completion handler later cancels that dialog.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
                BackgroundWorker m_oWorker = new BackgroundWorker();
                m_oWorker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                // The completion handler is posted back to the thread that started the worker. It
                // therefore runs after OnCreate returns, by which time _progressDialog has been
                // assigned.
                m_oWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                m_oWorker.RunWorkerAsync();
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
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in MoviesSearch activity: Device Name:" + Build.Model);
            }
        }
        /// <summary>
        /// this method will be used to load entire data from web
        /// post that the data will be split in the worker completed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The search text is read from AppSettings when the background work runs, not when
                // the activity was created.
                objFavoritesList = SearchManager.GetShowsBySearch(AppSettings.SearchText);


            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "Worker_DoWork method in MoviesSearch activity: Device Name:" + Build.Model);
            }
        }

        /// <summary>
        /// this method  is called when ui thread accessing the worker complete event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                Context context = this;
                var textfont = context.GetString(Resource.String.TextFontType);
                var textfonttype = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, textfont);
                var fontcolor = context.GetString(Resource.String.MessageTextColor);
                // Widths are converted to density-independent pixels so that the 600 dp and 900 dp
                // thresholds below mean the same physical size on every screen density.
                var dm = (Resources.DisplayMetrics);

                var widthInDp = ConvertPixelsToDp(dm.WidthPixels);
                int heightInDp = ConvertPixelsToDp(dm.HeightPixels);
                // An empty result uses the tablet empty layout at 600 dp or more and the phone
                // layout otherwise, and both show the same message in the message font and color.
                if (objFavoritesList.Count == 0)
                {
                    if (widthInDp >= 600)
                    {
                        SetContentView(Resource.Layout.TabGridEmpty);
                        TextView txtView = (TextView)FindViewById(Resource.Id.textview);
                        txtView.Text = "No movies available";
                        txtView.SetTextColor(Android.Graphics.Color.ParseColor(fontcolor));
                        txtView.SetTypeface(textfonttype, TypefaceStyle.Normal);
                    }
                    else
                    {
                        SetContentView(Resource.Layout.TopratedShowLists);
                        TextView txtView = (TextView)FindViewById(Resource.Id.textview);
                        txtView.Text = "No movies available";
                        txtView.SetTextColor(Android.Graphics.Color.ParseColor(fontcolor));
                        txtView.SetTypeface(textfonttype, TypefaceStyle.Normal);
                    }
                }
                else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Kidz TV")
                {
                    if (widthInDp >= 600)
                    {
                        SetContentView(Resource.Layout.TabGrid);
                        gridview = FindViewById<GridView>(Resource.Id.gridview);

                        gridview.Adapter = new KidzListAdapter(this, objFavoritesList);

                        gridview.ItemClick += OnListItemClick;


                        // Only landscape screens at 900 dp or wider get 3 columns. For example, a
                        // 960 dp landscape tablet gets 3, a 700 dp landscape screen gets 2, and
                        // any portrait screen gets 2.
                        if (this.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
                        {
                            if (widthInDp >= 900)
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

                        // The context menu is registered only when the project name is "Video
                        // Mix". This activity does not override the context-menu callbacks.
                        if (AppSettings.ProjectName == "Video Mix")
                        {
                            RegisterForContextMenu(gridview);
                        }
                    }
                    else
                    {

                        SetContentView(Resource.Layout.TopratedShowList);
                        listView = FindViewById<ListView>(Resource.Id.Toprated);


                        listView.Adapter = new KidzListAdapter(this, objFavoritesList);
                        listView.ItemClick += OnListItemClick;
                        if (AppSettings.ProjectName == "Video Mix")
                        {
                            RegisterForContextMenu(listView);
                        }
                    }




                }
                else
                {
                    // All other apps get the same width and column rules, with ShowListAdapter and
                    // the recent-list layout on narrow screens.
                    if (widthInDp >= 600)
                    {
                        SetContentView(Resource.Layout.TabGrid);
                        gridview = new GridView(this);

                        gridview = FindViewById<GridView>(Resource.Id.gridview);

                        gridview.Adapter = new ShowListAdapter(this, objFavoritesList);

                        gridview.ItemClick += OnListItemClick;


                        if (this.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
                        {
                            if (widthInDp >= 900)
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
                        listView.Adapter = new ShowListAdapter(this, objFavoritesList);
                        listView.ItemClick += OnListItemClick;
                    }
                }

                 // This line is reached only if nothing above throws. If something does throw, the
                 // catch below only logs and the dialog stays open.
                 _progressDialog.Cancel();
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in MoviesSearch activity: Device Name:" + Build.Model);
            }

        }
        /// <summary>
        /// Divides by the display density and drops the fraction. For example, 1080 px at a density
        /// of 3.0 gives 360 dp, and 1100 px at 2.0 gives 550 dp.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }

        /// <summary>
        /// e.Position indexes objFavoritesList directly, which matches the row order because every
        /// adapter above was built from that same list.
        /// </summary>
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            ShowList items = new ShowList();
            items = objFavoritesList[e.Position];
            Intent i;
            // The app label selects the detail screen: "Video Mix" opens VideoMixDetails,
            // "Bollywood Music" and "Kidz TV" open ShowDetail, and any other label opens
            // MovieDetail.
            if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Video Mix")
            {
                i = new Intent(this, typeof(VideoMixDetails));
            }
            else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Bollywood Music" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Kidz TV")
            {
                i = new Intent(this, typeof(ShowDetail));
            }
            else
            {
                i = new Intent(this, typeof(MovieDetail));
            }
            // Title and ShowId are passed as string extras, so the detail activity must read them
            // as strings.
            i.PutExtra("Title", items.Title.ToString());
            i.PutExtra("ShowId", items.ShowID.ToString());

            this.StartActivity(i);
            _flurryAgent.LogTimedEvent(items.Title, true);

        }
        /// <summary>
        /// Starts the analytics session for this activity and records a page view and a timed
        /// event. OnStop closes the session.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("Moviesearch activity", true);
        }

        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }
    }
}
