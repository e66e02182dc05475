/*
 * Loads a category's top-chart videos on a BackgroundWorker and shows them in a list or grid that
 * grows one page at a time as the user scrolls. The completion handler wraps objChapterList in a
 * MySimpleVideoLoader and loads the first page of 30 before creating the VideoShowAdapter. It also
 * hooks a scroll handler, which asks the loader for another page when the visible rows get close
 * to the end. A tap stops the shared audio player, records the video in history and opens
 * YoutubePlayer with Constants.selecteditem set. Long-press menus add or remove favourites, using
 * the row position as the menu item id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using System.ComponentModel;
using System.IO;
using System.Diagnostics;
using Xamarin;
using System.Xml.Linq;
using flurry;
using OnlineVideos.Data;
using OnlineVideos.Entities;
using Common.Library;
using System.Collections.ObjectModel;

namespace OnlineVideos.Control
{
    [Activity(Label = "TopChatVideos")]
    public class TopChatVideos : Android.App.Activity
    {
        private int CatId = Constants.CatId;
        private string MovieView;
        private ListView listView;
        private GridView gridview;
        /// <summary>
        /// Serializes the load-more check in the scroll handler.
        /// </summary>
        private readonly object _scrollLockObject = new object();
        /// <summary>
        /// Replaced as a whole by Worker_DoWork. The completion handler builds the loader over it,
        /// so it has to be filled before then.
        /// </summary>
        private ObservableCollection<ShowLinks> objChapterList = new ObservableCollection<ShowLinks>();
        private int widthInDp;
        private FlurryAgent _flurryAgent = new FlurryAgent();

        private MySimpleVideoLoader _mySimpleItemLoader;
        private VideoShowAdapter _gridviewAdapter;
        /// <summary>
        /// Page size passed to every LoadMoreItems call, both for the first page and for each page
        /// triggered by scrolling.
        /// </summary>
        private const int ItemsPerPage = 30;
        /// <summary>
        /// How many rows before the end of the loaded items a new page load is triggered.
        /// </summary>
        private const int LoadNextItemsThreshold = 6;
        private const string TAG = "InfiniteScroll";
        private ProgressDialog _progressDialog;
        /// <summary>
        /// base.OnCreate sits outside the try, so an exception there propagates rather than being
        /// logged.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            try
            {

                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                // The worker starts before the dialog is shown, and the dialog is closed at the
                // end of the completion handler.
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
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in TopSongs activity: Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// Any exception from GetTopChatVideos is swallowed here. objChapterList keeps its previous
        /// contents, which are empty on the first load, and the views are still built.
        /// </summary>
        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                objChapterList = new ObservableCollection<OnlineVideos.Entities.ShowLinks>(OnlineVideos.Data.OnlineShow.GetTopChatVideos(CatId));
            }
            catch (Exception ex)
            {
                var t = ex.Message;
            }
        }

        /// <summary>
        /// Screens 600 dp or wider get the grid and narrower screens get the list. In both cases
        /// the first page is loaded before the adapter is created, so the first layout already has
        /// rows.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            DisplayMetrics dm = this.Resources.DisplayMetrics;
            widthInDp = ConvertPixelsToDp(dm.WidthPixels);
            float heightInDp = ConvertPixelsToDp(dm.HeightPixels);
            if (widthInDp >= 600)
            {
                SetContentView(Resource.Layout.TabGrid);
                gridview = FindViewById<GridView>(Resource.Id.gridview);
                // The loader and the adapter are both kept in fields, so the scroll handler can
                // load further pages and notify the same adapter.
                _mySimpleItemLoader = new MySimpleVideoLoader(objChapterList);

                // load the first page before the grid is created so we have data
                _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                _gridviewAdapter = new VideoShowAdapter(this, _mySimpleItemLoader);
                gridview.Adapter = _gridviewAdapter;
                gridview.ItemClick += OnListItemClick;

                // infinite scroll
                gridview.Scroll += KeepScrollingInfinitely;

                RegisterForContextMenu(gridview);
                // Landscape screens of 900 dp or more get three columns; every other grid gets
                // two.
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

                // Unlike the audio screen, both layouts here are registered for context menus, so
                // a long-press works in the grid and in the list.
                SetContentView(Resource.Layout.RecentShowList);
                listView = FindViewById<ListView>(Resource.Id.recent);
                _mySimpleItemLoader = new MySimpleVideoLoader(objChapterList);

                // load the first page before the list is created so we have data
                _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                _gridviewAdapter = new VideoShowAdapter(this, _mySimpleItemLoader);
                listView.Adapter = _gridviewAdapter;

                // infinite scroll
                listView.Scroll += KeepScrollingInfinitely;
                RegisterForContextMenu(listView);
                listView.ItemClick += OnListItemClick;

            }

            // Ids 18 and 19 select the Telugu and Tamil labels, and anything else is labelled
            // Hindi.
            if (CatId == 18)
            {
                MovieView = "Telugu Topchat video page View";
            }
            else if (CatId == 19)
            {
                MovieView = "Tamil Topchat video page View";
            }
            else
            {
                MovieView = "Hindi Topchat video page view";
            }

            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            Insights.Track(MovieView, new Dictionary<string, string>
                    {
                        { MovieView, stopwatch.Elapsed.TotalSeconds.ToString()},
                    }
                );

            Insights.Save();
            // Closing the dialog is the last step, after the views and analytics.
            _progressDialog.Cancel();


        }

        /// <summary>
        /// Truncating division by density; for example, 1440 px at density 3.5 is 411.43 dp and is
        /// returned as 411.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }
        /// <summary>
        /// The check runs on the UI thread under _scrollLockObject, so two scroll events cannot
        /// both pass the IsBusy test before one of them sets it. Exceptions are swallowed.
        /// </summary>
        private void KeepScrollingInfinitely(object sender, AbsListView.ScrollEventArgs args)
        {

            try
            {
                //lock your scroll object
                RunOnUiThread(() =>
                {
                    lock (_scrollLockObject)
                    {

                        bool loadMore;

                        // If the adapter already reports as many rows as objChapterList holds, the
                        // test needs first plus visible to reach total plus 6. Visible rows never
                        // go past the total, so nothing more is requested. Otherwise a page is
                        // requested once the last visible row is within 6 of the end. With 30 rows
                        // loaded, first 20 plus 5 visible gives 25, which is at least 24 and
                        // triggers a load; first 15 gives 20 and does not.
                        if (args.TotalItemCount == objChapterList.Count)
                            loadMore = args.FirstVisibleItem + args.VisibleItemCount >= args.TotalItemCount + LoadNextItemsThreshold;
                        else
                            loadMore = args.FirstVisibleItem + args.VisibleItemCount >= args.TotalItemCount - LoadNextItemsThreshold;

                        // A page loads only when the position test passes, the loader reports more
                        // items and no earlier request is marked busy.
                        if (loadMore && _mySimpleItemLoader.CanLoadMoreItems && !_mySimpleItemLoader.IsBusy)
                        {
                            if (widthInDp >= 600)
                            {
                                // IsBusy is set before the load, so later scroll events skip the
                                // request while this page is being added.
                                _mySimpleItemLoader.IsBusy = true;
                                Log.Info(TAG, "Requested to load more items");
                                _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                                // The adapter attached at creation is notified so the grid picks
                                // up the new page.
                                _gridviewAdapter.NotifyDataSetChanged();
                                gridview.InvalidateViews();
                            }
                            else
                            {
                                _mySimpleItemLoader.IsBusy = true;
                                Log.Info(TAG, "Requested to load more items");
                                _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                                if (_gridviewAdapter == null)
                                    _gridviewAdapter = new VideoShowAdapter(this, _mySimpleItemLoader);
                                _gridviewAdapter.NotifyDataSetChanged();
                                listView.InvalidateViews();
                            }
                        }
                    }
                });

            }
            catch (Exception ex)
            {
                var msg = ex.Message;
            }
        }
        /// <summary>
        /// Attached to ItemClick of the list or grid built in the completion handler.
        /// </summary>
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {

            try
            {
                ShowLinks selectedShow = new ShowLinks();
                Constants.selecteditem = objChapterList[e.Position];
                // Stops the shared audio player, if there is one, so a song started from an audio
                // screen does not keep playing under the video.
                if (Constants.mediaPlayer != null)
                    Constants.mediaPlayer.Stop();

                // Any language other than Hindi or Telugu is labelled Tamil.
                if (objChapterList[e.Position].Language == "Hindi")
                {
                    MovieView = "Hindi Topchat Video " + objChapterList[e.Position].Title + " View";
                }
                else if (objChapterList[e.Position].Language == "Telugu")
                {
                    MovieView = "Telugu Topchat Video " + objChapterList[e.Position].Title + " View";

                }
                else
                {
                    MovieView = "Tamil Topchat Video " + objChapterList[e.Position].Title + " View";

                }

                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                double elapsedMilliseconds = stopwatch.Elapsed.TotalSeconds * 1000f;
                Insights.Track(MovieView, new Dictionary<string, string>
                            {
                                { MovieView, elapsedMilliseconds.ToString()},
                            }
                        );

                Insights.Save();
                History history = new History();

                // Video history stores the show id, title and URL, without the rating that the
                // audio history keeps.
                history.SaveVideoHistory(Constants.selecteditem.ShowID.ToString(), Constants.selecteditem.Title, Constants.selecteditem.LinkUrl);

                // Constants.selecteditem is set before the player activity starts.
                Intent i = new Intent(this, typeof(YoutubePlayer));
                this.StartActivity(i);

            }
            catch (Exception ex)
            {

                _flurryAgent.onError(ex.Message, ex.StackTrace, Constants.selecteditem.Title + "OnListItemClick event in TopSongs activity:Device Name:" + Android.OS.Build.Model);
            }

        }

        /// <summary>
        /// Same lookup as the audio screen's check, but it matches Songs children under the Show. A
        /// missing file gives false.
        /// </summary>
        public bool check(string ShowId, string LinkOrder)
        {

            string path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "Favourites.xml");
            bool result = false;
            XDocument document = new XDocument();

            if (File.Exists(path))
            {
                document = XDocument.Load(path);

                var showResult = document
                              .Root
                              .Elements("Show")
                              .Where(i => (string)i.Attribute("id").Value == ShowId).Elements("Songs")
                              .Where(i => (string)i.Attribute("no").Value == LinkOrder).FirstOrDefault();


                if (showResult != null)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }


            }
            return result;
        }

        /// <summary>
        /// The row position becomes the item id that OnContextItemSelected uses to index
        /// objChapterList. The cast to ListView or GridView follows the same 600 dp split used when
        /// the views were built.
        /// </summary>
        public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
        {
            try
            {

                AdapterView.AdapterContextMenuInfo info = (AdapterView.AdapterContextMenuInfo)menuInfo;


                ShowLinks Item;

                string AppName = this.PackageManager.GetApplicationLabel(this.ApplicationInfo);
                if (AppName == "Video Mix")
                {
                    var menu2 = menu.Add(2, info.Position, 2, "Edit Video Title");
                }
                else
                {
                    if (widthInDp < 600)
                    {
                        var item = ((ListView)v).GetItemAtPosition(info.Position);
                        Item = item.GetType().GetProperty("Instance").GetValue(item, null) as ShowLinks;

                    }
                    else
                    {
                        var item = ((GridView)v).GetItemAtPosition(info.Position);
                        Item = item.GetType().GetProperty("Instance").GetValue(item, null) as ShowLinks;

                    }

                    // These titles must stay identical to the text compared in
                    // OnContextItemSelected.
                    if (check(Item.ShowID.ToString(), Item.LinkOrder.ToString()) == true)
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
                _flurryAgent.onError(ex.Message, ex.StackTrace, Constants.selecteditem.Title + "OnCreateContextMenu Method in ShowVideo activity:Device Name:" + Android.OS.Build.Model);

            }


        }

        /// <summary>
        /// Only group 0 items change favourites, keyed by LinkType. The method returns true so that
        /// Android treats the selection as handled.
        /// </summary>
        public override bool OnContextItemSelected(IMenuItem item)
        {
            try
            {
                Constants.selecteditem = objChapterList[item.ItemId];
                if (item.GroupId == 0)
                {
                    if (item.TitleFormatted.ToString() == "Add to Favorite")
                    {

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
                _flurryAgent.onError(ex.Message, ex.StackTrace, Constants.selecteditem.Title + "OnContextItemSelected Method in ShowVideo activity:Device Name:" + Android.OS.Build.Model);
            }

            return true;

        }
        /// <summary>
        /// Paired with OnStop, so the analytics session covers the activity's visible lifetime.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setLogEvents(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.LogTimedEvent("TopSongs activity", true);
        }
        protected override void OnStop()
        {
            base.OnStop();

            _flurryAgent.OnStopActivity(this);

        }

    }

}
