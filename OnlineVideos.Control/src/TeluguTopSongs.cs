/*
 * Shows a paged list or grid of videos for category 18 and opens a player activity for the tapped
 * one. OnCreate sets a first layout, starts a BackgroundWorker that loads all videos into
 * objChapterList, and shows a progress dialog. The completion handler picks a grid or list by
 * screen width, wraps the collection in MySimpleVideoLoader, asks it for 30 items, and wires the
 * tap, scroll and context-menu handlers. Scrolling near the end requests another 30 items and
 * refreshes the adapter. Taps and menu choices store the item in the shared Comm.selecteditem
 * before acting on it.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Views;
using OnlineVideos.Entities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Android.Graphics;
using OnlineVideos.Data;
using System.IO;
using System.Xml.Linq;
using System.Linq;
using flurry;
using Comm = Common.Library.Constants;
using Insights = Xamarin.Insights;
using System.Diagnostics;
using System.ComponentModel;
using Android.Media;
using Android.Util;

namespace OnlineVideos.Control
{
    [Activity]
    public class TeluguTopSongs : Android.App.Activity
    {
        int CatId = 18;
        string MovieView;
        private ListView listView;
        private GridView gridview;
        int widthInDp;
        /// <summary>
        /// Held by the scroll handler inside its UI-thread action while it checks the loader state
        /// and requests a page.
        /// </summary>
        private readonly object _scrollLockObject = new object();
        private MySimpleVideoLoader _mySimpleItemLoader;
        private VideoShowAdapter _gridviewAdapter;
        /// <summary>
        /// Full result set that the loader exposes in pages. The tap handler and
        /// OnContextItemSelected index it by adapter position.
        /// </summary>
        ObservableCollection<ShowLinks> objChapterList = new ObservableCollection<ShowLinks>();

        private FlurryAgent _flurryAgent = new FlurryAgent();
        /// <summary>
        /// Number of items requested from the loader on the first load and on each later scroll
        /// request.
        /// </summary>
        const int ItemsPerPage = 30;
        /// <summary>
        /// How close, in items, the last visible row must come to the end before the next page is
        /// requested.
        /// </summary>
        const int LoadNextItemsThreshold = 6;
        const string TAG = "InfiniteScroll";
        private ProgressDialog _progressDialog;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            try
            {

                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
                // A layout is set before loading so the screen has content while the worker runs.
                // The completion handler replaces it.
                SetContentView(Resource.Layout.TopratedShowList);
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                worker.RunWorkerCompleted += worker_RunWorkerCompleted;
                (worker).RunWorkerAsync();
                if (_progressDialog == null)
                {
                    _progressDialog = ProgressDiaLog.createProgressDialog(this);
                    _progressDialog.Show();
                }
                else
                {
                    _progressDialog.Show();
                }
                _flurryAgent.LogEvent("OnCreate method completed in TeluguTopSongs activity");

            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "TeluguTopSongs activity: Device Name:" + Android.OS.Build.Model);
            }
        }
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // If GetallVideos throws, BackgroundWorker hands the exception to the completion
            // handler as e.Error. The collection then keeps its earlier, initially empty,
            // contents.
            objChapterList = new ObservableCollection<ShowLinks>(OnlineVideos.Data.OnlineShow.GetallVideos(CatId));
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                DisplayMetrics metrics1 = this.Resources.DisplayMetrics;
                widthInDp = ConvertPixelsToDp(metrics1.WidthPixels);
                int heightInDp = ConvertPixelsToDp(metrics1.HeightPixels);

                // Uses the same width thresholds as TeluguTopAudios: a grid at 600 dp or more,
                // with 3 columns only in landscape at 900 dp or more; otherwise a list.
                if (widthInDp >= 600)
                {
                    SetContentView(Resource.Layout.TabGrid);
                    gridview = FindViewById<GridView>(Resource.Id.gridview);
                    // The loader wraps the full collection, and the first page is requested before
                    // the adapter is attached.
                    _mySimpleItemLoader = new MySimpleVideoLoader(objChapterList);
                    _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                    gridview.Adapter = new VideoShowAdapter(this, _mySimpleItemLoader);
                    ((AdapterView)gridview).ItemClick += OnListItemClick;
                    ((AbsListView)gridview).Scroll += KeepScrollingInfinitely;
                    // Both branches register for context menus, so OnCreateContextMenu can receive
                    // either a grid or a list.
                    RegisterForContextMenu(gridview);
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
                    SetContentView(Resource.Layout.RecentShowList);
                    listView = FindViewById<ListView>(Resource.Id.recent);
                    _mySimpleItemLoader = new MySimpleVideoLoader(objChapterList);
                    _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                    listView.Adapter = new VideoShowAdapter(this, _mySimpleItemLoader);
                    ((AbsListView)listView).Scroll += KeepScrollingInfinitely;
                    RegisterForContextMenu(listView);
                    ((AdapterView)listView).ItemClick += OnListItemClick;
                }
                MovieView = "Telugu Newrelease songs page view";
                Stopwatch watch = new Stopwatch();
                watch.Start();

                string eventName = MovieView;

                var parameters = new Dictionary<string, string> {
                            { 
                                MovieView, 
                                watch.Elapsed.TotalSeconds.ToString()}
                        };
                Insights.Track(eventName, parameters);
                Insights.Save();
                // The dialog is cancelled only after the view and tracking are set up. If any
                // earlier step throws, it stays shown.
                _progressDialog.Cancel();
                _flurryAgent.LogEvent("worker_RunWorkerCompleted method completed in TeluguTopSongs activity");
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in TeluguTopSongs activity: Device Name:" + Android.OS.Build.Model);

            }
        }
        int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }

        /// <summary>
        /// Decides on each scroll event whether to request the next page. When the adapter already
        /// shows as many items as objChapterList holds, the visible end must reach TotalItemCount +
        /// 6, which it cannot, so no page is requested. Otherwise a request fires once the visible
        /// end is within 6 of the total. For example, with 30 shown of 100, FirstVisibleItem 20 and
        /// VisibleItemCount 5 give 25 &gt;= 24, so 30 more are requested.
        /// </summary>
        void KeepScrollingInfinitely(object sender, AbsListView.ScrollEventArgs args)
        {
            try
            {
                RunOnUiThread(() =>
                {
                    lock (_scrollLockObject)
                    {
                        bool flag;
                        if (args.TotalItemCount == objChapterList.Count)
                        {
                            flag = ((args.FirstVisibleItem + args.VisibleItemCount) >= (args.TotalItemCount + LoadNextItemsThreshold));
                        }
                        else
                        {
                            flag = ((args.FirstVisibleItem + args.VisibleItemCount) >= (args.TotalItemCount - LoadNextItemsThreshold));
                        }
                        // A page is requested only when the loader reports more items and is not
                        // busy. IsBusy is set before loading so that scroll events arriving during
                        // the load skip this block.
                        if ((flag) && (_mySimpleItemLoader.CanLoadMoreItems) && (!_mySimpleItemLoader.IsBusy))
                        {
                            if (widthInDp >= 600)
                            {
                                _mySimpleItemLoader.IsBusy = true;
                                Log.Info(TAG, "Requested to load more items");
                                _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                                // The adapter attached to the grid is notified, and the grid is
                                // refreshed through InvalidateViews.
                                _gridviewAdapter = (VideoShowAdapter)gridview.Adapter;
                                _gridviewAdapter.NotifyDataSetChanged();
                                gridview.InvalidateViews();
                            }
                            else
                            {
                                _mySimpleItemLoader.IsBusy = true;
                                Log.Info(TAG, "Requested to load more items");
                                _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                                // The list branch mirrors the grid branch and reuses the
                                // _gridviewAdapter field for the list's adapter.
                                _gridviewAdapter = (VideoShowAdapter)listView.Adapter;
                                _gridviewAdapter.NotifyDataSetChanged();
                                listView.InvalidateViews();
                            }
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }
        }
    
        /// <summary>
        /// Only items whose Language is "Telugu" reset MovieView; others resend the previous name.
        /// History is saved before YoutubePlayer starts. No extras are passed, so the chosen item
        /// travels only through Comm.selecteditem.
        /// </summary>
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                new ShowLinks();
                Comm.selecteditem = objChapterList[e.Position];
                if (objChapterList[e.Position].Language == "Telugu")
                {
                    MovieView = "Telugu Topchat song " + objChapterList[e.Position].Title + " View";
                }
                Stopwatch watch = new Stopwatch();
                watch.Start();
                double elpTime = watch.Elapsed.TotalSeconds * 1000;
                string eventName = MovieView;

                var parameters = new Dictionary<string, string> {
                            { 
                                MovieView, 
                                elpTime.ToString()}
                        };
                Insights.Track(eventName, parameters);
                Insights.Save();

                new History().SaveVideoHistory(Comm.selecteditem.ShowID.ToString(), Comm.selecteditem.Title, Comm.selecteditem.LinkUrl);
                Intent intent = new Intent(this, typeof(YoutubePlayer));
                this.StartActivity(intent);
                _flurryAgent.LogTimedEvent(OnlineShow.GetMovieTitle(Comm.selecteditem.ShowID.ToString()) + "_" + Comm.selecteditem.Title + " - TeluguTopVideo Song", true);
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, Comm.selecteditem.Title + "OnListItemClick event in TeluguTopSongs activity:Device Name:" + Android.OS.Build.Model);
            }
        }
        /// <summary>
        /// Returns true only when Favourites.xml in the personal folder has a Show element with a
        /// matching id holding a Songs child with a matching no. It returns false when the file is
        /// missing or nothing matches.
        /// </summary>
        public bool check(string ShowId, string LinkOrder)
        {
            string Source = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
            string path = System.IO.Path.Combine(Source, "Favourites.xml");
            bool isone = false;
            var xdoc = new XDocument();
            if (System.IO.File.Exists(path))
                if (XDocument.Load(path).Root.Elements("Show").
                    Where(i => i.Attribute("id").Value == ShowId).Elements("Songs").
                    Where(i => i.Attribute("no").Value == LinkOrder).FirstOrDefault() != null)
                {
                    isone = true;
                }
                else
                {
                    isone = false;
                }
            return isone;
        }
        /// <summary>
        /// If the application label is "Video Mix", the menu offers a title edit; otherwise it
        /// offers a favourite toggle chosen by check. Each item's id is the adapter position that
        /// OnContextItemSelected uses to index objChapterList.
        /// </summary>
        public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
        {
            try
            {
                AdapterView.AdapterContextMenuInfo info = (AdapterView.AdapterContextMenuInfo)menuInfo;
                ShowLinks link;
                if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Video Mix")
                {
                    menu.Add(2, info.Position, 2, "Edit Video Title");
                }
                else
                {
                    // The 600 dp threshold matches the one in the completion handler, so the cast
                    // fits the view that was built. The adapter's Java object is unwrapped by
                    // reading its Instance property through reflection.
                    if (widthInDp < 600)
                    {
                        object obj = ((ListView)v).GetItemAtPosition(info.Position);
                        Java.Lang.Object javaObj = (Java.Lang.Object)obj;
                        link = javaObj.GetType().GetProperty("Instance").GetValue(javaObj, null) as ShowLinks;
                    }
                    else
                    {
                        object obj = ((GridView)v).GetItemAtPosition(info.Position);
                        Java.Lang.Object javaObj = (Java.Lang.Object)obj;
                        link = javaObj.GetType().GetProperty("Instance").GetValue(javaObj, null) as ShowLinks;
                    }

                    if (check(link.ShowID.ToString(), link.LinkOrder.ToString()))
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
                _flurryAgent.onError(ex.Message, ex.StackTrace, Comm.selecteditem.Title + "OnCreateContextMenu Method in ShowVideo activity:Device Name:" + Android.OS.Build.Model);
            }
        }
        /// <summary>
        /// Always returns true. The action is chosen by the item's title text, so these strings
        /// must match those added in OnCreateContextMenu.
        /// </summary>
        public override bool OnContextItemSelected(IMenuItem item)
        {
            try
            {
                Comm.selecteditem = objChapterList[item.ItemId];
                if (item.GroupId == 0)
                {
                    if (item.TitleFormatted.ToString() == "Add to Favorite")
                    {
                        FavoritesManager.SaveFavoriteSongs(Comm.selecteditem.LinkType);
                    }
                    else
                    {
                        FavoritesManager.RemoveFavoriteSongs(Comm.selecteditem.LinkType);
                    }
                }
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, Comm.selecteditem.Title + "OnContextItemSelected Method in ShowVideo activity:Device Name:" + Android.OS.Build.Model);
            }
            return true;
        }
        /// <summary>
        /// Starts the Flurry session for this activity, which OnStop ends, and logs a timed event
        /// named for this screen.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("TeluguTopSongs activity", true);

        }
        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }

    }
}
