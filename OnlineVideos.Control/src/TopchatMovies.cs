/*
 * Loads a category of shows on a BackgroundWorker while a cancelable progress dialog is up, then
 * builds a list or grid once the worker completes. The app label and the screen width in dp choose
 * the layout and adapter. Two labels get a paged loader that grows through the scroll handler; the
 * others bind the whole list at once. A tap opens a detail activity picked by app label, and for
 * one label a long-press context menu deletes an entry. Flurry and Insights record views, timings
 * and errors along the way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using OnlineVideos.Entities;
using OnlineVideos.Data;
using Android.Graphics;
using Android.Util;
using Common.Library;
using System.Diagnostics;
using Xamarin;
using flurry;


namespace OnlineVideos.Control
{
    [Activity(Label = "TopChatMovies")]
    public class TopChatMovies : Android.App.Activity
    {
        /// <summary>
        /// Event name reused as both the Insights event id and the key of its single parameter. It
        /// is set just before each Track call.
        /// </summary>
        private string MovieView;
      private FlurryAgent _flurryAgent = new FlurryAgent();
      /// <summary>
      /// Shared list: the worker replaces it, and the layout code, click handler and context menu
      /// all index into it. Deleting an item shrinks it in place.
      /// </summary>
      List<ShowList> objMovieList = new List<ShowList>();
        ListView listView;
        GridView gridview;
        /// <summary>
        /// Created only in the paged branches of the completion handler. The scroll handler is
        /// attached only there too, so the loader is set whenever that handler runs.
        /// </summary>
        MySimpleItemLoader _mySimpleItemLoader;
        /// <summary>
        /// Stored directly only in the paged list branch. The paged grid branch leaves it unset,
        /// and the scroll handler reads it back from gridview.Adapter instead.
        /// </summary>
        GridChangeShowListAdapter _gridviewAdapter;
        Android.App.ProgressDialog _progressDialog;
        /// <summary>
        /// Guards the check-then-load sequence in KeepScrollingInfinitely so a page request is not
        /// started twice.
        /// </summary>
        private readonly object _scrollLockObject = new object();
        /// <summary>
        /// Passed unchanged to OnlineShow.GetTopChatMovies to choose what is fetched.
        /// </summary>
        private int CatId = 20;
        /// <summary>
        /// Page size for the paged loader: the first call shows 24 items and each later request
        /// adds up to 24 more.
        /// </summary>
        private const int ItemsPerPage = 24;
        /// <summary>
        /// How many rows before the end the next page is requested. With 24 rows bound, first
        /// visible 15 plus 4 visible gives 19 &gt;= 24 - 6 = 18, so a load starts.
        /// </summary>
        private const int LoadNextItemsThreshold = 6;
        private const String TAG = "InfiniteScroll";

        /// <summary>
        /// Filled in worker_RunWorkerCompleted. widthInDp then decides both the layout there and
        /// which view the scroll handler refreshes.
        /// </summary>
        DisplayMetrics metrics;
        int widthInDp;
        int heightInDp;
        /// <summary>
        /// Sets up the window, starts the fetch, then shows the progress dialog. The worker's
        /// completion handler hides the dialog later.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                // Flurry logging and location reporting are also switched on again in OnStart.
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
                RequestWindowFeature(WindowFeatures.NoTitle);
                this.Window.ClearFlags(WindowManagerFlags.Fullscreen);
                // ProjectName holds the same label the completion handler compares. The
                // Video-mix-only context menu checks ProjectName, while other branches query the
                // label directly.
                AppSettings.ProjectName = PackageManager.GetApplicationLabel(ApplicationInfo);

                // DoWork runs on a pool thread. RunWorkerCompleted is posted through the
                // synchronization context captured by RunWorkerAsync, which is the UI thread here.
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                // The dialog is created after the worker starts. The completion is posted to the
                // UI thread and so cannot run before OnCreate returns, which means _progressDialog
                // exists when the handler checks it.
                worker.RunWorkerAsync();
               
                // Both branches do the same thing. The Back key can cancel the dialog but a touch
                // outside it cannot, and cancelling only dismisses it through
                // ProgressDialogCancel.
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
            catch (Exception exe)
            {
                // Any failure during setup is reported to Flurry with the device model and then
                // swallowed.
                _flurryAgent.onError(exe.Message, exe.StackTrace, "OnCreate method in TopratedShows activity:Device Name:" + Android.OS.Build.Model);
            }

        }
        /// <summary>
        /// Only fetches data and touches no views, since it runs off the UI thread.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Distinct drops repeated entries using ShowList's own equality. The result replaces
            // the field's initial empty list.
            objMovieList = OnlineShow.GetTopChatMovies(CatId).Distinct().ToList();
        }
        /// <summary>
        /// Builds the screen from objMovieList on the UI thread. The branches are: empty list,
        /// paged loader for two labels, or full adapter for all other labels, each split into grid
        /// or list by width.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Metrics are read first because both the width test and the empty-list padding below
            // need them.
            metrics = Resources.DisplayMetrics;
            widthInDp = ConvertPixelsToDp(metrics.WidthPixels);
            heightInDp = ConvertPixelsToDp(metrics.HeightPixels);

            if (objMovieList.Count != 0)
            {
                // The label is read from the package manager on each check rather than from
                // ProjectName.
                if(PackageManager.GetApplicationLabel(ApplicationInfo) == "Bollywood Cinema" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Bollywood Music")
                {
                    // Widths of 600 dp or more use the grid layout. For example, 1600 px at
                    // density 2.0 gives 800 dp, so the grid is used.
                    if (widthInDp >= 600)
                    {
                        SetContentView(Resource.Layout.TopRatedGrid);
                        gridview = FindViewById<GridView>(Resource.Id.gridview);
                        _mySimpleItemLoader = new MySimpleItemLoader(objMovieList);
                        // Fills the first page before the adapter is attached, so the first draw
                        // already shows up to 24 items.
                        _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                        gridview.Adapter = new GridChangeShowListAdapter(this, _mySimpleItemLoader);
                        gridview.ItemClick += OnListItemClick;
                        gridview.Scroll += new EventHandler<AbsListView.ScrollEventArgs>(KeepScrollingInfinitely);

                        // Columns: 3 in landscape at 900 dp or more, otherwise 2. For example, 960
                        // dp landscape gives 3 columns, and the same device in portrait gives 2.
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
                        listView.Scroll += new EventHandler<AbsListView.ScrollEventArgs>(KeepScrollingInfinitely);
                    }

                    MovieView = "Hindi Topchats movies view";
                    Stopwatch sw = new Stopwatch();
                    sw.Start();
                    // Elapsed time is read right after Start and converted from seconds to
                    // milliseconds. It is sent as the value under the MovieView key.
                    double ts = sw.Elapsed.TotalSeconds * 1000;
                    
                    string counterIdLoadPayment = MovieView;
                    Dictionary<string, string> paramsLoadPayment = new Dictionary<string, string>();
                    paramsLoadPayment.Add(MovieView, ts.ToString());
                    Insights.Track(counterIdLoadPayment, paramsLoadPayment);

                    // Save is called right after Track for this event.
                    Insights.Save();
                    
                }
                else
                {
                    // Other labels bind the whole list through ShowListAdapter with no paging, so
                    // no scroll handler is attached.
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

                        // The context menu is registered only for this project name. Its handlers
                        // index objMovieList by the long-pressed position.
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
                // An empty result reuses the grid layout's container and adds a centered message
                // instead of a list.
                SetContentView(Resource.Layout.TopRatedGrid);
                LinearLayout gridLayout = (LinearLayout)FindViewById(Resource.Id._topRatedGidLinearLayout);
                TextView no_Movies = new TextView(this);
                no_Movies.Text = "No movies available";
                no_Movies.SetTextColor(Color.White);
                no_Movies.Gravity = GravityFlags.Center;
                // Top padding of half the screen height pushes the text to mid-screen; for
                // example, 1920 px high gives 960 px of padding.
                no_Movies.SetPadding(0, metrics.HeightPixels / 2, 0, 0);
                no_Movies.SetTextSize(Android.Util.ComplexUnitType.Sp, 25);
                gridLayout.AddView(no_Movies);
            }

            // Runs after every branch, so the dialog is closed whether or not anything was found.
            if (_progressDialog.IsShowing)
            {
                _progressDialog.Cancel();
            }

        }

        /// <summary>
        /// Truncates toward zero. For example, 1080 px at density 3.0 gives 360 dp, and 1000 px at
        /// 3.0 gives 333 dp.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }

        /// <summary>
        /// Asks the loader for another page when the user nears the end. It runs only on the paged
        /// path, where the loader and the matching view are set.
        /// </summary>
        private void KeepScrollingInfinitely(object sender, AbsListView.ScrollEventArgs args)
        {
            try
            {

                RunOnUiThread(() =>
                {
                    lock (_scrollLockObject)
                    {
                        bool test;
                        // Once the adapter shows as many rows as objMovieList holds, the target
                        // moves 6 past the end. Visible rows never reach past the end, so no more
                        // loads are requested.
                        if (args.TotalItemCount == objMovieList.Count)
                        {
                            test = (args.FirstVisibleItem + args.VisibleItemCount) >= (args.TotalItemCount + LoadNextItemsThreshold);
                        }
                        else
                        {
                            test = (args.FirstVisibleItem + args.VisibleItemCount) >= (args.TotalItemCount - LoadNextItemsThreshold);
                        }

                        if (test)
                        {
                            // Skips the request when the loader reports nothing left or a load
                            // still marked busy. IsBusy is set before loading so a second scroll
                            // event is turned away.
                            if (_mySimpleItemLoader.CanLoadMoreItems && _mySimpleItemLoader.IsBusy == false)
                            {
                                // This width test matches the one that chose the grid or the list,
                                // so the view refreshed here is the one on screen.
                                if (widthInDp >= 600)
                                {
                                    _mySimpleItemLoader.IsBusy = true;
                                    Log.Info(TAG, "Requested to load more items");
                                    _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                                    // The grid's adapter was never stored in the field, so it is
                                    // fetched from the view before notifying it.
                                    _gridviewAdapter = (GridChangeShowListAdapter)gridview.Adapter;
                                    _gridviewAdapter.NotifyDataSetChanged();
                                    gridview.InvalidateViews();
                                }
                                else
                                {
                                    _mySimpleItemLoader.IsBusy = true;
                                    Log.Info(TAG, "Requested to load more items");
                                    _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                                    _gridviewAdapter.NotifyDataSetChanged();
                                    listView.InvalidateViews();
                                }
                            }
                        }
                    }
                });
            }
            catch (Exception exe)
            {
                String str = exe.Message;
                    }

        }
        /// <summary>
        /// Opens a detail screen for the tapped entry. The target activity and extras depend on the
        /// app label, and errors are reported to Flurry with the title.
        /// </summary>
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            String Mtitle = string.Empty;
      try
      {
        ShowList objMovies = new ShowList();
        // Indexes objMovieList by the view's position, so the adapter must present items in the
        // same order as this list.
        objMovies = objMovieList[e.Position];
        Mtitle = objMovies.Title;
        // Published through AppSettings before navigation, so the next activity can read the title
        // from there as well as from the extras.
        AppSettings.MovieTitle = Mtitle;
        // Language picks the event prefix; any value other than the two checked falls into the
        // third prefix.
        if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Bollywood Cinema")
        {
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
            
                    
            Stopwatch sw = new Stopwatch();
            sw.Start();

            string counterIdLoadPayment = MovieView;
            Dictionary<string,string> paramsLoadPayment= new Dictionary<string, string>();
            // Here the elapsed value is sent in seconds, unlike the milliseconds used in the
            // completion handler.
            paramsLoadPayment.Add(MovieView, sw.Elapsed.TotalSeconds.ToString());
            Insights.Track(counterIdLoadPayment, paramsLoadPayment);

            Insights.Save();
          
            Intent intent = new Intent(this, typeof(MovieDetail));
            intent.PutExtra("Title", objMovies.Title.ToString());
            intent.PutExtra("ShowId", objMovies.ShowID.ToString());
            this.StartActivity(intent);
        }
                else if(PackageManager.GetApplicationLabel(ApplicationInfo)== "Kidz TV" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Animation Planet" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Bollywood Music")
                {
                    Intent intent = new Intent(this, typeof(ShowDetail));
                    intent.PutExtra("Title", objMovies.Title.ToString());
                    intent.PutExtra("ShowId", objMovies.ShowID.ToString());
                    StartActivity(intent);
                }
                else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Online Courses")
                {
                    Intent intent = new Intent(this, typeof(SubjectDetail));
                    intent.PutExtra("Title", objMovies.Title.ToString());
                    intent.PutExtra("ShowId", objMovies.ShowID.ToString());
                    StartActivity(intent);
                }
                else if(PackageManager.GetApplicationLabel(ApplicationInfo)== "World Dance" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Fitness Tube")
                {
                    Intent intent = new Intent(this, typeof(ShowVideo));
                    intent.PutExtra("Title", objMovies.Title.ToString());
                    // This branch passes the id under "KEY_SHOWID" rather than "ShowId", so the
                    // receiving activity must read that key.
                    intent.PutExtra("KEY_SHOWID", objMovies.ShowID.ToString());
                    StartActivity(intent);
                }
      else if(PackageManager.GetApplicationLabel(ApplicationInfo)== "Vedic Prayers" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Story Time")
                {
                    Intent intent = new Intent(this, typeof(VedicDetails));
                    intent.PutExtra("Title", objMovies.Title.ToString());
                    intent.PutExtra("ShowId", objMovies.ShowID.ToString());
                    // Only this branch passes a subtitle, and it calls ToString on SubTitle like
                    // the other extras.
                    intent.PutExtra("SubTitle", objMovies.SubTitle.ToString());
                    StartActivity(intent);
                }
      else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Video Mix")
                {
                    Intent intent = new Intent(this, typeof(VideoMixDetails));
                    intent.PutExtra("Title", objMovies.Title.ToString());
                    intent.PutExtra("ShowId", objMovies.ShowID.ToString());
                    StartActivity(intent);
                }
                  else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Yoga_Health")
                {
                    Intent intent = new Intent(this,typeof(YogaDetails));
                    intent.PutExtra("Title", objMovies.Title.ToString());
                    intent.PutExtra("ShowId", objMovies.ShowID.ToString());
                    StartActivity(intent);
                }
                else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Video Games")
                {
                    Intent intent = new Intent(this, typeof(GameDetails));
                    intent.PutExtra("Title", objMovies.Title.ToString());
                    intent.PutExtra("ShowId", objMovies.ShowID.ToString());
                    StartActivity(intent);
                }
                else
                {
                    // Any label not matched above opens ShowDetail with the same extras as the
                    // shared branch.
                    Intent intent = new Intent(this, typeof(ShowDetail));
                    intent.PutExtra("Title", objMovies.Title.ToString());
                    intent.PutExtra("ShowId", objMovies.ShowID.ToString());
                    StartActivity(intent);
                }
        // Starts a Flurry timed event named after the title once navigation has been requested.
        _flurryAgent.LogTimedEvent(objMovies.Title, true);
      }
      catch (Exception exe) {

        _flurryAgent.onError(Mtitle, exe.Message, "OnListItemClick in TopratedShows activity :Device Name:" + Android.OS.Build.Model);
            }
  }

        /// <summary>
        /// The menu item id is set to the adapter position, so the selection handler can find the
        /// entry again by that id.
        /// </summary>
        public override void OnCreateContextMenu(Android.Views.IContextMenu menu, Android.Views.View v, Android.Views.IContextMenuContextMenuInfo menuInfo)
        {
            try
            {
                AdapterView.AdapterContextMenuInfo info = (AdapterView.AdapterContextMenuInfo)menuInfo;

                // Add takes group 0, the position as item id, order 1 and the title; it is the
                // only entry in the menu.
                menu.Add(0, info.Position, 1, "Delete Mix");
            }
            catch (Exception exe)
            {
                _flurryAgent.onError(exe.Message, exe.StackTrace, Constants.selecteditem.Title + "OnCreateContextMenu Method in TopRatedShows activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// Deletes the chosen entry and rebuilds the view. It always returns true to mark the
        /// selection as handled, even when the deletion throws.
        /// </summary>
        public override bool OnContextItemSelected(IMenuItem item)
        {
            try
            {
                RunOnUiThread(() =>
                {
                    // The item id is the position given in OnCreateContextMenu. For example,
                    // long-pressing row 3 removes objMovieList[3].
                    int showId = objMovieList[item.ItemId].ShowID;
                    AppSettings.ShowID = showId.ToString();

                    // AppSettings.ShowID is assigned just before this parameterless removal call,
                    // and the id is read before the entry leaves the list.
                    DownloadManager.RemovieShowsForvideomix();

                    objMovieList.RemoveAt(item.ItemId);

                    // A fresh ShowListAdapter is attached to the list that has already shrunk,
                    // rather than notifying the old one.
                    if (objMovieList.Count != 0)
                    {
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
                        // Once the last entry is deleted, the content is swapped for the grid
                        // layout with a hint message, laid out like the empty-fetch case.
                        SetContentView(Resource.Layout.TopRatedGrid);
                        LinearLayout ll = (LinearLayout)FindViewById(Resource.Id._topRatedGidLinearLayout);
                        TextView no_Movies = new TextView(this);
                        no_Movies.Text = "Create new video mix by click '+' icon on the menu Tab right of here.";
                        no_Movies.SetTextColor(Color.White);
                        no_Movies.Gravity = GravityFlags.Center;
                        no_Movies.SetPadding(0, Resources.DisplayMetrics.HeightPixels / 2, 0, 0);
                        no_Movies.SetTextSize(Android.Util.ComplexUnitType.Sp, 25);
                        ll.AddView(no_Movies);
                    }                    
                    
                });
            }
            catch (Exception exe)
            {
                _flurryAgent.onError(exe.Message, exe.StackTrace, Constants.selecteditem.Title + "OnContextItemSelected Method in TopRatedShows activity:Device Name:" + Android.OS.Build.Model);
            }
            return true;
        }

        /// <summary>
        /// Opens the Flurry session for this activity, paired with OnStopActivity in OnStop, and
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
        /// Closes the progress dialog if the activity is torn down while it is still visible.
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
        /// Cancel listener for the progress dialog. It keeps the context and activity it is given.
        /// </summary>
        public class ProgressDialogCancel : Java.Lang.Object, IDialogInterfaceOnCancelListener
        {
            Context _context;
            readonly Android.App.Activity _activity;

            public ProgressDialogCancel(Context context, Android.App.Activity activity)
            {
                _context = context;
                _activity = activity;
            }

            /// <summary>
            /// Cancelling, for example with the Back key, only dismisses the dialog; the worker
            /// keeps running and its completion still builds the screen.
            /// </summary>
            public void OnCancel(IDialogInterface dialog)
            {
                dialog.Dismiss();
            }
        }
    }
}
