/*
 * Fetches the audio links for category 20, shows them as a grid or a list depending on screen
 * width, and plays the chosen one through the shared Constants.mediaPlayer. OnCreate starts a
 * BackgroundWorker that fills objChapterList off the UI thread while a progress dialog shows. On
 * completion, LoadMediaPlayerControls builds the views from that list and the dialog is cancelled.
 * A tap stores the row in Constants.selecteditem and goes through PlayOrPause, which either calls
 * Play or pauses, based on the item's Status. The context menu reads favourite state from
 * Favourites.xml and changes it through FavoritesManager, and analytics events and errors go to
 * Flurry and Insights.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Media;
using Android.Net;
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
namespace OnlineVideos.Control
{
	[Activity (Label = "TopAudios")]
	public class TopAudios : Activity
	{

        /// <summary>
        /// Taken inside the scroll handler so that a load-more check and the page request it
        /// triggers run as one step.
        /// </summary>
        private readonly object _scrollLockObject = new object();

        /// <summary>
        /// Page source checked by KeepScrollingInfinitely through CanLoadMoreItems and IsBusy
        /// before it asks for another page.
        /// </summary>
        private MySimpleAudioLoader _mySimpleItemLoader;
		private AudioLinksAdapter _gridviewAdapter;
		private AudioLinksAdapter _listviewAdapter;
		/// <summary>
		/// Page size requested from the loader on each scroll-triggered load.
		/// </summary>
		private const int ItemsPerPage = 30;
		/// <summary>
		/// Number of rows from the end of the list at which the scroll handler asks for the next
		/// page.
		/// </summary>
		private const int LoadNextItemsThreshold = 6;
		private const string TAG = "InfiniteScroll";
		private int widthInDp;
		/// <summary>
		/// Category id passed to OnlineShow.GetallAudios by the worker.
		/// </summary>
		private int CatId = 20;
		/// <summary>
		/// Analytics event key; a song click or a page build overwrites it, so its value depends on
		/// which ran last.
		/// </summary>
		private string MovieView;
		private ListView listView;
		private MediaPlayer mediaPlayer = new MediaPlayer();
        FlurryAgent _flurryAgent = new FlurryAgent();
        /// <summary>
        /// Replaced wholesale by Worker_DoWork. Row positions from the views and context menu index
        /// straight into it, so its order must match the adapter's.
        /// </summary>
        List<ShowLinks> objChapterList = new List<ShowLinks>();
        private GridView gridview;
        private ProgressDialog _progressDialog;		

		protected override void OnCreate(Bundle bundle)
		{
			try
			{
				base.OnCreate(bundle);

                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);

                var showId = Intent.GetStringExtra("KEY_SHOWID");
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                worker.RunWorkerAsync();

                // The dialog is created once per activity; on later calls the existing one is
                // shown again.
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
				// Failures are reported with the device model and are not rethrown, so the
				// activity stays open.
				_flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in TopAudios activity:Device Name:" + Android.OS.Build.Model);
			}
		}


        /// <summary>
        /// Runs on the worker thread. Assigning a new list, rather than filling the old one, means
        /// the views only see the full result once they are built on completion.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            objChapterList = new List<ShowLinks>(OnlineShow.GetallAudios(CatId));
        }


        /// <summary>
        /// LoadMediaPlayerControls catches its own errors, so the dialog is still cancelled when
        /// building the views fails.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {               

                LoadMediaPlayerControls();
                _progressDialog.Cancel();               

            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in TopAudios activity:Device Name:" + Android.OS.Build.Model);
            }
        
        }  
		
		/// <summary>
		/// Acts only when the active network reports connected; otherwise it shows a toast.
		/// e.Position indexes objChapterList directly.
		/// </summary>
		protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			try
			{ 
				ConnectivityManager cm = (ConnectivityManager)GetSystemService(Context.ConnectivityService);
				NetworkInfo netInfo = cm.ActiveNetworkInfo;
				 
				if (netInfo != null && netInfo.IsConnected)
				{
					ShowLinks item = new ShowLinks();
					Constants.selecteditem = objChapterList[e.Position];
					Constants.SelectedSongPosition = e.Position;
					PlayOrPause();
					// Only Hindi songs get a per-song key. For any other language MovieView keeps
					// its last value, such as "Hindi music page view" set by
					// LoadMediaPlayerControls.
					if (objChapterList[e.Position].Language == "Hindi")
					{
						MovieView = "Hindi audio song " + objChapterList[e.Position].Title + " play";
					}

                    Stopwatch stopWatch = new Stopwatch();
                    stopWatch.Start();
                    // Read right after Start, so ms is the time between these two calls, converted
                    // from seconds to milliseconds.
                    double totalSeconds = stopWatch.Elapsed.TotalSeconds;
                    double ms = totalSeconds * 1000;
                    string key = MovieView;
                    Dictionary<string, string> data = new Dictionary<string, string>()
                    {
                        { MovieView , Convert.ToString(ms)}
                    };
                    Insights.Track(key, data);
                    Insights.Save();
					// Saves the selected song's id, title, URL and rating to the audio history.
					History obj = new History();
					obj.SaveAudioHistory(Constants.selecteditem.ShowID.ToString(), Constants.selecteditem.Title, Constants.selecteditem.LinkUrl, Constants.selecteditem.Rating.ToString());

				}
				else
				{
					Toast.MakeText(this, "No Internet Connnection Available", ToastLength.Long).Show();

				}
                // Runs after both branches, so an offline tap logs whatever Constants.selecteditem
                // held from an earlier selection.
                _flurryAgent.LogTimedEvent(OnlineShow.GetMovieTitle(Constants.selecteditem.ShowID.ToString())+"_"+ Constants.selecteditem.Title + "- TopAudio song ", true);
			}
            catch (Exception ex)
			{
				// Reads Constants.selecteditem.Title only when a selection exists.
				_flurryAgent.onError(ex.Message, ex.StackTrace, (Constants.selecteditem != null ? Constants.selecteditem.Title : "") + "OnListItemClick event in TopAudios activity:Device Name:" + Android.OS.Build.Model);
			}

		}

		/// <summary>
		/// Stops the player only when it is playing, then releases it and clears the shared field
		/// so that the next Play creates a new player.
		/// </summary>
		public void StopPlayer()
		{
			try
			{
				if (Constants.mediaPlayer != null)
				{
					if (Constants.mediaPlayer.IsPlaying)
						Constants.mediaPlayer.Stop();
					Constants.mediaPlayer.Release();
					Constants.mediaPlayer = null;
				}
			}
            catch (Exception ex)
			{
				_flurryAgent.onError(ex.Message, ex.StackTrace, "StopPlayer method in TopAudios activity");
			}
		}

		/// <summary>
		/// Reuses the shared player by calling Reset, because SetDataSource needs a player in its
		/// idle state; a new player is created when none exists.
		/// </summary>
		private void Play()
		{
			try
			{
				if (Constants.mediaPlayer == null)
					Constants.mediaPlayer = new MediaPlayer();
				else
					Constants.mediaPlayer.Reset();
				Constants.mediaPlayer.SetDataSource(Constants.selecteditem.LinkUrl);
				// PrepareAsync buffers off the UI thread; playback starts once the player is prepared.
				EventHandler onPrepared = null;
				onPrepared = (s, args) =>
				{
					MediaPlayer preparedPlayer = (MediaPlayer)s;
					// The handler removes itself, so each prepare starts playback once even when
					// the same player is prepared again later.
					preparedPlayer.Prepared -= onPrepared;
					preparedPlayer.Start();
				};
				Constants.mediaPlayer.Prepared += onPrepared;
				Constants.mediaPlayer.PrepareAsync();
                // The Completion handler is removed before it is added, so a player that is reused
                // through Reset fires it once.
                Constants.mediaPlayer.Completion -= OnPlayerCompletion;
                Constants.mediaPlayer.Completion += OnPlayerCompletion;
			}
            catch (Exception ex)
			{
				// Drops the shared reference after a failure, so the next Play builds a fresh
				// player instead of reusing one in an unknown state.
				Constants.mediaPlayer = null;
				_flurryAgent.onError(ex.Message, ex.StackTrace, "Play Method in TopAudios activity:Device Name:" + Android.OS.Build.Model);
			}

		}
		/// <summary>
		/// When a track ends, the status label goes back to "play" and the views are rebuilt.
		/// </summary>
		private void OnPlayerCompletion(object sender, EventArgs e)
		{
			Constants.mediaPlayerStatus = "play";
			LoadMediaPlayerControls();
		}
        public void Stop()
        {
            StopPlayer();
        }
        /// <summary>
        /// An item whose Status is "play" sets the shared status to "pause", rebuilds the views and
        /// starts playback. Any other Status sets "play", rebuilds the views and pauses the shared
        /// player if it is playing.
        /// </summary>
        public void PlayOrPause()
        {
            try
            {

            
			if (Constants.selecteditem.Status == "play")
			{
				Constants.mediaPlayerStatus = "pause";
				LoadMediaPlayerControls();
				Play();

			}
			else
			{

				Constants.mediaPlayerStatus = "play";
				LoadMediaPlayerControls();

				if (Constants.mediaPlayer.IsPlaying)
					Constants.mediaPlayer.Pause();
				


              }
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "PlayOrPause Method in TopAudios activity:Device Name:" + Android.OS.Build.Model);
            }
		}

		/// <summary>
		/// Starts a service with an intent whose action is the given string.
		/// </summary>
		void SendAudioCommand(string action)
		{
			var intent = new Intent(action);
			this.StartService(intent);
		}

		/// <summary>
		/// Picks the layout by screen width in dp: 600 or more uses the grid, anything narrower
		/// uses the list. For example, 1200 px at density 2.0 gives 600 dp, which selects the grid.
		/// Each call runs SetContentView again and binds a new ShowLinksAdapter over
		/// objChapterList.
		/// </summary>
		public void LoadMediaPlayerControls()
		{
			try
			{

			
			DisplayMetrics dm = Resources.DisplayMetrics;
			widthInDp = ConvertPixelsToDp(dm.WidthPixels);
			int heightInDp = ConvertPixelsToDp(dm.HeightPixels);

			// Publishes the computed width in dp through Constants.SelectedSongStatus.
			Constants.SelectedSongStatus = widthInDp;



			if (widthInDp >= 600)
			{

				SetContentView(Resource.Layout.TabGrid);
				gridview = FindViewById<GridView>(Resource.Id.gridview);
				gridview.Adapter = new ShowLinksAdapter(this, objChapterList);
				gridview.ItemClick += OnListItemClick;

				// A landscape screen of 900 dp or more gets three columns and a narrower landscape
				// screen gets two; portrait always gets two.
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
				// Only the list branch is wrapped in RunOnUiThread; the grid branch sets its views
				// directly.
				RunOnUiThread(() =>
				 {
					 SetContentView(Resource.Layout.RecentShowList);
					 listView = FindViewById<ListView>(Resource.Id.recent);


					 listView.Adapter = new ShowLinksAdapter(this,objChapterList);
					
					 listView.ItemClick += OnListItemClick;
				 }
				  );
			}

			// Sets the page-view key here, replacing any per-song key left by a click.
			MovieView = "Hindi music page view";
			Stopwatch stopWatch = new Stopwatch();
			stopWatch.Start();
			double totalSeconds = stopWatch.Elapsed.TotalSeconds;
			double ms = totalSeconds * 1000;
			string key = MovieView;
			Dictionary<string, string> data = new Dictionary<string, string>()
					{
						{ MovieView , Convert.ToString(ms)}
					};
			Insights.Track(key, data);
			Insights.Save();
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "LoadMediaPlayerControls Method in TopAudios activity:Device Name:" + Android.OS.Build.Model);
            }
		}

		/// <summary>
		/// Checks whether the visible rows are close enough to the end to ask for the next page.
		/// When the view already holds all of objChapterList, the target is the total plus 6; first
		/// plus visible never exceeds the total, so no load happens. Otherwise, with a total of 30
		/// rows, first row 20 and 5 visible rows, 25 ≥ 24, so a page is requested.
		/// </summary>
		private void KeepScrollingInfinitely(object sender, AbsListView.ScrollEventArgs args)
		{

            try {
                RunOnUiThread(()=>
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

                        // The loader must allow more items and must not be busy. IsBusy is set
                        // before loading so that repeated scroll events don't request the same
                        // page again.
                        if (isReadyToLoadMoreItems && _mySimpleItemLoader.CanLoadMoreItems && !_mySimpleItemLoader.IsBusy)
                        {
                            if (widthInDp >= 600)
                            {
                                _mySimpleItemLoader.IsBusy = true;
                                Log.Info(TAG, "Requested to load more items");
                                _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                                // Builds an AudioLinksAdapter over the loader and notifies it,
                                // then invalidates the grid so its rows redraw.
                                _listviewAdapter = new AudioLinksAdapter(this, _mySimpleItemLoader);
                                _listviewAdapter.NotifyDataSetChanged();
                                gridview.InvalidateViews();
                            }
                            else
                            {
                                _mySimpleItemLoader.IsBusy = true;
                                Log.Info(TAG, "Requested to load more items");
                                _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
                                _listviewAdapter = new AudioLinksAdapter(this, _mySimpleItemLoader);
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
		/// Divides pixels by display density and truncates; for example, 1080 px at density 3.0
		/// gives 360 dp.
		/// </summary>
		private int ConvertPixelsToDp(float pixelValue)
		{
			var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
			return dp;
		}
		/// <summary>
		/// Looks in Favourites.xml in the personal folder for a Show whose id equals ShowId and
		/// that has an Audio child whose no equals LinkOrder. A missing file returns false. A Show
		/// or Audio element without those attributes makes .Value throw.
		/// </summary>
		public bool check(string ShowId, string  LinkOrder)
		{

			string path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Favourites.xml");
			bool ValueExists = false;
			var xdoc = new XDocument();
			if (File.Exists(path))
			{
				xdoc = XDocument.Load(path);
				XElement root = xdoc.Root;
				var Show = root.Elements("Show").Where(i => i.Attribute("id").Value == ShowId).Elements("Audio").Where(i => i.Attribute("no").Value == LinkOrder).FirstOrDefault();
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
		/// Builds the long-press menu, using the row position as each item's ItemId so
		/// OnContextItemSelected can find the row again.
		/// </summary>
		public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
		{

			try
			{				

				AdapterView.AdapterContextMenuInfo info = (AdapterView.AdapterContextMenuInfo)menuInfo;
				ShowLinks objLink;
				// When the application label equals this string, the menu offers only a group 2
				// title-edit entry.
				if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Video Mix")
				{					
						menu.Add(2, info.Position, 2, "Edit Video Title");					
				}
				else
				{
					if (widthInDp < 600)
					{
						Java.Lang.Object ExamColumn = ((ListView)v).GetItemAtPosition(info.Position);
						// Gets the ShowLinks behind the row by reading the wrapper's Instance
						// property through reflection; objLink is null when that value is not a
						// ShowLinks.
						objLink = ExamColumn.GetType().GetProperty("Instance").GetValue(ExamColumn, null) as ShowLinks;
					}
                    else
                    {
                        Java.Lang.Object ExamColumn = ((GridView)v).GetItemAtPosition(info.Position);
                        objLink = ExamColumn.GetType().GetProperty("Instance").GetValue(ExamColumn, null) as ShowLinks;
                    }


					// Whether the link is already in Favourites.xml decides whether the menu
					// offers remove or add.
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
		/// item.ItemId is the row position set in OnCreateContextMenu. For group 0, the exact title
		/// text decides between saving and removing, so these strings must match the ones added to
		/// the menu.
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
                _flurryAgent.LogTimedEvent("TopAudios activity", true);
           
		}

		protected override void OnStop()
		{
           base.OnStop();
           _flurryAgent.OnStopActivity(this);
           
		}



    }
}
