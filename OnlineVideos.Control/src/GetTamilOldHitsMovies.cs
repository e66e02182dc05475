/*
 * An activity that fetches a movie list for one fixed category on a background worker, then shows
 * it as a grid or list depending on screen width in dp. For some application labels, rows are fed
 * through a paging loader that adds 24 items at a time as the user nears the end while scrolling.
 * Other labels bind the whole list at once. Taps open a detail activity chosen by application
 * label. One project name also gets a context menu that deletes an entry. objMovieList is shared
 * by the worker, the adapters, the click handler and the delete handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using OnlineVideos.Entities;
using Android.Graphics;
using Android.Content.Res;
using Android.Util;
using OnlineVideos.Data;
using Android.Gms.Ads;
using Xamarin;

namespace OnlineVideos.Control
{
    [Activity(Label = "GetTamilOldHits")]
    public class GetTamilOldHitsMovies : Android.App.Activity
    {
        private flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();
        /// <summary>
        /// Replaced wholesale when the worker finishes. Click and delete handlers index it by
        /// adapter position, so it must stay in the same order as the bound adapter.
        /// </summary>
        List<ShowList> objMovieList = new List<ShowList>();
        string MovieView;
        ListView listView;
        GridView gridview;
        MySimpleItemLoader _mySimpleItemLoader;
        GridChangeShowListAdapter _gridviewAdapter;
        ProgressDialog _progressDialog;
        /// <summary>
        /// Serializes the paging check and load inside KeepScrollingInfinitely.
        /// </summary>
        readonly object _scrollLockObject = new object();
        /// <summary>
        /// Size of each page handed to the paging loader, both for the first page and for every
        /// scroll-triggered load.
        /// </summary>
        const int ItemsPerPage = 24;
        /// <summary>
        /// How many rows before the end of the loaded items scrolling must reach to trigger the
        /// next page; see the worked example in KeepScrollingInfinitely.
        /// </summary>
        const int LoadNextItemsThreshold = 6;
        const string TAG = "InfiniteScroll";
        DisplayMetrics metrics;
        int widthInDp;
        int heightInDp;
        int CatId = 19;
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
                RequestWindowFeature(WindowFeatures.NoTitle);
                Window.ClearFlags(WindowManagerFlags.Fullscreen);
                Common.Library.AppSettings.ProjectName = this.PackageManager.GetApplicationLabel(this.ApplicationInfo);
                // The list is fetched on a worker thread. RunWorkerCompleted is raised through the
                // synchronization context captured here on the UI thread, so it cannot run before
                // OnCreate returns and the progress dialog below exists by then.
                BackgroundWorker Worker = new BackgroundWorker();
                Worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                Worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                Worker.RunWorkerAsync();
                // Both branches configure the dialog the same way. Cancelling is allowed by the
                // back key but not by a touch outside the dialog.
                if(_progressDialog == null)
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
               // Any exception during setup is reported to the analytics agent and swallowed,
               // leaving the activity without content.
               _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in TopratedShows activity:Device Name:" + Android.OS.Build.Model);
            }
        }
        
        /// <summary>
        /// Runs off the UI thread and touches no views. It only swaps in the de-duplicated result
        /// list.
        /// </summary>
        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            objMovieList = OnlineShow.GetOldHitMovies(CatId).Distinct().ToList();
        }

        /// <summary>
        /// Runs on the UI thread after the fetch and picks the layout. For example, 1440 px at
        /// density 3.0 gives 480 dp and selects the list; 1600 px at density 2.0 gives 800 dp and
        /// selects the grid.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            metrics = Resources.DisplayMetrics;
            widthInDp = ConvertPixelsToDp(metrics.WidthPixels);
            heightInDp = ConvertPixelsToDp(metrics.HeightPixels); 
            // An empty result skips every layout branch and shows a centered message instead.
            if (objMovieList.Count != 0)
            {
                // Only these two labels use the paging loader and the infinite-scroll handler. All
                // other labels bind the full list with ShowListAdapter and register no scroll
                // handler.
                if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Bollywood Cinema" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Bollywood Music")
                {
                    if (widthInDp >= 600)
                    {
                        SetContentView(Resource.Layout.TopRatedGrid);
                        gridview = FindViewById<GridView>(Resource.Id.gridview);
                        _mySimpleItemLoader = new MySimpleItemLoader(objMovieList);
                        _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                        gridview.Adapter = new GridChangeShowListAdapter(this, _mySimpleItemLoader);
                        gridview.ItemClick += OnListItemClick;
                        gridview.Scroll += KeepScrollingInfinitely;

                        // Landscape with at least 900 dp gets three columns. Every other
                        // wide-screen case gets two.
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
                        _gridviewAdapter = new GridChangeShowListAdapter(this,  _mySimpleItemLoader);
                        listView.Adapter = _gridviewAdapter;
                        listView.ItemClick += OnListItemClick;
                        listView.Scroll += KeepScrollingInfinitely;
                    }


                    // Records a page-view event with Insights and flushes it right away with Save.
                    MovieView = "Hindi OldHits page view";
                    Stopwatch stopWatch = new Stopwatch();
                    stopWatch.Start();
                    double stopWatchElapsed = stopWatch.Elapsed.TotalSeconds * 1000;
                    string eventName = MovieView;
                    IDictionary<string, string> parameters = new Dictionary<string, string>() { { MovieView, stopWatchElapsed.ToString() } };
                    Insights.Track(eventName, parameters);
                    Insights.Save();
                }
                else
                {
                    // This non-paged branch binds all items immediately, so the scroll handler is
                    // not attached here.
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

                        // Only one project name supports deleting entries, so only it gets the
                        // context menu that OnCreateContextMenu fills.
                        if (Common.Library.AppSettings.ProjectName == "Video Mix")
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

                        if (Common.Library.AppSettings.ProjectName == "Video Mix")
                        {
                            RegisterForContextMenu(listView);
                        }
                    }
                }

                
                
            }
            else
            {
                // Message color and font file name come from string resources. The font is loaded
                // from the app's assets.
                var context = this;
                var messageTextColor = context.GetString(Resource.String.MessageTextColor);
                string TextFontType = context.GetString(Resource.String.TextFontType);
                var MessageFontType = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, TextFontType);

                SetContentView(Resource.Layout.TopRatedGrid);
                LinearLayout layout = (LinearLayout)FindViewById(Resource.Id._topRatedGidLinearLayout);
                TextView txtMessage = new TextView(this);
                txtMessage.Text = "No Movies available";
                txtMessage.SetTextColor(Color.ParseColor(messageTextColor));
                txtMessage.SetTypeface(MessageFontType, TypefaceStyle.Normal);
                txtMessage.Gravity = GravityFlags.Center;
                // Fixed 300 px top padding pushes the message down from the top of the layout.
                txtMessage.SetPadding(0, 300, 0, 50);
                txtMessage.SetTextSize(ComplexUnitType.Sp, 25);
                layout.AddView(txtMessage);
            }
            // Dismisses the loading dialog opened in OnCreate, whichever layout was chosen.
            if (_progressDialog.IsShowing)
                _progressDialog.Cancel();
        }
        /// <summary>
        /// Divides raw pixels by display density and truncates toward zero, e.g. 1080 px at density
        /// 2.625 gives 411 dp.
        /// </summary>
        int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }

        /// <summary>
        /// Gets called everytime the user scrolls.
        /// </summary>
        void KeepScrollingInfinitely(object sender, AbsListView.ScrollEventArgs args)
        {
            try
            {
                // Scroll events already arrive on the UI thread, so this runs the block right
                // away. The lock guards against overlapping page loads.
                RunOnUiThread(() =>
                {
                    lock (_scrollLockObject)
                    {
                        // Colloqueal: If I AM THE LAST ITEM

                        var gotLastItem = false;
                        // Once the adapter holds every item, the target becomes total plus 6.
                        // First plus visible can never exceed total, so no further load is
                        // requested.
                        if (args.TotalItemCount == objMovieList.Count)
                        {
                            gotLastItem = (args.FirstVisibleItem + args.VisibleItemCount) >= (args.TotalItemCount + LoadNextItemsThreshold);
                        }
                        else
                        {
                            // With 24 loaded of 50, a load starts when first visible plus visible
                            // count reaches 18, e.g. rows 12 to 17 on screen.
                            gotLastItem = (args.FirstVisibleItem + args.VisibleItemCount) >= (args.TotalItemCount - LoadNextItemsThreshold);
                        }
                        // IsBusy is set to true before loading, so repeated scroll events during a
                        // load do nothing. This method does not reset it.
                        if (gotLastItem && _mySimpleItemLoader.CanLoadMoreItems && !_mySimpleItemLoader.IsBusy)
                        {
                            // We've seen the last item in the visible ListView. 
                            // Let's get more items, but let's not do it more than once at a time
                            if (widthInDp >= 600)
                            {
                                _mySimpleItemLoader.IsBusy = true;
                                Log.Info(TAG, "Requested to load more items");
                                _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                                // The adapter attached to the grid is notified, then the grid
                                // redraws through InvalidateViews.
                                _gridviewAdapter = (GridChangeShowListAdapter)gridview.Adapter;
                                _gridviewAdapter.NotifyDataSetChanged();
                                gridview.InvalidateViews();
                            }
                            else
                            {
                                _mySimpleItemLoader.IsBusy = true;
                                Log.Info(TAG, "Requested to load more items");
                                _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                                // In the list branch _gridviewAdapter is the same adapter assigned
                                // at setup, so notifying it refreshes the list's rows.
                                _gridviewAdapter.NotifyDataSetChanged();
                                listView.InvalidateViews();
                            }
                           
                        }
                    }
                });
            }
            catch(Exception ex)
            {
                // Exceptions from the paging step are discarded, and scrolling carries on.
                string msg = ex.Message;
            }

        }

        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            string Title = string.Empty;
            try
            {
                ShowList objShow = new ShowList();
                // Position indexes objMovieList directly. This relies on the adapter showing items
                // in list order.
                objShow = objMovieList[e.Position];
                Title = objShow.Title;
                Common.Library.AppSettings.MovieTitle = Title;

                // The target activity depends on the application label. Any label not listed falls
                // through to ShowDetail.
                if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Bollywood Cinema")
                {
                    if (objMovieList[e.Position].Language == "Hindi")
                    {
                        // MovieView is only rewritten for Hindi titles. For other languages the
                        // event name keeps its previous value.
                        MovieView = "Hindi movie " + objMovieList[e.Position].Title + " View";
                    }

                    Stopwatch stopWatch = new Stopwatch();
                    stopWatch.Start();
                    string eventName = MovieView;
                    IDictionary<string, string> parameters = new Dictionary<string, string>() { { MovieView, stopWatch.Elapsed.TotalSeconds.ToString() } };
                    Insights.Track(eventName, parameters);
                    Insights.Save();

                    var intent = new Intent(this, typeof(MovieDetail));
                    intent.PutExtra("Title", objShow.Title.ToString());
                    intent.PutExtra("ShowId", objShow.ShowID.ToString());
                    StartActivity(intent);
                }
                else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Kidz TV" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Animation Planet" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Bollywood Music")
                {
                    var intent = new Intent(this, typeof(ShowDetail));
                    intent.PutExtra("Title", objShow.Title.ToString());
                    intent.PutExtra("ShowId", objShow.ShowID.ToString());
                    StartActivity(intent);
                }
                else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Online Courses")
                {
                    var intent = new Intent(this, typeof(SubjectDetail));
                    intent.PutExtra("Title", objShow.Title.ToString());
                    intent.PutExtra("ShowId", objShow.ShowID.ToString());
                    StartActivity(intent);
                }
                else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "World Dance" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Fitness Tube")
                {
                    // This branch passes the id under the key KEY_SHOWID instead of ShowId, so the
                    // receiving activity must read that key.
                    var intent = new Intent(this, typeof(ShowVideo));
                    intent.PutExtra("Title", objShow.Title.ToString());
                    intent.PutExtra("KEY_SHOWID", objShow.ShowID.ToString());
                    StartActivity(intent);
                }
                else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Vedic Prayers" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Story Time")
                {
                    // This branch also passes SubTitle, which requires objShow.SubTitle to be
                    // non-null.
                    var intent = new Intent(this, typeof(VedicDetails));
                    intent.PutExtra("Title", objShow.Title.ToString());
                    intent.PutExtra("ShowId", objShow.ShowID.ToString());
                    intent.PutExtra("SubTitle", objShow.SubTitle.ToString());
                    StartActivity(intent);
                }
                else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Video Mix")
                {
                    var intent = new Intent(this, typeof(VideoMixDetails));
                    intent.PutExtra("Title", objShow.Title.ToString());
                    intent.PutExtra("ShowId", objShow.ShowID.ToString());
                    StartActivity(intent);
                }
                else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Yoga_Health")
                {
                    var Intent = new Intent(this, typeof(YogaDetails));
                    Intent.PutExtra("Title", objShow.Title.ToString());
                    Intent.PutExtra("ShowId", objShow.ShowID.ToString());
                    this.StartActivity(Intent);
                }
                else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Video Games")
                {
                    var Intent = new Intent(this, typeof(GameDetails));
                    Intent.PutExtra("Title", objShow.Title.ToString());
                    Intent.PutExtra("ShowId", objShow.ShowID.ToString());
                    this.StartActivity(Intent);
                }
                else
                {
                    var intent = new Intent(this, typeof(ShowDetail));
                    intent.PutExtra("Title", objShow.Title.ToString());
                    intent.PutExtra("ShowId", objShow.ShowID.ToString());
                    StartActivity(intent);
                }
                // Starts a timed analytics event named after the title, after the navigation call.
                _flurryAgent.LogTimedEvent(objShow.Title, true);
            }
            catch (Exception ex)
            {
               // The title captured before the failure is sent with the error. It is empty if the
               // list lookup itself threw.
               _flurryAgent.onError(Title, ex.Message, "OnListItemClick in TopratedShows activity :Device Name:" + Android.OS.Build.Model);
            }
        }

        public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
        {
            try
            {
                // The row position is stored as the menu item id. OnContextItemSelected reads it
                // back as the index into objMovieList.
                AdapterView.AdapterContextMenuInfo info = (AdapterView.AdapterContextMenuInfo)menuInfo;
                menu.Add(0, info.Position, 1, "Delete Mix");
            }
            catch(Exception ex)
            {
               _flurryAgent.onError(ex.Message, ex.StackTrace, Common.Library.Constants.selecteditem.Title + "OnCreateContextMenu Method in TopRatedShows activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        public override bool OnContextItemSelected(IMenuItem item)
        {
            try
            {
                RunOnUiThread(() =>
                {
                    // The chosen show's id is put into shared settings before the removal call,
                    // which takes no argument.
                    int id = objMovieList[item.ItemId].ShowID;
                    Common.Library.AppSettings.ShowID = id.ToString();
                    DownloadManager.RemovieShowsForvideomix();
                    // The in-memory list is trimmed to match, then rebound below with a new
                    // ShowListAdapter instead of notifying the old one.
                    objMovieList.RemoveAt(item.ItemId);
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
                        // When the last entry is deleted, the view is replaced with a hint, padded
                        // down by half the screen height in pixels.
                        SetContentView(Resource.Layout.TopRatedGrid);
                        LinearLayout layout = (LinearLayout)FindViewById(Resource.Id._topRatedGidLinearLayout);
                        TextView txtMessage = new TextView(this);
                        txtMessage.Text = "Create new video mix by click '+' icon on the menu Tab right of here.";
                        txtMessage.SetTextColor(Color.White);
                        txtMessage.Gravity = GravityFlags.Center;
                        txtMessage.SetPadding(0, Resources.DisplayMetrics.HeightPixels / 2, 0, 0);
                        txtMessage.SetTextSize(ComplexUnitType.Sp, 25);
                        layout.AddView(txtMessage);
                    }
                });
            }
            catch (Exception ex)
            {
               _flurryAgent.onError(ex.Message, ex.StackTrace, Common.Library.Constants.selecteditem.Title + "OnContextItemSelected Method in TopRatedShows activity:Device Name:" + Android.OS.Build.Model);
            }
            // Always reports the item as handled, even if the removal threw.
            return true;
        }

        /// <summary>
        /// Starts the analytics session for this activity and records a page view plus a timed
        /// event on each start.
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
        /// Closes the loading dialog if it is still up, so it does not outlive the activity.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (_progressDialog.IsShowing)
                _progressDialog.Cancel();
        }

        /// <summary>
        /// Cancel listener for the loading dialog. It only closes the dialog and does not stop the
        /// background fetch.
        /// </summary>
        public class ProgressDialogCancel : Java.Lang.Object, Android.Content.IDialogInterfaceOnCancelListener
        {
            private Context _context;
            private readonly Android.App.Activity _activity;

            public ProgressDialogCancel(Context context, Android.App.Activity activity)
            {
                _context = context;
                _activity = activity;
            }

            /// <summary>
            /// When the dialog is dismissed, the activity stays open, and the worker's completion
            /// handler still builds the layout later.
            /// </summary>
            public void OnCancel(IDialogInterface dialog)
            {
                dialog.Dismiss();
            }
        }

    }
}
