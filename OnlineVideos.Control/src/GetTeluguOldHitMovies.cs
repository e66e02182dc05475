/*
 * Shows a list of old hit movies for one category, loads it off the UI thread and picks a layout
 * from the screen width and the application label. OnCreate starts a BackgroundWorker whose DoWork
 * fills objMovieList and shows a progress dialog. The completion handler then builds either a
 * paged grid or list backed by MySimpleItemLoader, or a full list through ShowListAdapter, or a
 * "No movies available" message. Scroll events page in more items, item clicks open a detail
 * activity chosen by the application label, and the context menu removes an entry for one label.
 * Flurry and Xamarin Insights record page views, timed events and errors along the way.
 */
namespace OnlineVideos.Control
{
    using Android.App;
    using Android.Content;
    using Android.Content.PM;
    using Android.Content.Res;
    using Android.Graphics;
    using Android.Net;
    using Android.Net.Wifi;
    using Android.OS;
    using Android.Runtime;
    using Android.Util;
    using Android.Views;
    using Android.Widget;
    using flurry;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using Common.Library;
    using OnlineVideos;
    using OnlineVideos.Data;
    using OnlineVideos.Entities;

    [Activity(Label = "GetTeluguOldHitMovies")]
    public class GetTeluguOldHitMovies : Android.App.Activity
    {
        /// <summary>
        /// Insights event name, set when the paged layout is built and replaced on some item
        /// clicks; a click that does not replace it reuses the previous value.
        /// </summary>
        String MovieView;
        private FlurryAgent _flurryAgent = new FlurryAgent();
        /// <summary>
        /// Full result of the background query; the adapters, the click handler and the context
        /// menu all index into this one list by position.
        /// </summary>
        List<ShowList> objMovieList = new List<ShowList>();
        private ListView listView;
        private GridView gridview;
        MySimpleItemLoader _mySimpleItemLoader;
        private GridChangeShowListAdapter _gridviewAdapter;
        /// <summary>
        /// Page size: the loader adds this many items at start and on each scroll-triggered load.
        /// </summary>
        private const int ItemsPerPage = 24;
        /// <summary>
        /// How many rows before the end of the loaded items a scroll must reach before the next
        /// page is requested.
        /// </summary>
        private const int LoadNextItemsThreshold = 6;
        private const string TAG = "InfiniteScroll";
        /// <summary>
        /// Serializes the body of the scroll handler so two scroll events cannot both start a page
        /// load.
        /// </summary>
        private readonly object _scrollLockObject = new object();
        ProgressDialog _progressDialog;
        /// <summary>
        /// Category id passed to the old-hits query in Worker_DoWork.
        /// </summary>
        int CatId = 18;
        /// <summary>
        /// Screen metrics and their dp sizes are filled in by worker_RunWorkerCompleted and read
        /// later by the scroll and context menu handlers to tell the grid layout from the list
        /// layout.
        /// </summary>
        DisplayMetrics metrics;
        int widthInDp;
        int heightInDp;
        /// <summary>
        /// Starts the data load first and then shows the progress dialog, which
        /// worker_RunWorkerCompleted cancels once the view is built.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
                // The no-title feature is requested before any SetContentView call; setting
                // content first makes Android throw here.
                RequestWindowFeature(WindowFeatures.NoTitle);
                Window.ClearFlags(WindowManagerFlags.Fullscreen);
                // The application label is stored globally; the completion handler compares
                // AppSettings.ProjectName against a label to decide whether to register the
                // context menu.
                AppSettings.ProjectName = PackageManager.GetApplicationLabel(this.ApplicationInfo);
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += new DoWorkEventHandler(Worker_DoWork);
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                // BackgroundWorker raises RunWorkerCompleted through the synchronization context
                // captured here on the UI thread, so the completion handler can create views.
                bw.RunWorkerAsync();
                if (_progressDialog == null)
                {
                    _progressDialog = ProgressDiaLog.createProgressDialog(this);
                    _progressDialog.Show();
                    // Cancelable but not on outside touches, so only the back key cancels the
                    // dialog, and ProgressDialogCancel then dismisses it.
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
            catch (Exception e)
            {
                
                // Errors are reported to Flurry with the device model and are not rethrown, so the
                // activity stays open without content if setup fails.
                _flurryAgent.onError(e.Message, e.StackTrace, "OnCreate method in TopratedShows activity:Device Name:" + Build.Model);
            }

        }
        /// <summary>
        /// Runs on a worker thread and only replaces objMovieList; no views are touched here.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Distinct drops entries that ShowList's equality treats as the same before the list
            // is stored.
            objMovieList = OnlineShow.GetOldHitMovies(CatId).Distinct().ToList(); 
        }
        /// <summary>
        /// Builds the whole screen once data is ready; every branch finishes by cancelling the
        /// progress dialog.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            metrics = Resources.DisplayMetrics;
            widthInDp = ConvertPixelsToDp(metrics.WidthPixels);
            heightInDp = ConvertPixelsToDp(metrics.HeightPixels);
            if (objMovieList.Count != 0)
            {
               
                // Only the labels checked here get the paged loader with infinite scroll; every
                // other label gets ShowListAdapter over the whole list with no paging.
                if (PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Bollywood Cinema" || PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Bollywood Music")
                {
                    // 600 dp width selects the grid; for example 1080 px at density 3.0 is 360 dp
                    // and gets the single-column list.
                    if (widthInDp >= 600)
                    {

                        SetContentView(Resource.Layout.TopRatedGrid);
                        gridview = FindViewById<GridView>(Resource.Id.gridview);
                        // The loader wraps the full list and hands it to the adapter in pages; the
                        // adapter shows only what has been loaded so far.
                        _mySimpleItemLoader = new MySimpleItemLoader(objMovieList);
                        // load initial items
                        _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                        _gridviewAdapter = new GridChangeShowListAdapter(this, _mySimpleItemLoader);
                        gridview.Adapter = _gridviewAdapter;
                        gridview.ItemClick += OnListItemClick;
                        gridview.Scroll += KeepScrollingInfinitely;
                        if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
                        {
                            // In landscape a width of at least 900 dp gets three columns, for
                            // example 1920 px at density 2.0 gives 960 dp; narrower landscape and
                            // all portrait screens get two.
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
                        SetContentView(Resource.Layout.TopratedShowList);

                        listView = FindViewById<ListView>(Resource.Id.Toprated);
                        _mySimpleItemLoader = new MySimpleItemLoader(objMovieList);

                        _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                        _gridviewAdapter = new GridChangeShowListAdapter(this, _mySimpleItemLoader);

                        listView.Adapter = _gridviewAdapter;
                        listView.ItemClick += OnListItemClick;
                        listView.Scroll += KeepScrollingInfinitely;
                    }
                    MovieView = "Telugu OldHits movies page view";
                    // The stopwatch is read right after Start, so the tracked value is the time
                    // between those two calls.
                    Stopwatch watch = new Stopwatch();
                    watch.Start();
                    double timeInMilli = watch.Elapsed.TotalSeconds * 1000;
                    Xamarin.Insights.Track(MovieView, new Dictionary<string, string> { { MovieView, timeInMilli.ToString() } });
                    Xamarin.Insights.Save();
                }
                else
                {
                    // Non-paged path: the adapter receives the entire list at once and no scroll
                    // handler is attached.
                    if (widthInDp >= 600)
                    {
                        SetContentView(Resource.Layout.TopRatedGrid);
                        gridview = FindViewById<GridView>(Resource.Id.gridview);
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
                        // The context menu is registered for only one label, so
                        // OnCreateContextMenu and OnContextItemSelected only run in that case.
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
                if (_progressDialog.IsShowing)
                {

                    _progressDialog.Cancel();
                }
            }
            else
            {
                // Empty result: the grid layout is reused as a container for a centred message
                // placed halfway down the screen by top padding.
                SetContentView(Resource.Layout.TopRatedGrid);
                LinearLayout mylayout = (LinearLayout)FindViewById(Resource.Id._topRatedGidLinearLayout);
                TextView myLabel = new TextView(this);
                myLabel.Text = "No movies available";
                myLabel.SetTextColor(Color.White);
                myLabel.Gravity = GravityFlags.Center;
                myLabel.SetPadding(0, metrics.HeightPixels / 2, 0, 0);
                myLabel.SetTextSize(ComplexUnitType.Sp, 25);
                mylayout.AddView(myLabel);


                if (_progressDialog.IsShowing)
                {

                    _progressDialog.Cancel();

                }
            }

        }
        /// <summary>
        /// Divides raw pixels by the display density and truncates, for example 1439 px / 2.0 gives
        /// 719 dp.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }
        /// <summary>
        /// Attached only to the paged views, so _mySimpleItemLoader and _gridviewAdapter are set
        /// whenever this runs.
        /// </summary>
        private void KeepScrollingInfinitely(object sender, AbsListView.ScrollEventArgs args)
        {
            try
            {
                RunOnUiThread(() =>
                {
                    lock (_scrollLockObject)
                    {
                        bool lookForward;
                        // When the adapter already reports as many rows as the full list, the
                        // threshold is added instead of subtracted, so the check requires the
                        // visible end to pass the total by six; otherwise, with 24 loaded of 100,
                        // a load starts once first plus visible reaches 18.
                        if (args.TotalItemCount == objMovieList.Count)
                        {
                            lookForward = args.FirstVisibleItem + args.VisibleItemCount >= args.TotalItemCount + LoadNextItemsThreshold;
                        }
                        else
                        {
                            lookForward = args.FirstVisibleItem + args.VisibleItemCount >= args.TotalItemCount - LoadNextItemsThreshold;
                        }
                        // A load starts only if the loader reports more items and is not already
                        // busy; IsBusy is set before loading so later scroll events skip the load.
                        if (lookForward && _mySimpleItemLoader.CanLoadMoreItems && !_mySimpleItemLoader.IsBusy)
                        {
                            // The width test matches the one used at build time, so it selects
                            // whichever of the grid or list was actually created.
                            if (widthInDp >= 600)
                            {
                                _mySimpleItemLoader.IsBusy = true;
                                Android.Util.Log.Info(TAG, "Requested to load more items");
                                _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                                // The adapter is told the data grew, then the view is invalidated
                                // so the new page of rows is drawn.
                                _gridviewAdapter.NotifyDataSetChanged();
                                gridview.InvalidateViews();
                            }
                            else
                            {
                                _mySimpleItemLoader.IsBusy = true;
                                Android.Util.Log.Info(TAG, "Requested to load more items");
                                _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                                _gridviewAdapter.NotifyDataSetChanged();
                                listView.InvalidateViews();
                            }
                        }
                    }
                });
            }
            catch (Exception E)
            {
                // Exceptions from scheduling the load are caught and only their message is kept;
                // nothing is reported.
                string msg = E.Message;
            }
        }
        /// <summary>
        /// Looks up the tapped item by position in objMovieList, stores its title globally, and
        /// opens the detail activity that the application label selects.
        /// </summary>
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            string Message = string.Empty;
            try
            {
                ShowList _selecteditem = new ShowList();
                _selecteditem = objMovieList[e.Position];
                Message = _selecteditem.Title;
                AppSettings.MovieTitle = Message;
                if (PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Bollywood Cinema")
                {
                    // MovieView is replaced only for items whose Language matches; other items are
                    // tracked under the event name already held.
                    if (objMovieList[e.Position].Language == "Telugu")
                    {
                        MovieView = "Telugu Oldhits movie " + objMovieList[e.Position].Title + " View";
                    }


                    Stopwatch watch1 = new Stopwatch();
                    watch1.Start();
                    Xamarin.Insights.Track(MovieView, new Dictionary<string, string> { { MovieView, watch1.Elapsed.TotalSeconds.ToString() } });
                    Xamarin.Insights.Save();

                    // Each detail activity receives the title and the show id as strings under the
                    // extra keys it reads.
                    Intent MovieDetailActivity = new Intent(this, typeof(MovieDetail));
                    MovieDetailActivity.PutExtra("Title", _selecteditem.Title.ToString());
                    MovieDetailActivity.PutExtra("ShowId", _selecteditem.ShowID.ToString());
                    StartActivity(MovieDetailActivity);

                }
                else
                {
                    if (PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Kidz TV" || PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Animation Planet" || PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Bollywood Music")
                    {
                        Intent ShowDetailActivity = new Intent(this, typeof(ShowDetail));
                        ShowDetailActivity.PutExtra("Title", _selecteditem.Title.ToString());
                        ShowDetailActivity.PutExtra("ShowId", _selecteditem.ShowID.ToString());
                        this.StartActivity(ShowDetailActivity);
                    }
                    else if (PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Online Courses")
                    {
                        Intent ShowDetailActivity = new Intent(this, typeof(SubjectDetail));
                        ShowDetailActivity.PutExtra("Title", _selecteditem.Title.ToString());
                        ShowDetailActivity.PutExtra("ShowId", _selecteditem.ShowID.ToString());
                        this.StartActivity(ShowDetailActivity);
                    }
                    else if (PackageManager.GetApplicationLabel(this.ApplicationInfo) == "World Dance" || PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Fitness Tube")
                    {
                        Intent ShowDetailActivity = new Intent(this, typeof(ShowVideo));
                        ShowDetailActivity.PutExtra("Title", _selecteditem.Title.ToString());
                        // This destination receives the show id under KEY_SHOWID rather than
                        // ShowId.
                        ShowDetailActivity.PutExtra("KEY_SHOWID", _selecteditem.ShowID.ToString());
                        this.StartActivity(ShowDetailActivity);
                    }
                    else if (PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Vedic Prayers" || PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Story Time")
                    {
                        Intent ShowDetailActivity = new Intent(this, typeof(VedicDetails));
                        ShowDetailActivity.PutExtra("Title", _selecteditem.Title.ToString());
                        ShowDetailActivity.PutExtra("ShowId", _selecteditem.ShowID.ToString());
                        // This destination also receives the subtitle, so an item with a null
                        // SubTitle throws here and ends in the catch below.
                        ShowDetailActivity.PutExtra("SubTitle", _selecteditem.SubTitle.ToString());
                        this.StartActivity(ShowDetailActivity);
                    }
                    else if (PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Video Mix")
                    {
                        Intent ShowDetailActivity = new Intent(this, typeof(VideoMixDetails));
                        ShowDetailActivity.PutExtra("Title", _selecteditem.Title.ToString());
                        ShowDetailActivity.PutExtra("ShowId", _selecteditem.ShowID.ToString());
                        this.StartActivity(ShowDetailActivity);
                    }
                    else if (PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Yoga_Health")
                    {
                        Intent ShowDetailActivity = new Intent(this, typeof(YogaDetails));
                        ShowDetailActivity.PutExtra("Title", _selecteditem.Title.ToString());
                        ShowDetailActivity.PutExtra("ShowId", _selecteditem.ShowID.ToString());
                        this.StartActivity(ShowDetailActivity);
                    }
                    else if (PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Video Games")
                    {
                        Intent ShowDetailActivity = new Intent(this, typeof(GameDetails));
                        ShowDetailActivity.PutExtra("Title", _selecteditem.Title.ToString());
                        ShowDetailActivity.PutExtra("ShowId", _selecteditem.ShowID.ToString());
                        this.StartActivity(ShowDetailActivity);
                    }
                    else
                    {
                        // Any label not matched above falls back to ShowDetail.
                        Intent ShowDetailActivity = new Intent(this, typeof(ShowDetail));
                        ShowDetailActivity.PutExtra("Title", _selecteditem.Title.ToString());
                        ShowDetailActivity.PutExtra("ShowId", _selecteditem.ShowID.ToString());
                        this.StartActivity(ShowDetailActivity);
                    }
                }
                // Logs a Flurry timed event named after the selected title once the activity has
                // been started.
                _flurryAgent.LogTimedEvent(_selecteditem.Title, true);
            }
            catch (Exception ex)
            {
                // On failure the title gathered so far is sent as the error text, so a failure
                // before the lookup reports an empty string.
                _flurryAgent.onError(Message, ex.Message, "OnListItemClick in TopratedShows activity :Device Name:" + Build.Model);
            }

        }
        /// <summary>
        /// Adds one item whose item id is the row position, which OnContextItemSelected then uses
        /// as the list index.
        /// </summary>
        public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
        {
            try
            {
                AdapterView.AdapterContextMenuInfo info;
                info = (AdapterView.AdapterContextMenuInfo)menuInfo;

                menu.Add(0, info.Position, 1, "Delete Mix");
            }
            catch (Exception exc)
            {
                _flurryAgent.onError(exc.Message, exc.StackTrace, Constants.selecteditem.Title + "OnCreateContextMenu Method in TopRatedShows activity:Device Name:" + Build.Model);
            }
        }
        /// <summary>
        /// Deletes the chosen entry, removes it from objMovieList, and rebuilds the adapter or
        /// shows an empty-state message.
        /// </summary>
        public override bool OnContextItemSelected(IMenuItem item)
        {
            try
            {
                RunOnUiThread(() =>
                {
                    // The menu item id carries the row position from OnCreateContextMenu, so it
                    // indexes straight into objMovieList.
                    int showID = objMovieList[item.ItemId].ShowID;
                    // The show id is passed through AppSettings before RemovieShowsForvideomix is
                    // called.
                    AppSettings.ShowID = showID.ToString();
                    DownloadManager.RemovieShowsForvideomix();
                    // The entry is removed from the in-memory list after the stored show is
                    // deleted, keeping later positions aligned with the new adapter.
                    objMovieList.RemoveAt(item.ItemId);
                    if (objMovieList.Count != 0)
                    {
                        // A new ShowListAdapter is created over the shortened list instead of
                        // notifying the old one, using the same width test as the build step.
                        if (widthInDp >= 600)
                        {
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
                        // When the last entry is removed, the content is replaced by the grid
                        // layout holding a centred prompt, built the same way as the empty-result
                        // message.
                        SetContentView(Resource.Layout.TopRatedGrid);
                        DisplayMetrics metrics = Resources.DisplayMetrics; 
                        LinearLayout mylayout = (LinearLayout)FindViewById(Resource.Id._topRatedGidLinearLayout);
                        TextView myLabel = new TextView(this);

                        myLabel.Text = "Create new video mix by click '+' icon on the menu Tab right of here.";
                        myLabel.SetTextColor(Color.White);
                        myLabel.Gravity = GravityFlags.Center;
                        myLabel.SetPadding(0, metrics.HeightPixels / 2, 0, 0);
                        myLabel.SetTextSize(ComplexUnitType.Sp, 25);
                        mylayout.AddView(myLabel);
                    }


                });


            }
            catch (Exception exc)
            {
                _flurryAgent.onError(exc.Message, exc.StackTrace, Constants.selecteditem.Title + "OnContextItemSelected Method in TopRatedShows activity:Device Name:" + Build.Model);
            }
            // Returns true in every case, including after a caught exception, so the menu
            // selection is treated as handled.
            return true;
        }
        /// <summary>
        /// Starts the Flurry session for this activity and logs a page view and a timed event each
        /// time the activity becomes visible.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setLogEvents(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.LogTimedEvent("TopratedShows activity", true);

        }
        /// <summary>
        /// Ends the Flurry session opened in OnStart.
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);

        }

        /// <summary>
        /// Cancels the dialog if it is still showing so it does not outlive the activity.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (_progressDialog.IsShowing)
            {

                _progressDialog.Cancel();
            }
        }

        /// <summary>
        /// Cancel listener for the loading dialog; it keeps the context and activity it is given.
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
            /// <summary>
            /// Dismissing on cancel only closes the dialog; the background load and the activity
            /// keep running.
            /// </summary>
            public void OnCancel(IDialogInterface dialog)
            {
                dialog.Dismiss();
            }
        }

    }
}
