/*
 * Fetches a category of shows off the UI thread, then lays them out as a grid or a list depending
 * on screen width and, on a tap, opens a screen chosen by application label. OnCreate starts a
 * BackgroundWorker and shows a progress dialog. The worker's DoWork fills objMovieList, and its
 * completed handler builds the views and closes the dialog. For two application labels the list is
 * fed page by page through MySimpleItemLoader, and the scroll handler asks for the next page near
 * the end. Other labels bind the whole list at once. objMovieList is the shared state: the worker
 * writes it, and the click, context-menu and scroll handlers index into it by adapter position.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Preferences;
using Android.Views;
using Android.Widget;
using flurry;
using OnlineVideos.Data;
using OnlineVideos.Entities;
using Android.Media;
using Android.Net;
using Android.Util;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Common.Library;
using System.Diagnostics;

namespace OnlineVideos.Control
{
    /// <summary>
    /// Every screen decision after the data load is keyed on the application label, so this one
    /// activity serves several application labels with different layouts and targets.
    /// </summary>
    [Activity(Label = "GetTamilTopChats")]
    public class GetTamilTopChats : Android.App.Activity
    {
        /// <summary>
        /// One analytics agent per activity instance; OnStart and OnStop pair its session calls,
        /// and the catch blocks report errors through it with the device model appended.
        /// </summary>
        private FlurryAgent _flurryAgent = new FlurryAgent();

        /// <summary>
        /// Written once by Worker_DoWork on a background thread, then only read or changed on the
        /// UI thread; click and context-menu positions are used directly as indexes into it.
        /// </summary>
        List<ShowList> objMovieList = new List<ShowList>();
        private string MovieView;
        ListView listView;
        GridView gridview;
        /// <summary>
        /// Pages through objMovieList only for the two labels checked in worker_RunWorkerCompleted;
        /// on the other path it stays null and the scroll handler is never attached.
        /// </summary>
        private MySimpleItemLoader _mySimpleItemLoader;
       /// <summary>
       /// Set only in the list branch of the paged path; the grid branch reads the adapter back
       /// from gridview when a page is added.
       /// </summary>
       private GridChangeShowListAdapter _gridviewAdapter;
        /// <summary>
        /// Serializes the load-more check and request in KeepScrollingInfinitely.
        /// </summary>
        readonly object _scrollLockObject = new object();
        private ProgressDialog _progressDialog;
        int CatId = 19;
        /// <summary>
        /// Page size: one page is requested when the view is built and one more each time the
        /// scroll threshold is reached.
        /// </summary>
        const int ItemsPerPage = 24;
        /// <summary>
        /// How close to the end of the loaded items the last visible item must be before the next
        /// page is requested; see KeepScrollingInfinitely for a trace.
        /// </summary>
        const int LoadNextItemsThreshold = 6;
        const string TAG = "InfiniteScroll";

        //progressdialog is reusable for all events
        public class ProgressDialogCancel : Java.Lang.Object, IDialogInterfaceOnCancelListener
        {
            private Context _context;             
            private readonly Android.App.Activity _activity;

            /// <summary>
            /// OnCreate passes the activity for both arguments.
            /// </summary>
            public ProgressDialogCancel(Context context, Android.App.Activity activity)
            {
                _context = context;               
                _activity = activity;
            }
            /// <summary>
            /// Runs when the dialog is cancelled, either by back press (it is cancelable) or by the
            /// explicit Cancel calls after loading and in OnDestroy, and dismisses it.
            /// </summary>
            public void OnCancel(IDialogInterface  dialog)
            {
                dialog.Dismiss();
            }
        }

        
        /// <summary>
        /// Starts loading before building any UI: the content view is set only later in
        /// worker_RunWorkerCompleted, so until then the screen shows just the progress dialog.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);                
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
                // RequestWindowFeature has to run before any content view is set, which holds here
                // because SetContentView comes only after the load.
                RequestWindowFeature(WindowFeatures.NoTitle);
                Window.ClearFlags(WindowManagerFlags.Fullscreen);

                // AppSettings.ProjectName is read again when deciding whether to register the
                // context menu, so it is set here before the worker can complete.
                AppSettings.ProjectName =   this.PackageManager.GetApplicationLabel(this.ApplicationInfo);

                //Background worker runs in background for our data
                var bw = new BackgroundWorker();
                // BackgroundWorker raises RunWorkerCompleted through the synchronization context
                // captured at RunWorkerAsync, here the UI thread, which is what lets the completed
                // handler call SetContentView.
                bw.DoWork += new DoWorkEventHandler(Worker_DoWork);

                // Runs when the background work has completed
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

                // Start the background task
                bw.RunWorkerAsync();

                //Progress dialog shown
                if (_progressDialog == null)
                {

                    // The dialog is created after RunWorkerAsync, but the completed handler is
                    // queued on this same UI thread, so it runs only after OnCreate has shown the
                    // dialog.
                    _progressDialog = ProgressDiaLog.createProgressDialog(this);
                    _progressDialog.Show();
                    // Back press cancels the dialog but a touch outside does not; cancelling only
                    // closes the dialog and leaves the load running.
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
                // Errors are reported, not rethrown, so the activity stays open with whatever was
                // set up before the failure.
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in TopratedShows activity:" + "Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread and only fetches data. Distinct drops repeats by ShowList's
        /// equality before the list is stored. If GetTopChatMovies throws, the assignment is
        /// skipped, objMovieList keeps its empty initial list, and the completed handler shows the
        /// no-movies text.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            //Get movies based on category id 19 is TamilTopChat
            objMovieList = OnlineVideos.Data.OnlineShow.GetTopChatMovies(CatId).Distinct().ToList<ShowList>();
        }

        // After web service done bindup to listview
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs
        e)
        {
            // Width picks the layout. For example, 1080 px at density 3.0 gives 360 dp, under 600,
            // so the list is used; 1920 px at density 2.0 gives 960 dp, so the grid is used, with
            // 3 columns in landscape.
            metrics = this.Resources.DisplayMetrics;
            widthInDp = ConvertPixelsToDp(metrics.WidthPixels);
            heightInDp = ConvertPixelsToDp(metrics.HeightPixels);

            if (objMovieList.Count != 0)
            {
                // These two labels use paged loading with infinite scroll; every other label binds
                // the whole list to one adapter and may get a context menu instead.
                if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Bollywood Cinema" || this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Bollywood Music")
                {
                    //set the grid layout based on resolution.if the device resolution is higher than 600dp it shows grid layout or else it shows listview layout
                    if (widthInDp >= 600)
                    {
                        //Grid view layout set for tablet
                        SetContentView(Resource.Layout.TopRatedGrid);
                        gridview = FindViewById<GridView>(Resource.Id.gridview);
                        // The loader is built over the full list, and the first LoadMoreItems call
                        // requests the first page of ItemsPerPage items before the adapter is
                        // attached; later pages come from KeepScrollingInfinitely.
                        _mySimpleItemLoader = new MySimpleItemLoader(objMovieList);
                        _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                        gridview.Adapter = new GridChangeShowListAdapter(this, _mySimpleItemLoader);
                        gridview.ItemClick += OnListItemClick;
                        gridview.Scroll += KeepScrollingInfinitely;
                        // Three columns only for a landscape screen of at least 900 dp, otherwise
                        // two; a 960 dp landscape width gives 3, a 640 dp one gives 2.
                        if (this.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
                        {
                            //tab landscape mode
                            if (widthInDp >= 900)
                            {
                                gridview.SetNumColumns(3);
                            }
                            else
                            {
                                gridview.SetNumColumns(2); // landscape 2 columns
                            }
                        }
                        else
                        {
                            gridview.SetNumColumns(2); //portrait 2 columns
                        }
                    }
                    else
                    {
                        //ListView set for mobile
                        SetContentView(Resource.Layout.TopratedShowList);
                        // Views are looked up only after SetContentView on the same branch, since
                        // each layout holds only its own view id.
                        listView = FindViewById<ListView>(Resource.Id.Toprated);
                        _mySimpleItemLoader = new MySimpleItemLoader(objMovieList);
                        _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                        _gridviewAdapter = new GridChangeShowListAdapter(this, _mySimpleItemLoader);
                        listView.Adapter = _gridviewAdapter;
                        listView.ItemClick += OnListItemClick;
                        listView.Scroll += KeepScrollingInfinitely;
                    }

                    //Insights for analyzing
                    MovieView = "Tamil Topchats movies page view";
                    // Interval is read in milliseconds right after Start and sent under the
                    // page-view name, used as both event name and key; Save is called right after
                    // Track to persist the event.
                    Stopwatch stopWatch = new Stopwatch();
                    stopWatch.Start();
                    double Interval = stopWatch.Elapsed.TotalSeconds * 1000;
                    Xamarin.Insights.Track(MovieView, new Dictionary<string, string>
                        {
                            {MovieView,Interval.ToString()},
                        });
                    Xamarin.Insights.Save();
                }
                else
                {
                    //set the grid layout based on resolution.if the device resolution is higher than 600dp it shows grid layout or else it shows listview layout
                    if (widthInDp >= 600)
                    {
                        //Grid view layout set for tablet
                        SetContentView(Resource.Layout.TopRatedGrid);
                        gridview = FindViewById<GridView>(Resource.Id.gridview);
                        // ShowListAdapter gets the whole list at once, so no scroll handler is
                        // attached on this path.
                        gridview.Adapter = new ShowListAdapter(this, objMovieList);
                        gridview.ItemClick += OnListItemClick;
                        if (this.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
                        {
                            //tab landscape mode
                            if (widthInDp >= 900)
                            {
                                gridview.SetNumColumns(3);
                            }
                            else
                            {
                                gridview.SetNumColumns(2); // landscape 2 columns
                            }
                        }
                        else
                        {
                            gridview.SetNumColumns(2); //portrait 2 columns
                        }
                        // Only for this project name does a long press open a context menu, which
                        // leads to OnCreateContextMenu and OnContextItemSelected.
                        if (AppSettings.ProjectName == "Video Mix")
                        {
                            //Long press text view menu show for edit or delete item
                            RegisterForContextMenu(gridview);
                        }
                    }
                    else
                    {
                        //ListView set for mobile
                        SetContentView(Resource.Layout.TopratedShowList);
                        listView = FindViewById<ListView>(Resource.Id.Toprated);
                        listView.Adapter = new ShowListAdapter(this, objMovieList);
                        listView.ItemClick += OnListItemClick;
                        if (AppSettings.ProjectName == "Video Mix")
                        {
                            //Long press text view menu show for edit or delete item
                            RegisterForContextMenu(listView);
                        }
                    }
                }

            }
            else
            {
                //Gridview  displayed
                SetContentView(Resource.Layout.TopRatedGrid);
                // The empty state reuses the grid layout and adds a text view to its linear layout
                // instead of binding an adapter.
                LinearLayout layout = (LinearLayout)FindViewById(Resource.Id._topRatedGidLinearLayout);
                TextView textv = new TextView(this);
                textv.Text = "No movies available";
                textv.SetTextColor(Color.White);
                textv.Gravity = GravityFlags.Center;
                // Top padding of half the screen height pushes the text to about the middle, e.g.
                // 960 px of padding on a 1920 px tall screen.
                textv.SetPadding(0, metrics.HeightPixels / 2, 0, 0);
                textv.SetTextSize(Android.Util.ComplexUnitType.Sp, 25);
                layout.AddView(textv);
            }
            // Cancelled whichever branch ran, which also fires ProgressDialogCancel and dismisses
            // the dialog.
            if (_progressDialog.IsShowing)
            {
                _progressDialog.Cancel();
            }
        }

        //Resolution convert to dp for adjusting gridlayout/listview layout for phone and tablet
        int widthInDp;
        /// <summary>
        /// widthInDp, heightInDp and metrics are filled in worker_RunWorkerCompleted; widthInDp is
        /// read again by the scroll and context-menu handlers to tell whether the grid or the list
        /// is on screen.
        /// </summary>
        int heightInDp;
        DisplayMetrics metrics;
        /// <summary>
        /// Divides by display density and truncates to int; e.g. 1200 px at density 1.5 gives 800
        /// dp.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }

        /// <summary>
        /// Attached only on the paged path. Scroll events arrive on the UI thread, where
        /// RunOnUiThread runs the body at once rather than queuing it.
        /// </summary>
        void KeepScrollingInfinitely(object sender, AbsListView.ScrollEventArgs args)
        {
            try
            {
                RunOnUiThread(() =>
                    {
                        lock (_scrollLockObject)
                        {
                            bool hasHitThreshold;
                            // When the adapter already shows as many items as objMovieList holds,
                            // the test adds the threshold instead of subtracting it. First plus
                            // visible can't exceed the total, so no further page is requested.
                            if (args.TotalItemCount == objMovieList.Count)
                            {
                                hasHitThreshold = args.FirstVisibleItem + args.VisibleItemCount >= args.TotalItemCount + LoadNextItemsThreshold;

                            }
                            else
                            {
                                // Otherwise load when the last visible item is within
                                // LoadNextItemsThreshold of the end: with 24 items loaded, first
                                // 14 plus 4 visible gives 18 >= 24 - 6, so the next 24 are
                                // requested.
                                hasHitThreshold = args.FirstVisibleItem + args.VisibleItemCount >= args.TotalItemCount - LoadNextItemsThreshold;
                            }

                            // IsBusy is set true before loading, and while it stays true later
                            // scroll events skip the request; CanLoadMoreItems stops requests once
                            // the loader reports nothing left.
                            if (hasHitThreshold && _mySimpleItemLoader.CanLoadMoreItems && !_mySimpleItemLoader.IsBusy)
                            {
                                //Grid landscape mode get scroll event
                                if (widthInDp >= 600)
                                {
                                    _mySimpleItemLoader.IsBusy = true;
                                    Log.Info(TAG, "Requested to load more items");
                                    _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                                    // This takes the adapter already attached to the grid, so the
                                    // grid is notified and refreshed through InvalidateViews.
                                    _gridviewAdapter = (GridChangeShowListAdapter)gridview.Adapter;
                                    _gridviewAdapter.NotifyDataSetChanged();
                                    gridview.InvalidateViews();
                                }
                                else
                                {
                                    _mySimpleItemLoader.IsBusy = true;
                                    Log.Info(TAG, "Requested to load more items");
                                    _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                                    // _gridviewAdapter here is the adapter set in the list branch
                                    // of worker_RunWorkerCompleted.
                                    _gridviewAdapter.NotifyDataSetChanged();
                                    listView.InvalidateViews();
                                }
                            }
                        }
                    });
            }
            catch (Exception exc)
            {
                // The exception is kept in a local only; nothing is reported or rethrown.
                var message = exc.Message;

            }
        }
        /// <summary>
        /// Picks the target screen from the application label. Every branch passes the title and
        /// the show id as extras, and one branch also adds SubTitle.
        /// </summary>
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Declared outside the try so the error report can include the title; it stays empty
            // if the failure comes before the title is read.
            string MovieTitle = string.Empty;
            try
            {
                
                //Multilingual Bollywood Cinema
                ShowList selectedMovie = new ShowList();
                // A position past the end of objMovieList throws ArgumentOutOfRangeException,
                // which is caught and reported below.
                selectedMovie = objMovieList[e.Position];
                MovieTitle = selectedMovie.Title;
                AppSettings.MovieTitle = MovieTitle;

                if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Bollywood Cinema")
                {
                    //Insights for analyzing
                    if (objMovieList[e.Position].Language == "Hindi")
                    {
                        MovieView = "Hindi Topchat Movie " + objMovieList[e.Position].Title + " View";
                    }
                    else if (objMovieList[e.Position].Language == "Telugu")
                    {
                        MovieView = "Telugu Topchat Movie " + objMovieList[e.Position].Title + " View";
                    }
                    else
                    {
                        MovieView = "Tamil Topchat Movie " + objMovieList[e.Position].Title + " View";
                    }
                    // As on the page view, the stopwatch is read right after Start, here in
                    // seconds, and the event name is built from the language and title above.
                    Stopwatch stopWatch = new Stopwatch();
                    stopWatch.Start();
                    Xamarin.Insights.Track(MovieView, new Dictionary<string, string>
                        {
                            {MovieView,stopWatch.Elapsed.TotalSeconds.ToString()},

                        });
                    Xamarin.Insights.Save();

                    // Only this label opens MovieDetail; the final else falls back to ShowDetail
                    // for any label not listed.
                    Intent MovieDetailsPage = new Intent(this, typeof(MovieDetail));
                    MovieDetailsPage.PutExtra("Title", selectedMovie.Title.ToString());
                    MovieDetailsPage.PutExtra("ShowId", selectedMovie.ShowID.ToString());
                    StartActivity(MovieDetailsPage);
                }
                else if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Kidz TV" || this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Animation Planet" || this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Bollywood Music")
                {
                    //Based on Title and ShowId bind the movies
                    Intent ShowDetailsPage = new Intent(this, typeof(ShowDetail));
                    ShowDetailsPage.PutExtra("Title", selectedMovie.Title.ToString());
                    ShowDetailsPage.PutExtra("ShowId", selectedMovie.ShowID.ToString());
                    StartActivity(ShowDetailsPage);
                }
                else if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Online Courses")
                {
                    //Based on Title and ShowId bind the movies
                    Intent ShowDetailsPage = new Intent(this, typeof(SubjectDetail));
                    ShowDetailsPage.PutExtra("Title", selectedMovie.Title.ToString());
                    ShowDetailsPage.PutExtra("ShowId", selectedMovie.ShowID.ToString());
                    StartActivity(ShowDetailsPage);

                }
                else if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "World Dance" || this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Fitness Tube")
                {
                    //Based on Title and ShowId bind the movies
                    Intent detailPage = new Intent(this, typeof(ShowVideo));
                    detailPage.PutExtra("Title", selectedMovie.Title.ToString());
                    // This branch passes the id under KEY_SHOWID rather than ShowId.
                    detailPage.PutExtra("KEY_SHOWID", selectedMovie.ShowID.ToString());
                    StartActivity(detailPage);
                }
                else if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Vedic Prayers" || this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Story Time")
                {
                    //Based on Title and ShowId bind the movies
                    Intent ShowDetailsPage = new Intent(this, typeof(VedicDetails));
                    ShowDetailsPage.PutExtra("Title", selectedMovie.Title.ToString());
                    ShowDetailsPage.PutExtra("ShowId", selectedMovie.ShowID.ToString());
                    // SubTitle is sent only for these two labels.
                    ShowDetailsPage.PutExtra("SubTitle", selectedMovie.SubTitle.ToString());
                    StartActivity(ShowDetailsPage);
                }
                else if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Video Mix")
                {
                    //Based on Title and ShowId bind the movies
                    Intent VideoMixDetail = new Intent(this, typeof(VideoMixDetails));
                    VideoMixDetail.PutExtra("Title", selectedMovie.Title.ToString());
                    VideoMixDetail.PutExtra("ShowId", selectedMovie.ShowID.ToString());
                    StartActivity(VideoMixDetail);
                }
                else if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Yoga_Health")
                {
                    //Based on Title and ShowId bind the movies
                    Intent ShowDetailsPage = new Intent(this, typeof(YogaDetails));
                    ShowDetailsPage.PutExtra("Title", selectedMovie.Title.ToString());
                    ShowDetailsPage.PutExtra("ShowId", selectedMovie.ShowID.ToString());
                    StartActivity(ShowDetailsPage);
                }

                else if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Video Games")
                {
                    //Based on Title and ShowId bind the movies
                    Intent ShowDetailsPage = new Intent(this, typeof(GameDetails));
                    ShowDetailsPage.PutExtra("Title", selectedMovie.Title.ToString());
                    ShowDetailsPage.PutExtra("ShowId", selectedMovie.ShowID.ToString());
                    StartActivity(ShowDetailsPage);
                }
                else
                {
                    //Based on Title and ShowId bind the movies
                    Intent ShowDetailsPage = new Intent(this, typeof(ShowDetail));
                    ShowDetailsPage.PutExtra("Title", selectedMovie.Title.ToString());
                    ShowDetailsPage.PutExtra("ShowId", selectedMovie.ShowID.ToString());
                    StartActivity(ShowDetailsPage);

                }

                // Logged after StartActivity, with the title as event name; it is reached only if
                // no earlier step threw.
                _flurryAgent.LogTimedEvent(selectedMovie.Title, true);
            }
            catch (Exception exc)
            {
                _flurryAgent.onError(MovieTitle, exc.Message, "OnListItemClick in TopratedShows activity :" + "Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// Only views registered in worker_RunWorkerCompleted reach this. The menu item's id is set
        /// to the long-pressed adapter position, which OnContextItemSelected then uses as the index
        /// into objMovieList.
        /// </summary>
        public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
        {
            try
            {
                AdapterView.AdapterContextMenuInfo adapterMenuInfo = (AdapterView.AdapterContextMenuInfo)menuInfo;
                menu.Add(0, adapterMenuInfo.Position, 1, "Delete Mix");
            }
            catch (Exception exc)
            {
                _flurryAgent.onError(exc.Message, exc.StackTrace, Common.Library.Constants.selecteditem.Title + "OnCreateContextMenu Method in TopRatedShows activity:" + "Device Name:" + Android.OS.Build.Model);

            }
        }

        /// <summary>
        /// Deletes the long-pressed mix. It sets AppSettings.ShowID, calls the download manager
        /// removal and drops the entry from objMovieList. It then rebinds a new ShowListAdapter, or
        /// shows a hint if the list is now empty. With three mixes and item 1 pressed, index 1 is
        /// removed and two remain.
        /// </summary>
        public override bool OnContextItemSelected(IMenuItem item)
        {
            try
            {
                RunOnUiThread(() =>
                   {
                       int selectedVideoShowID = objMovieList[item.ItemId].ShowID;
                       // AppSettings.ShowID is set before the removal call, which is given no
                       // arguments.
                       AppSettings.ShowID = selectedVideoShowID.ToString();

                       //Table Downloadshow deleted
                       OnlineVideos.Data.DownloadManager.RemovieShowsForvideomix();

                       objMovieList.RemoveAt(item.ItemId);
                       //Remove Mix Video from List.
                       
                       if (objMovieList.Count != 0)
                       {
                           //Set Grid or list view based on resolution
                           if (widthInDp >= 600)
                           {
                               // A fresh ShowListAdapter is bound over the shortened list rather
                               // than notifying the old adapter.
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
                           //if no movies,we will show indication
                           SetContentView(Resource.Layout.TopRatedGrid);
                           LinearLayout layout = (LinearLayout)FindViewById(Resource.Id._topRatedGidLinearLayout);
                           TextView textv = new TextView(this);
                           textv.Text = "Create new video mix by click '+' icon on the menu Tab right of here.";
                           textv.SetTextColor(Color.White);
                           textv.Gravity = GravityFlags.Center;
                           textv.SetPadding(0, Resources.DisplayMetrics.HeightPixels / 2, 0, 0);
                           textv.SetTextSize(Android.Util.ComplexUnitType.Sp, 25);
                           layout.AddView(textv);
                       }
                   });

            }
            catch (Exception exc)
            {
                _flurryAgent.onError(exc.Message, exc.StackTrace, Common.Library.Constants.selecteditem.Title + "OnContextItemSelected Method in TopRatedShows activity:" + "Device Name:" + Android.OS.Build.Model);

            }

            // Returning true marks the selection as handled, including when the removal threw and
            // was reported.
            return true;
        }

        /// <summary>
        /// Starts the Flurry session for this activity, paired with OnStopActivity in OnStop, and
        /// logs a page view and a timed event.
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

        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);

        }
        /// <summary>
        /// Cancels the progress dialog if it is still open, for instance when the activity closes
        /// before the load completes, so it does not stay attached to a destroyed window.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (_progressDialog.IsShowing)
            {
                _progressDialog.Cancel();
            }
        }
    }
}
