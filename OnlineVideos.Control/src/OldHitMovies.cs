/*
 * Shows the list of old hit movies for category 20. A background worker fetches the list while a
 * progress dialog is shown, and its completion handler picks a grid or list layout from the screen
 * width in dp. For two application labels the screen pages items in through a shared loader and
 * the adapter above, loading more as the user scrolls; for every other label the whole list is
 * bound at once. Taps open a detail activity chosen by application label. For one label a long
 * press offers to delete the entry. Analytics events are recorded along the way.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using Android.Graphics;
using OnlineVideos.Entities;
using OnlineVideos.Data;
using System.ComponentModel;
using System.Linq;
using Common.Library;
using System.Diagnostics;

namespace OnlineVideos.Control
{
    [Activity(Label = "OldHitMovies")]
    public class OldHitMovies : Android.App.Activity
    {
        /// <summary>
        /// Filled by the background worker and then used by the adapters, the click handler and the
        /// delete handler; positions in the views index into it.
        /// </summary>
        private List<ShowList> objMovieList = new List<ShowList>();
        string MovieView;

        #region objects

        ListView listView;
        GridView gridview;

        /// <summary>
        /// Shared between the grid/list adapter and the scroll handler; it is only created on the
        /// paged path.
        /// </summary>
        private  MySimpleItemLoader _mySimpleItemLoader;
        private Android.App.ProgressDialog _progressDialog;

        private  GridChangeShowListAdapter _gridviewAdapter;

        /// <summary>
        /// Size of the first page and of each later page added while scrolling.
        /// </summary>
        private const int ItemsPerPage = 24;
        /// <summary>
        /// How many items before the end of the loaded rows scrolling must reach to trigger the
        /// next page.
        /// </summary>
        private const int LoadNextItemsThreshold = 6;
        private const string TAG = "InfiniteScroll";
        private readonly object _scrollLockObject = new object();

        private DisplayMetrics metrics;
        private int widthInDp;
        private int heightInDp;
        /// <summary>
        /// Category passed to the data layer when fetching the movies.
        /// </summary>
        private int CatId = 20;

        #endregion

        #region methods

        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);

                // Logging and location reporting are set on the analytics agent before any work
                // starts.
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
                RequestWindowFeature(WindowFeatures.NoTitle);
                Window.ClearFlags(WindowManagerFlags.ForceNotFullscreen);
                // The application label is stored in the shared settings, where later checks
                // compare it with fixed names.
                AppSettings.ProjectName = PackageManager.GetApplicationLabel(ApplicationInfo); //appname


                // The fetch runs on a worker thread. Its completion handler is raised through the
                // context captured on the UI thread, which is why it can set content and touch
                // views.
                var worker = new BackgroundWorker();
                worker.DoWork += Worker_DoWork;
                worker.RunWorkerCompleted += worker_RunWorkerCompleted;
                worker.RunWorkerAsync();


                // The dialog can be cancelled by the back key but not by touching outside it. On
                // cancel, the listener only dismisses it.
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
            catch (Exception ex)
            {
                // Any failure during setup is reported to analytics with the device model instead
                // of being rethrown.
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in TopratedShows activity:" + "Device Name:" + Android.OS.Build.Model);
            }
        }

        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Distinct drops repeated entries according to ShowList's own equality before the list
            // is stored.
            objMovieList = OnlineShow.GetOldHitMovies(CatId).Distinct().ToList();
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
           
            // Width and height are converted to dp so that layout choices do not depend on pixel
            // density.
            metrics = this.Resources.DisplayMetrics;

            widthInDp = ConvertPixelsToDp(metrics.WidthPixels);
            heightInDp = ConvertPixelsToDp(metrics.HeightPixels);

        
            if (objMovieList.Count != 0)
            {
                // Only these two labels use paged loading; every other label binds the full list
                // in the else branch.
                if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Bollywood Cinema" || this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Bollywood Music")
                {

                    // 600 dp splits grid from list. For example, 1080 px at density 3.0 gives 360
                    // dp and a list, while 1600 px at density 2.0 gives 800 dp and a grid.
                    if (widthInDp >= 600)
                    {
                        SetContentView(Resource.Layout.TopRatedGrid);
                        gridview = FindViewById<GridView>(Resource.Id.gridview);

                        // Instantiate the ItemLoader and load the first set of items

                        _mySimpleItemLoader = new MySimpleItemLoader(objMovieList);

                        // trigger the item loading
                        _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);

                        // The same adapter type serves both the grid and the list, and the scroll
                        // handler notifies it after each page.
                        _gridviewAdapter = new GridChangeShowListAdapter(this, _mySimpleItemLoader);
                        gridview.Adapter = _gridviewAdapter;
                        gridview.ItemClick += OnListItemClick;
                        gridview.Scroll += KeepScrollingInfinitely;

                        #region orientation gridview change

                        // Landscape uses three columns from 900 dp upward and two below that;
                        // portrait always uses two. So 800 dp in landscape gives two columns.
                        if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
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

                        #endregion
                    }
                    else
                    {
                        SetContentView(Resource.Layout.TopratedShowList);
                        listView = FindViewById<ListView>(Resource.Id.Toprated);
                        // Instantiate the ItemLoader and load the first set of items

                        _mySimpleItemLoader = new MySimpleItemLoader(objMovieList);

                        // trigger the item loading
                        _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);


                        _gridviewAdapter = new GridChangeShowListAdapter(this, _mySimpleItemLoader);
                        listView.Adapter = _gridviewAdapter;

                        listView.ItemClick += OnListItemClick;
                        listView.Scroll += this.KeepScrollingInfinitely;
                    }
                    #region flurry Event
                    // MovieView is kept in a field, and the click handler reuses it as the
                    // analytics event name.
                    MovieView = "Hindi OldHits movies view";


                    // The stopwatch is read right after it starts, and that value is sent as the
                    // event's only property.
                    var watch = new Stopwatch();
                    watch.Start();
                    var elapsedTime = watch.Elapsed.TotalSeconds * 1000;

                    Xamarin.Insights.Track(MovieView, new Dictionary<string, string>
                   {
                       {
                         MovieView, elapsedTime.ToString() 
                        }

                   });
                    // Save flushes the tracked event to the analytics service.
                    Xamarin.Insights.Save();

                    #endregion
                }
                else
                {
                    if (widthInDp >= 600)
                    {
                        SetContentView(Resource.Layout.TopRatedGrid);

                        gridview = FindViewById<GridView>(Resource.Id.gridview);
                        // Non-paged path: the whole list goes to a ShowListAdapter at once, and no
                        // scroll handler is attached.
                        gridview.Adapter = new ShowListAdapter(this, objMovieList);
                        gridview.ItemClick += OnListItemClick;

                        if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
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


                        // Only this label gets the long-press delete menu. Registering the grid
                        // here is what lets OnCreateContextMenu run for it.
                        if (AppSettings.ProjectName == "Video Mix")
                        {
                            RegisterForContextMenu(gridview);
                        }


                    }
                    else
                    {
                        SetContentView(Resource.Layout.TopratedShowList);
                        listView = FindViewById<ListView>(Resource.Id.Toprated);


                        listView.Adapter = new ShowListAdapter(this, objMovieList);
                        listView.ItemClick += OnListItemClick;

                        if (AppSettings.ProjectName == "Video Mix")
                        {
                            RegisterForContextMenu(listView);
                        }
                    }
                }
            }
            else
            {

                // Empty result: the grid layout is reused only as a container for a centered
                // message. The top padding of half the screen height pushes the text down the
                // screen.
                SetContentView(Resource.Layout.TopRatedGrid);
                LinearLayout gridLayout =(LinearLayout)FindViewById(Resource.Id._topRatedGidLinearLayout);
                TextView txt1 = new TextView(this);
                txt1.Text = "No movies available";
                txt1.SetTextColor(Color.White);

                txt1.Gravity = GravityFlags.Center;
                txt1.SetPadding(0, metrics.HeightPixels / 2, 0, 0);
                txt1.SetTextSize(Android.Util.ComplexUnitType.Sp, 25);


                gridLayout.AddView(txt1);

            }

            // The dialog is closed once content or the empty message is in place.
            if (_progressDialog.IsShowing)
            {
                _progressDialog.Cancel();
            }
        }

        private int ConvertPixelsToDp(float pixelValue)
        {
            // Divides by the density scale and truncates. For example, 1080 px at density 2.0
            // gives 540 dp.
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }

        /// <summary>
        /// Scroll handler for the paged path; it decides whether the next page should be loaded.
        /// </summary>
        private void KeepScrollingInfinitely(object sender, AbsListView.ScrollEventArgs args)
        {
            try
            {
                RunOnUiThread(() =>
                {
                    // The check and the loader's busy flag are read and set under one lock, so two
                    // scroll events cannot both start a load.
                    lock (_scrollLockObject)
                    {
                        bool hasReachedBottom;
                        // When the adapter already shows every movie, the test asks for the
                        // visible range to reach six items past the end, so no further load
                        // starts. Otherwise it triggers six items early. For example, with 24 rows
                        // of 100 loaded, first visible 15 plus 4 visible gives 19, which is at
                        // least 24 - 6 = 18, so a load starts.
                        if (args.TotalItemCount == objMovieList.Count)
                        {
                            hasReachedBottom = args.FirstVisibleItem + args.VisibleItemCount >= args.TotalItemCount + LoadNextItemsThreshold;
                        }
                        else
                        {
                            hasReachedBottom = args.FirstVisibleItem + args.VisibleItemCount >= args.TotalItemCount - LoadNextItemsThreshold;
                        }
                        // A load starts only when the loader reports more items and is not already
                        // busy.
                        if (hasReachedBottom && _mySimpleItemLoader.CanLoadMoreItems && !_mySimpleItemLoader.IsBusy)
                        {
                            if (widthInDp >= 600)
                            {
                                // The loader is marked busy before it is asked to load.
                                _mySimpleItemLoader.IsBusy = true;

                                Android.Util.Log.Info(TAG, "Requested to load more items");
                                _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);

                                // On the grid path the adapter attached to the GridView is
                                // notified, and it reads the same loader.
                                _gridviewAdapter.NotifyDataSetChanged();
                                gridview.InvalidateViews();
                            }
                            else
                            {
                                _mySimpleItemLoader.IsBusy = true;

                                Android.Util.Log.Info(TAG, "Requested to load more items");
                                _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);

                                _gridviewAdapter.NotifyDataSetChanged();
                                // Notifying the adapter updates the count from the loader, and
                                // InvalidateViews redraws the rows already on screen.
                                listView.InvalidateViews();
                            }
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                // Errors during scroll handling are caught and dropped.
                string err = ex.Message;
            }
        }


        #endregion

        #region event

        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var categoryTitle = string.Empty;
            try
            {
                var objShow = new ShowList();
                // The tapped position indexes objMovieList directly.
                objShow = objMovieList[e.Position];
                categoryTitle = objShow.Title;
                // The title is stored in the shared settings for the next screen.
                AppSettings.MovieTitle = categoryTitle;

                if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Bollywood Cinema")
                {
                    // MovieView is replaced only for Hindi titles; otherwise the event name set
                    // when the list was built is used again.
                    if (objMovieList[e.Position].Language == "Hindi")
                    {
                        MovieView = "Hindi Oldhit movie " + objMovieList[e.Position].Title + " View";
                    }

                    var watch1 = new Stopwatch();
                    watch1.Start(); var elapsedTime1 = watch1.Elapsed.TotalSeconds;

                    Xamarin.Insights.Track(MovieView, new Dictionary<string, string>
                                   {
                                       {
                                         MovieView, elapsedTime1.ToString() 
                                        }

                                   });
                    Xamarin.Insights.Save();

                    // Each label opens its own detail activity, passing the title and show id as
                    // strings under the keys that activity reads.
                    var vodResults = new Intent(this, typeof(MovieDetail));
                    vodResults.PutExtra("Title", objShow.Title.ToString());
                    vodResults.PutExtra("ShowId", objShow.ShowID.ToString());
                    StartActivity(vodResults);
                }
                else if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Kidz TV" || this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Animation Planet" || this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Bollywood Music")
                {
                    var vodResults = new Intent(this, typeof(ShowDetail));
                    vodResults.PutExtra("Title", objShow.Title.ToString());
                    vodResults.PutExtra("ShowId", objShow.ShowID.ToString());
                    StartActivity(vodResults);
                }
                else if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Online Courses")
                {
                    var vodResults = new Intent(this, typeof(SubjectDetail));
                    vodResults.PutExtra("Title", objShow.Title.ToString());
                    vodResults.PutExtra("ShowId", objShow.ShowID.ToString());
                    StartActivity(vodResults);
                }
                else if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "World Dance" || this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Fitness Tube")
                {
                    var vodResults = new Intent(this, typeof(ShowVideo));
                    vodResults.PutExtra("Title", objShow.Title.ToString());
                    // This branch passes the show id under the key KEY_SHOWID instead of ShowId.
                    vodResults.PutExtra("KEY_SHOWID", objShow.ShowID.ToString());
                    StartActivity(vodResults);
                }
                else if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Vedic Prayers" || this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Story Time")
                {
                    var vodResults = new Intent(this, typeof(VedicDetails));
                    vodResults.PutExtra("Title", objShow.Title.ToString());
                    vodResults.PutExtra("ShowId", objShow.ShowID.ToString());
                    // These two labels also pass the subtitle.
                    vodResults.PutExtra("SubTitle", objShow.SubTitle.ToString());
                    StartActivity(vodResults);
                }
                else if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Video Mix")
                {
                    var vodResults = new Intent(this, typeof(VideoMixDetails));
                    vodResults.PutExtra("Title", objShow.Title.ToString());
                    vodResults.PutExtra("ShowId", objShow.ShowID.ToString());
                    StartActivity(vodResults);
                }
                else if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Yoga_Health")
                {
                    var vodResults = new Intent(this, typeof(YogaDetails));
                    vodResults.PutExtra("Title", objShow.Title.ToString());
                    vodResults.PutExtra("ShowId", objShow.ShowID.ToString());
                    StartActivity(vodResults);
                }
                else if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Video Games")
                {
                    var vodResults = new Intent(this, typeof(GameDetails));
                    vodResults.PutExtra("Title", objShow.Title.ToString());
                    vodResults.PutExtra("ShowId", objShow.ShowID.ToString());
                    StartActivity(vodResults);
                }
                else
                {
                    // Any label not matched above opens ShowDetail.
                    var vodResults = new Intent(this, typeof(ShowDetail));
                    vodResults.PutExtra("Title", objShow.Title.ToString());
                    vodResults.PutExtra("ShowId", objShow.ShowID.ToString());
                    StartActivity(vodResults);
                }
                // A timed analytics event is logged under the show's title after navigation
                // starts.
                _flurryAgent.LogTimedEvent(objShow.Title, true);

            }
            catch (Exception ex)
            {
                // Failures are reported with the title captured so far, which stays empty if the
                // failure happened before it was read.
                _flurryAgent.onError(categoryTitle, ex.Message, "OnListItemClick in TopratedShows activity :" + "Device Name:" + Android.OS.Build.Model);

            }

        }


        public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
        {
            try
            {
                var info = (AdapterView.AdapterContextMenuInfo)menuInfo;
                // The item id is set to the row position, so OnContextItemSelected can use it as
                // an index into objMovieList.
                menu.Add(0, info.Position, 1, "Delete Mix");
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, Common.Library.Constants.selecteditem.Title + "OnCreateContextMenu Method in TopRatedShows activity:" + "Device Name:" + Android.OS.Build.Model);

            }
        }

        public override bool OnContextItemSelected(IMenuItem item)
        {
            try
            {
                RunOnUiThread(() =>
                {
                    // The show id is put into AppSettings.ShowID just before the removal call,
                    // which takes no arguments.
                    var selectShow = objMovieList[item.ItemId].ShowID;
                    AppSettings.ShowID = selectShow.ToString();
                    OnlineVideos.Data.DownloadManager.RemovieShowsForvideomix();

                    // The entry is then removed from the in-memory list so it is no longer shown.
                    objMovieList.RemoveAt(item.ItemId);

                    if (objMovieList.Count != 0)
                    {
                        // Like the rest of the screen, this check compares the width in dp
                        // against 600.
                        if (widthInDp >= 600)
                        {
                            // A new ShowListAdapter is bound to the updated list, rebuilding the
                            // rows after the removal.
                            gridview = FindViewById<GridView>(Resource.Id.gridview);
                            gridview.Adapter = new ShowListAdapter(this, objMovieList);
                        }
                        else
                        {
                            listView = FindViewById<ListView>(Resource.Id.Toprated);
                            listView.Adapter = new ShowListAdapter(this, objMovieList);
                        }
                    }
                    else
                    {
                        // When the last entry is removed, the layout is replaced with a centered
                        // message telling the user how to create a new mix.
                        SetContentView(Resource.Layout.TopRatedGrid);
                        LinearLayout gridLayout = (LinearLayout)FindViewById(Resource.Id._topRatedGidLinearLayout);
                        TextView txt1 = new TextView(this);
                        txt1.Text = "Create new video mix by click '+' icon on the menu Tab right of here."; ;
                        txt1.SetTextColor(Color.White);

                        txt1.Gravity = GravityFlags.Center;
                        txt1.SetPadding(0, this.Resources.DisplayMetrics.HeightPixels / 2, 0, 0);
                        txt1.SetTextSize(Android.Util.ComplexUnitType.Sp, 25);


                        gridLayout.AddView(txt1);
                    }

                });

            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, Common.Library.Constants.selecteditem.Title + "OnContextItemSelected Method in TopRatedShows activity:" + "Device Name:" + Android.OS.Build.Model);

            }
            // Returning true marks the menu selection as handled, even when the work above fails.
            return true;
        }

        #endregion

        protected override void OnStart()
        {
            base.OnStart();
            // Each start opens an analytics session for this activity with logging, events and
            // location enabled, then records a page view and a timed event.
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setLogEvents(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.LogTimedEvent("TopratedShows activity", true);
        }
        protected override void OnStop()
        {

            base.OnStop();
            // Closes the analytics session that OnStart opened.
            _flurryAgent.OnStopActivity(this);
        }
        protected override void OnDestroy()
        {

            base.OnDestroy();

            // A dialog still showing is cancelled when the activity is destroyed.
            if (_progressDialog.IsShowing)
            {
                _progressDialog.Cancel();
            }

        }

        private flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();

        /// <summary>
        /// Cancel listener for the progress dialog: cancelling only dismisses the dialog and does
        /// not stop the background fetch.
        /// </summary>
        public class ProgressDialogCancel : Java.Lang.Object, IDialogInterfaceOnCancelListener
        {
            private Context _context;
            private readonly Android.App.Activity _activity;

            public ProgressDialogCancel(Context context, Android.App.Activity activity)
            {
                _context = context;
                _activity = activity;
            }

            public void OnCancel(IDialogInterface dialog)
            {
                dialog.Dismiss();
            }
        }
    }



}
