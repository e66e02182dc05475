/*
 * Lists the videos of one category and pages them into a grid or list as the user scrolls. A
 * BackgroundWorker loads all of the category's videos into objChapterList behind a progress
 * dialog. The completion handler then wraps that list in a loader, loads the first 30 items, and
 * attaches an adapter to a grid (600 dp or wider) or a list. Later scroll events load further
 * pages. Tapping an item stores it in Constants.selecteditem, records history and analytics, and
 * opens the player. The long-press menu adds a song to favourites or removes it, based on whether
 * it appears in a favourites XML file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Common.Library;
using flurry;
using OnlineVideos.Data;
using OnlineVideos.Entities;
using Xamarin;

namespace OnlineVideos.Control
{
    [Activity]
    public class TamilTopSongs : Android.App.Activity
    {
       
		/// <summary>
		/// The category id passed to OnlineShow.GetallVideos when the background load runs.
		/// </summary>
		int CatId =19;
        /// <summary>
        /// The analytics event name. It is set to the page name once the list is built, and a click
        /// on a Tamil item replaces it.
        /// </summary>
        private string MovieView;
        /// <summary>
        /// Holds every loaded video, not just the pages shown so far. Clicks and menu selections
        /// index it by position, and the scroll handler compares its count with the adapter's
        /// total.
        /// </summary>
        private ObservableCollection<ShowLinks> objChapterList = new ObservableCollection<ShowLinks>();
        ListView listView;
        private GridView gridview;
        /// <summary>
        /// Set in the completion handler and read later to tell whether the grid or the list is on
        /// screen. It is 0 until the load completes.
        /// </summary>
        private int widthInDp;
        private MySimpleVideoLoader _mySimpleItemLoader;
        /// <summary>
        /// Serializes the scroll handler's check-then-load sequence so that two scroll callbacks
        /// cannot both start a page load.
        /// </summary>
        private readonly object _scrollLockObject = new object();
        /// <summary>
        /// Assigned during setup only in the list branch. The grid path in the scroll handler
        /// fetches the adapter from the grid instead.
        /// </summary>
        private VideoShowAdapter _gridviewAdapter;
        /// <summary>
        /// Number of items added per page, both for the first load and for each scroll-triggered
        /// load.
        /// </summary>
        private const int ItemsPerPage = 30;
        /// <summary>
        /// How many rows from the end of the loaded items the user may scroll before the next page
        /// is requested.
        /// </summary>
        private const int LoadNextItemsThreshold =6;
        private const string TAG = "InfiniteScroll";
        private FlurryAgent _flurryAgent = new FlurryAgent();
        private ProgressDialog _progressDialog;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            try
            {
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
                // A placeholder layout shown under the progress dialog. The completion handler
                // replaces it with the grid or list layout.
                SetContentView(Resource.Layout.TopratedShowList);
                BackgroundWorker m_oWorker = new BackgroundWorker();
                m_oWorker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                m_oWorker.RunWorkerCompleted +=new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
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
                _flurryAgent.onError(ex.Message, ex.StackTrace, "TamilTopSongs activity: Device Name:" + Build.Model);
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
                // Copies the fetched videos into a new collection. If the fetch throws, the error
                // is logged and the initial empty collection is kept.
                objChapterList = new ObservableCollection<ShowLinks>(OnlineShow.GetallVideos(CatId));
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "Worker_DoWork TamilTopSongs activity: Device Name:" + Build.Model);
            }
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                var dm = (Resources.DisplayMetrics);


                 widthInDp = ConvertPixelsToDp(dm.WidthPixels);
                int heightInDp = ConvertPixelsToDp(dm.HeightPixels);

                // At 600 dp or wider a grid is used. Narrower screens get the list in the branch
                // below.
                if (widthInDp >= 600)
                {
                    SetContentView(Resource.Layout.TabGrid);
                    gridview = FindViewById<GridView>(Resource.Id.gridview);

                    _mySimpleItemLoader = new MySimpleVideoLoader(objChapterList);
                   
                    // The first page is loaded before the adapter is attached, so the grid starts
                    // with up to 30 items.
                    _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                    gridview.Adapter = new VideoShowAdapter(this, _mySimpleItemLoader);

                    gridview.ItemClick += OnListItemClick;
                    // Scrolling drives the paging, and the context menu gives the favourite
                    // actions in OnCreateContextMenu.
                    gridview.Scroll += KeepScrollingInfinitely;
                    RegisterForContextMenu(gridview);

                    // Only landscape screens at 900 dp or wider get 3 columns. For example, 1000
                    // dp landscape gives 3, and 800 dp landscape or any portrait screen gives 2.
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


                    // Same paging setup as the grid, but the adapter is kept in _gridviewAdapter
                    // so the scroll handler can notify it directly.
                    _mySimpleItemLoader = new MySimpleVideoLoader(objChapterList);
                    _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                    _gridviewAdapter = new VideoShowAdapter(this, _mySimpleItemLoader);
                    listView.Adapter = _gridviewAdapter;
                    listView.Scroll += KeepScrollingInfinitely;
                    RegisterForContextMenu(listView);
                    listView.ItemClick += OnListItemClick;
                    

                }
                // The default event name for later tracking. Item clicks replace it only for Tamil
                // items.
                MovieView = "Tamil Newrelease songs page view";
                var stopWatch = new Stopwatch();
                stopWatch.Start();
                // Records an Insights event whose key and name are MovieView, with the stopwatch's
                // elapsed seconds as the value, and then saves it.
                Insights.Track(MovieView, new Dictionary<string, string> { { MovieView, (stopWatch.Elapsed.TotalSeconds).ToString() } });
                Insights.Save();
                // This line is reached only if setup succeeds. If setup throws, the catch below
                // only logs and the dialog stays open.
                _progressDialog.Cancel();
             
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted TamilTopSongs activity: Device Name:" + Build.Model);
            }
        }
       
        /// <summary>
        /// Divides by the display density and drops the fraction. For example, 1440 px at a density
        /// of 2.0 gives 720 dp and selects the grid.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }
        //Infinite Scrolling methods
        private void KeepScrollingInfinitely(object sender, AbsListView.ScrollEventArgs args)
        {
            try
            {
                // The check and the load run on the UI thread under the scroll lock, so the
                // adapter is changed and notified only from that thread, one request at a time.
                RunOnUiThread(() =>
                {
                    lock (_scrollLockObject)
                    {
                        bool shouldLoadMoreItems;

                        // When the adapter's total equals the full list count, the test needs the
                        // last visible row to pass the total plus 6, which scrolling alone cannot
                        // reach, so nothing more is requested. Otherwise, with total 30, first
                        // visible 20 and 5 visible, 25 ≥ 24 requests the next page.
                        if (args.TotalItemCount == objChapterList.Count)
                            shouldLoadMoreItems = ((args.FirstVisibleItem + args.VisibleItemCount) >= (args.TotalItemCount + LoadNextItemsThreshold));
                        else
                            shouldLoadMoreItems = ((args.FirstVisibleItem + args.VisibleItemCount) >= (args.TotalItemCount - LoadNextItemsThreshold));

                        // A load also needs the loader to report more items and not be busy.
                        if (shouldLoadMoreItems && _mySimpleItemLoader.CanLoadMoreItems && !_mySimpleItemLoader.IsBusy)
                        {
                            if (widthInDp >= 600)
                            {
                                // IsBusy is set before loading so that scroll events arriving in
                                // the meantime skip the request.
                                _mySimpleItemLoader.IsBusy = true;
                                Log.Info(TAG, "Requested to load more items");
                                _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                                // The grid path notifies the adapter attached to the grid, then
                                // refreshes through InvalidateViews.
                                _gridviewAdapter = (VideoShowAdapter)gridview.Adapter;
                                _gridviewAdapter.NotifyDataSetChanged();
                                gridview.InvalidateViews();

                            }
                            else
                            {
                                // The list path uses the adapter stored during setup and then
                                // redraws the list.
                                _mySimpleItemLoader.IsBusy = true;
                                Log.Info(TAG, "Requested to load more items");
                                _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                                _gridviewAdapter.NotifyDataSetChanged();
                                listView.InvalidateViews();
                            }
                        }
                    }
                }); 
            }
            catch (Exception ex)
            {
                
            }
        }

        /// <summary>
        /// Opens the tapped video in the player after recording it in history and analytics.
        /// </summary>
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                ShowLinks VideoData = new ShowLinks();
                // The tapped item is stored in shared state in Constants. It is also used below
                // for history, for the logged event and for the error message.
                Constants.selecteditem = objChapterList[e.Position];
                // Only Tamil items rename the event. For any other item, the last name set (the
                // page name or an earlier Tamil title) is tracked.
                if (objChapterList[e.Position].Language == "Tamil")
                {
                    MovieView = "Tamil Newrelease song " + objChapterList[e.Position].Title + " View";
                }

                var stopWatch = new Stopwatch();
                stopWatch.Start();
                double b = stopWatch.Elapsed.TotalSeconds * 1000;
                Insights.Track(MovieView, new Dictionary<string, string> { { MovieView, b.ToString() } });
                Insights.Save();
                var historyManager = new History();
                // Saves the show id, title and link URL of the selected item as a video history
                // entry before the player starts.
                historyManager.SaveVideoHistory(Constants.selecteditem.ShowID.ToString(), Constants.selecteditem.Title, Constants.selecteditem.LinkUrl);
                var intent = new Intent(this, typeof(YoutubePlayer));
                this.StartActivity(intent);

                // The logged event name combines the show title looked up by show id with the song
                // title and a fixed suffix.
                _flurryAgent.LogTimedEvent(OnlineShow.GetMovieTitle(Constants.selecteditem.ShowID.ToString()) + "_" + Constants.selecteditem.Title + " -TamilTopVideo Song", true);

            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, Constants.selecteditem.Title + "OnListItemClick event in TamilTopSongs activity:Device Name:" + Build.Model);
            }
        }

        /// <summary>
        /// Returns true only if Favourites.xml in the personal folder has a Show element whose id
        /// equals ShowId and that element has a Songs child whose no equals LinkOrder. A missing
        /// file gives false.
        /// </summary>
        public bool check(string ShowId, string LinkOrder)
        {
            string folder = System.IO.Path.Combine(System.Environment.GetFolderPath(
       System.Environment.SpecialFolder.Personal), "Favourites.xml");

            bool Exists = false;
            XDocument xDocument = new XDocument();
            if (File.Exists(folder))
            {
                xDocument = XDocument.Load(folder);

                // Both sides are compared as strings, so ShowId "7" does not match an id stored as
                // "07". An element without the queried attribute makes Value throw a
                // NullReferenceException.
                if (xDocument.Root.Elements("Show").Where(i => i.Attribute("id").Value == ShowId).Elements("Songs").Where(i => i.Attribute("no").Value == LinkOrder).FirstOrDefault() != null)
                {
                    Exists = true;
                }
                else
                {
                    Exists = false;

                }


            }

            return Exists;
        }
        // Create context menu
        public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
        {
            try
            {
                // Each menu item's id is the long-pressed position, and OnContextItemSelected uses
                // that id to index objChapterList.
                AdapterView.AdapterContextMenuInfo info = (AdapterView.AdapterContextMenuInfo)menuInfo;
                ShowLinks lstfav;
                if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Video Mix")
                {
                    // For "Video Mix" only the edit entry is added, in group 2, and
                    // OnContextItemSelected acts only on group 0.
                    menu.Add(2, info.Position, 2, "Edit Video Title");

                }
                else
                {
                    // widthInDp tells which view type was long-pressed, because the grid is used
                    // at 600 dp and wider and the list below that.
                    if (widthInDp >= 600)
                    {
                        var selected = ((GridView)v).GetItemAtPosition(info.Position);
                        // The adapter item is unwrapped by reading its Instance property by
                        // reflection. If the result is not a ShowLinks, lstfav is null and the
                        // lookup below throws into the catch.
                        lstfav = selected.GetType().GetProperty("Instance").GetValue(selected, null) as ShowLinks;
                    }
                    else
                    {
                        var selected = ((ListView)v).GetItemAtPosition(info.Position);
                        lstfav = selected.GetType().GetProperty("Instance").GetValue(selected, null) as ShowLinks;
                    }
                    // The favourites file decides the entry shown: "Remove from Favorite" when the
                    // song is already listed, "Add to Favorite" otherwise.
                    if (check(lstfav.ShowID.ToString(), lstfav.LinkOrder.ToString()))
                    {
                        menu.Add(0, info.Position, 1, "Remove from Favorite");
                    }
                    else
                    {
                        menu.Add(0, info.Position, 1, "Add to Favorite");
                    }

                }
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, Constants.selecteditem.Title + "OnCreateContextMenu Method in ShowVideo activity:Device Name:" + Build.Model);
            }

        }

        // Select context menu item i.e addto favorite
        public override bool OnContextItemSelected(IMenuItem item)
        {
            try
            {
                // The item id is the list position set when the menu was built, so it indexes the
                // full video list.
                Constants.selecteditem = objChapterList[item.ItemId];
                if (item.GroupId == 0)
                {
                    // The action is chosen by comparing the menu title text, so these strings must
                    // match the titles added in OnCreateContextMenu.
                    if (item.TitleFormatted.ToString() == "Add to Favorite")
                    {
                        // Both favourite calls are given the selected item's LinkType.
                        FavoritesManager.SaveFavoriteSongs(Constants.selecteditem.LinkType);
                    }
                    else
                    {
                        FavoritesManager.RemoveFavoriteSongs(Constants.selecteditem.LinkType);
                    }
                }
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, Constants.selecteditem.Title + "OnContextItemSelected Method in ShowVideo activity:Device Name:" + Build.Model);
            }

            // Returns true for every item, including groups this method does not act on, so the
            // menu event counts as handled.
            return true;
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
            _flurryAgent.LogTimedEvent("TamilTopSongs activity", true);
        }

        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }

    }
}
