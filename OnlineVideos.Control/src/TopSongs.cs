/*
 * Fetches the video links for category 20 and shows them in a grid or list that grows a page at a
 * time as the user scrolls; tapping a row opens YoutubePlayer. A BackgroundWorker fills an
 * ObservableCollection while a progress dialog shows. On completion, the layout is chosen by
 * width, a MySimpleVideoLoader is built over the collection and loads the first 30 items, and a
 * VideoLinksAdapter is bound to that loader. KeepScrollingInfinitely asks the loader for the next
 * page near the end and refreshes the attached adapter. Taps and context menu actions index
 * objChapterList by row position through Constants.selecteditem, and favourite state is read from
 * Favourites.xml.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Common.Library;
using flurry;
using OnlineVideos.Data;
using OnlineVideos.Entities;
using Xamarin;
using Activity = Android.App.Activity;
using Application = Android.App.Application;
using Object = Java.Lang.Object;
using OnlineVideos.UI;
using OnlineVideos.Control;
using Android.Views.InputMethods;

namespace OnlineVideos.Control
{
	[Android.App.Activity]
	public class TopSongs : Activity
	{
        /// <summary>
        /// Category id passed to OnlineShow.GetallVideos by the worker.
        /// </summary>
        private int CatId = 20;
		private string MovieView;
		private ListView listView;
        private readonly object _scrollLockObject = new object();
        /// <summary>
        /// Replaced wholesale by Worker_DoWork; the loader built on completion wraps this
        /// collection, and row positions index into it.
        /// </summary>
        ObservableCollection<ShowLinks> objChapterList = new ObservableCollection<ShowLinks>();
        FlurryAgent _flurryAgent = new FlurryAgent();
        private GridView gridview;
		private int widthInDp;		
		/// <summary>
		/// Holds the collection and hands it out in pages; the adapters read from the loader, not
		/// from the collection.
		/// </summary>
		private MySimpleVideoLoader _mySimpleItemLoader;		
		private VideoShowAdapter _gridviewAdapter;
		private VideoLinksAdapter _listviewAdapter;
		private const int ItemsPerPage = 30;
		/// <summary>
		/// Rows from the end at which the scroll handler requests the next page.
		/// </summary>
		private const int LoadNextItemsThreshold = 6;
		private const string TAG = "InfiniteScroll";
        private ProgressDialog _progressDialog;		

		/// <summary>
		/// base.OnCreate runs before the try, so a failure there is not reported through Flurry.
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
                worker.RunWorkerAsync();

                // Creates the dialog once per activity; on later calls the existing one is shown
                // again.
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
        /// A failed fetch is swallowed and leaves the empty collection set at construction, so the
        /// screen is built with no rows.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                objChapterList = new ObservableCollection<ShowLinks>(OnlineShow.GetallVideos(CatId));
            }

            catch (Exception)
            {

            }
        }

        /// <summary>
        /// In both branches, the loader is created and its first page loaded before the adapter is
        /// bound, so the first draw already has up to 30 items. The scroll handler, tap handler and
        /// context menu are attached to whichever view the branch creates.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {

                DisplayMetrics dm = Resources.DisplayMetrics;
                widthInDp = ConvertPixelsToDp(dm.WidthPixels);
                int heightInDp = ConvertPixelsToDp(dm.HeightPixels);

                // 600 dp or more picks the grid layout; for example, 1536 px at density 2.0 gives
                // 768 dp, which selects the grid.
                if (widthInDp >= 600)
                {
                    SetContentView(Resource.Layout.TabGrid);                    
                    gridview = FindViewById<GridView>(Resource.Id.gridview);
                    _mySimpleItemLoader = new MySimpleVideoLoader(objChapterList);
                    _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                    gridview.Adapter = new VideoLinksAdapter(this, _mySimpleItemLoader);

                    gridview.ItemClick += OnListItemClick;
                    gridview.Scroll += KeepScrollingInfinitely;
                    RegisterForContextMenu(gridview);


                    // A landscape screen of 900 dp or more gets three columns and a narrower
                    // landscape screen gets two; portrait always gets two.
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
                    listView.Adapter = new VideoLinksAdapter(this, _mySimpleItemLoader);
                    listView.Scroll += KeepScrollingInfinitely;
                    RegisterForContextMenu(listView);

                    listView.ItemClick += OnListItemClick;
                }
                MovieView = "Hindi NewRelese songs page view";
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                string key = MovieView;
                Dictionary<string, string> data = new Dictionary<string, string>()
                {
                    { MovieView , Convert.ToString(stopWatch.Elapsed.TotalSeconds)}
                };
                Insights.Track(key, data);
                Insights.Save();

                // The dialog is cancelled on success, and the catch below cancels it as well, so a
                // failed build does not leave it on screen.
                _progressDialog.Cancel();

            }
            catch (Exception ex)
            {
                string mes = ex.Message;
                _flurryAgent.onError(mes, ex.StackTrace, "worker_RunWorkerCompleted method in TopSongs activity: Device Name:" + Android.OS.Build.Model);
                if (_progressDialog != null)
                {
                    _progressDialog.Cancel();
                }
            }
        }  

        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }

		/// <summary>
		/// Same trigger as the audio screen. When the view already holds all of objChapterList, the
		/// target is the total plus 6, which first plus visible cannot reach. Otherwise, with a
		/// total of 30 rows, first row 20 and 4 visible rows, 24 ≥ 24, so a page is requested.
		/// </summary>
		private void KeepScrollingInfinitely(object sender, AbsListView.ScrollEventArgs args)
		{

            try
            {
                RunOnUiThread(() =>
                {

                    lock (_scrollLockObject)
                    {
                        bool isReadyToLoadMoreItems;
                        if (args.TotalItemCount == objChapterList.Count)
                        {
                            isReadyToLoadMoreItems = (args.FirstVisibleItem + args.VisibleItemCount) >= args.TotalItemCount + LoadNextItemsThreshold;

                        }
                        else
                        {
                            isReadyToLoadMoreItems = (args.FirstVisibleItem + args.VisibleItemCount) >= args.TotalItemCount - LoadNextItemsThreshold;
                        }

                        // Requires that the loader allows more items and is not busy; IsBusy is
                        // set before loading so that repeated scroll events don't ask for the same
                        // page again.
                        if (isReadyToLoadMoreItems && _mySimpleItemLoader.CanLoadMoreItems && !_mySimpleItemLoader.IsBusy)
                        {
                            if (widthInDp >= 600)
                            {
                                _mySimpleItemLoader.IsBusy = true;
                                Log.Info(TAG, "Requested to load more items");
                                _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                                // The attached adapter is notified of the new items; the visible
                                // views refresh through InvalidateViews.
                                _listviewAdapter = (VideoLinksAdapter)gridview.Adapter;
                                _listviewAdapter.NotifyDataSetChanged();
                                gridview.InvalidateViews();
                            }
                            else                            
                            {
                                _mySimpleItemLoader.IsBusy = true;
                                Log.Info(TAG, "Requested to load more items");
                                _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                                // Narrow screens refresh the list adapter and rows in the same way
                                // as the grid branch.
                                _listviewAdapter = (VideoLinksAdapter)listView.Adapter;
                                _listviewAdapter.NotifyDataSetChanged();
                                listView.InvalidateViews();
                            }

                        }
                    }
                }
                  );

            }
            catch (Exception ex)
            {
                // Errors in the scroll handler are caught here and not reported.
                string mes = ex.Message;
            }
		}
		 
		/// <summary>
		/// Selects the row by position and stops the shared audio player if one exists, then logs a
		/// view event, saves video history and opens YoutubePlayer.
		/// </summary>
		protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			try
			{
				ShowLinks item = new ShowLinks();
				Constants.selecteditem = objChapterList[e.Position];
				if (Constants.mediaPlayer != null)
				{ Constants.mediaPlayer.Stop(); }
				// Hindi and Telugu get their own keys; any other language, including an empty one,
				// falls into the Tamil key.
				if (objChapterList[e.Position].Language == "Hindi")
				{
					MovieView = "Hindi Topchat Song " + objChapterList[e.Position].Title + " View";
				}
                else if (objChapterList[e.Position].Language == "Telugu")
                {
                    MovieView = "Telugu Topchat Song " + objChapterList[e.Position].Title + " View";
                }
                else
                {
                    MovieView = "Tamil Topchat Song " + objChapterList[e.Position].Title + " View";
                }

                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();

                double totalSeconds = stopWatch.Elapsed.TotalSeconds;
                // Read right after Start, so ms is the time between these calls, converted from
                // seconds to milliseconds.
                double ms = totalSeconds * 1000;

                string key = MovieView;
                Dictionary<string, string> data = new Dictionary<string, string>()
                    { 
                        { MovieView , Convert.ToString(ms)}
                    };
                Insights.Track(key, data);
                Insights.Save();

				History obj = new History();
				// Saves the selected video's id, title and URL to history before the player screen
				// starts; Constants.selecteditem is already set at this point.
				obj.SaveVideoHistory(Constants.selecteditem.ShowID.ToString(), Constants.selecteditem.Title, Constants.selecteditem.LinkUrl);
				Intent i = new Intent(this, typeof(YoutubePlayer));
				StartActivity(i);

			}
            catch (Exception ex)
			{
				_flurryAgent.onError(ex.Message, ex.StackTrace, Constants.selecteditem.Title + "OnListItemClick event in TopSongs activity:Device Name:" + Android.OS.Build.Model);
			}
		}
		/// <summary>
		/// Same lookup as the audio screen, but it matches Songs children of the Show. A missing
		/// file returns false, and an element without an id or no attribute makes .Value throw.
		/// </summary>
		public bool check(string ShowId, string LinkOrder)
		{
            string path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Favourites.xml");

            bool ValueExists = false;
			var xdoc = new XDocument();
			if (File.Exists(path))
			{
				xdoc = XDocument.Load(path);
                XElement root = xdoc.Root;
				var Show = root.Elements("Show").Where(i => i.Attribute("id").Value == ShowId).Elements("Songs").Where(i => i.Attribute("no").Value == LinkOrder).FirstOrDefault();
				if (Show != null)
				{
					ValueExists = true;
				}
				else
				{
					ValueExists = false;
				}
			}
			return ValueExists;
		}

		/// <summary>
		/// Builds the long-press menu, using the row position as each item's ItemId for
		/// OnContextItemSelected.
		/// </summary>
		public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
		{

			try
			{ 
				AdapterView.AdapterContextMenuInfo info = (AdapterView.AdapterContextMenuInfo)menuInfo;
				ShowLinks objLink;                
                    // When the application label equals this string, the menu offers only a group
                    // 2 title-edit entry.
                    if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Video Mix")
                    {
                        menu.Add(2, info.Position, 2, "Edit Video Title");
                    }
                    else
                    {
                        if (widthInDp < 600)
                        {
                            Java.Lang.Object ExamColumn = ((ListView)v).GetItemAtPosition(info.Position);
                            // Gets the ShowLinks behind the row through the wrapper's Instance
                            // property; objLink is null when that value is not a ShowLinks.
                            objLink = ExamColumn.GetType().GetProperty("Instance").GetValue(ExamColumn, null) as ShowLinks;
                        }
                        else
                        {
                            Java.Lang.Object ExamColumn = ((GridView)v).GetItemAtPosition(info.Position);
                            objLink = ExamColumn.GetType().GetProperty("Instance").GetValue(ExamColumn, null) as ShowLinks;
                        }


                        if (check(objLink.ShowID.ToString(), objLink.LinkOrder.ToString()))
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
		/// ItemId is the row position into objChapterList. For group 0, the exact title text
		/// decides between save and remove, so it must match the strings added to the menu.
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
			// Returns true in every case, which marks the selection as handled.
			return true;
		}

		/// <summary>
		/// Starts the Flurry session that OnStop ends, then enables logging and opens a timed event
		/// for this screen.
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
