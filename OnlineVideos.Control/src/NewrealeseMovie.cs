/*
 * Two Android activities that fetch data on a BackgroundWorker while a progress dialog shows, then
 * build a grid or a list chosen by the screen width in dp. TamilShows fetches a de-duplicated show
 * list and feeds it to its adapter in pages through MySimpleItemLoader as the user scrolls. A
 * tapped show opens a detail activity chosen by the application label. TamilTopAudios fetches the
 * audio links for category 19, checks for a network, and plays a tapped track through a
 * MediaPlayer held in the shared Constants class, which also holds the selected item, its position
 * and a play/pause status string. Both report views and taps through Insights and errors through
 * FlurryAgent, and both use 3 grid columns only on landscape screens at least 900 dp wide.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using OnlineVideos.Entities;
using OnlineVideos.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Library;
using Xamarin;
using Android.Gms.Ads;
using Android.Graphics;
using Android.Media;
using flurry;
using Android.Net;
using Java.Lang;

namespace OnlineVideos.Control
{


	/// <summary>
	/// OnCreate starts the fetch, worker_RunWorkerCompleted builds the view,
	/// KeepScrollingInfinitely adds pages, and OnListItemClick opens the detail activity.
	/// </summary>
	[Android.App.ActivityAttribute]
	public  class TamilShows : Activity
	{
		#region properties
		/// <summary>
		/// Each scroll callback takes this lock, so only one callback at a time checks the loader
		/// and starts a page load with its IsBusy flag and adapter refresh.
		/// </summary>
		private readonly object _scrollLockObject = new object(); 
		/// <summary>
		/// Filled by Worker_DoWork and empty until then. Click positions index this full list
		/// directly, and its Count tells the scroll handler whether everything is loaded.
		/// </summary>
		List<ShowList> objMovieList = new List<ShowList>();
		private FlurryAgent _flurryAgent = new FlurryAgent();
		#endregion
		/// <summary>
		/// Cancel listener for the loading dialog. The dialog can be cancelled with Back but not by
		/// touching outside it, and cancelling only dismisses it while the fetch keeps running.
		/// </summary>
		public class ProgressDialogCancel : Java.Lang.Object, IDialogInterfaceOnCancelListener
		{
			private Context _context;
			private readonly Activity _activity;
			public ProgressDialogCancel(Context context, Activity activity)
			{
				_context = context;
				_activity = activity;
				
			}
			#region IDialogInterfaceOnCancelListener implementation

			public void OnCancel(IDialogInterface dialog)
			{
				dialog.Dismiss();
				
			}
			#endregion
		}
		int widthInDp;
		/// <summary>
		/// The worker starts before the dialog exists, and the completion handler reads
		/// _progressDialog. So it counts on completion being delivered back on this thread after
		/// OnCreate has assigned the dialog.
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
				// _progressDialog is null on a fresh instance, so the first branch is the usual
				// path. Both branches apply the same cancel settings.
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
			catch (System.Exception ex)
			{
                _flurryAgent.onError(ex.Message, ex.StackTrace, "TamilShows activity: Device Name:" + Android.OS.Build.Model);
			}

		}
		/// <summary>
		/// Runs off the UI thread and only replaces the list reference. Duplicates are dropped
		/// according to how ShowList defines equality.
		/// </summary>
		private void Worker_DoWork(object sender, DoWorkEventArgs e)
		{
			objMovieList = OnlineShow.GetTamilShows().Distinct().ToList();
			
		}
		/// <summary>
		/// Chooses the layout by screen width. At 600 dp or more it uses TopRatedGrid with a
		/// GridView; below that it uses TopratedShowList with a ListView. In both cases the loader
		/// is primed with the first 24 items.
		/// </summary>
		private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			var metrics = Resources.DisplayMetrics;
			// widthInDp is kept in a field because KeepScrollingInfinitely repeats the same 600 dp
			// test to know which view it is refreshing.
			widthInDp = ConvertPixelsToDp(metrics.WidthPixels);
			var heightInDp = ConvertPixelsToDp(metrics.HeightPixels);

			if (objMovieList.Count != 0)
			{
				if (widthInDp >= 600)
				{
					SetContentView(Resource.Layout.TopRatedGrid);

					_gridview = FindViewById<GridView>(Resource.Id.gridview);
					// The grid adapter is not stored in _gridviewAdapter here, which is why the
					// scroll handler reads it back from _gridview.Adapter.
					this._mySimpleItemLoader = new MySimpleItemLoader(objMovieList);
					this._mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
					_gridview.Adapter = new GridChangeShowListAdapter(this, _mySimpleItemLoader);
					_gridview.ItemClick += OnListItemClick;
					_gridview.Scroll += this.KeepScrollingInfinitely;
					// Example: 1920 px wide at density 2.0 gives 960 dp, so landscape gets 3
					// columns. At 1600 px and density 2.0 it is 800 dp, which gives 2 columns.
					if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
					{


						if (widthInDp >= 900)
						{

							_gridview.SetNumColumns(3);
						}
						else
						{
							_gridview.SetNumColumns(2);
						}
					}
					else
					{
						_gridview.SetNumColumns(2);
					}
				}
				else if (widthInDp < 600)
				{

					SetContentView(Resource.Layout.TopratedShowList);

					_listview = FindViewById<ListView>(Resource.Id.Toprated);

					this._mySimpleItemLoader = new MySimpleItemLoader(objMovieList);
					this._mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
					_gridviewAdapter = new GridChangeShowListAdapter(this, _mySimpleItemLoader);
					_listview.Adapter = _gridviewAdapter;
					_listview.ItemClick += OnListItemClick;
					_listview.Scroll += this.KeepScrollingInfinitely;
				}
			}
			else
			{

				// With no items, the grid layout serves only as a container, and a centred message
				// in the resource colour and asset font is added to its linear layout.
				var activity = this;
				var MessageText = activity.GetString(Resource.String.MessageTextColor);
				var fontFamily = activity.GetString(Resource.String.TextFontType);
				Typeface Font1 = Typeface.CreateFromAsset(Application.Context.Assets, fontFamily);
				
				SetContentView(Resource.Layout.TopRatedGrid);
				var linearLayout = (LinearLayout) FindViewById(Resource.Id._topRatedGidLinearLayout);
				var bookNameTextView = new TextView(this);
				bookNameTextView.Text = "No Movies available";
				bookNameTextView.SetTextColor(Android.Graphics.Color.ParseColor(MessageText));
				bookNameTextView.SetTypeface(Font1, Android.Graphics.TypefaceStyle.Normal);

				bookNameTextView.Gravity = GravityFlags.Center;
				// The padding values are in pixels, while the text size below is in scaled pixels.
				bookNameTextView.SetPadding(0, 300, 0, 50);
				bookNameTextView.SetTextSize(Android.Util.ComplexUnitType.Sp, 25.0f);
				linearLayout.AddView(bookNameTextView);
			}
			// This name is the default for later taps. OnListItemClick overwrites it only for
			// Tamil items.
			this.MovieView = "Tamil Newrelease movie page view";
			System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
			stopwatch.Start();
			double timeElapsed1 = stopwatch.Elapsed.TotalSeconds * 1000;
			// The event is named by MovieView and carries one property under the same name,
			// holding the stopwatch reading in milliseconds as text.
			Insights.Track(this.MovieView, new Dictionary<string, string> { { this.MovieView, string.Concat(timeElapsed1) } });
			Insights.Save();

			// The dialog may already be gone if the user cancelled it with Back.
			if (_progressDialog.IsShowing)
			{
				_progressDialog.Cancel();
			}

			
		}
		string MovieView;
		ProgressDialog _progressDialog;
		/// <summary>
		/// Truncates toward zero. For example, 1080 px at density 3.0 gives 360 dp, which selects
		/// the list layout.
		/// </summary>
		private int ConvertPixelsToDp(float pixelValue)
		{

			var pipToDp = (int)(pixelValue / Resources.DisplayMetrics.Density);
			return pipToDp;
		}
		/// <summary>
		/// Size of the first page and of every later LoadMoreItems call.
		/// </summary>
		readonly int ItemsPerPage = 24;
		/// <summary>
		/// How close to the end of the loaded rows the scroll position must come before the next
		/// page is requested.
		/// </summary>
		readonly int LoadNextItemsThreshold = 6;
		private GridChangeShowListAdapter _gridviewAdapter;
		ListView _listview;
		GridView _gridview;
		/// <summary>
		/// Raised for each scroll event of either view. The work is posted to the UI thread and
		/// guarded by _scrollLockObject, and a page is requested only when the loader reports more
		/// items and is not busy.
		/// </summary>
		void KeepScrollingInfinitely(object sender, AbsListView.ScrollEventArgs args)
		{
			try
			{
				RunOnUiThread(() =>
					{
						lock (_scrollLockObject)
						{
							// While not everything is loaded and 24 rows are shown, the test is
							// first + visible >= 18, for example 14 + 4. When TotalItemCount
							// equals the full list, the target moves 6 past the end, which visible
							// positions cannot reach, so no further page is requested.
							var shouldLoadMoreItems = args.TotalItemCount == objMovieList.Count
								? args.FirstVisibleItem + args.VisibleItemCount >=
									args.TotalItemCount + LoadNextItemsThreshold
								: args.FirstVisibleItem + args.VisibleItemCount >=
									args.TotalItemCount - LoadNextItemsThreshold;

							if (shouldLoadMoreItems && _mySimpleItemLoader.CanLoadMoreItems && !_mySimpleItemLoader.IsBusy)
							{


								// Same 600 dp split as worker_RunWorkerCompleted, so the view
								// refreshed here is the one that was built.
								if (widthInDp >= 600)
								{
									// IsBusy is set before loading, so later scroll events skip
									// this block until the loader clears it.
									_mySimpleItemLoader.IsBusy = true;
									Log.Info(TAG, "Requested to load more items");
									this._mySimpleItemLoader.LoadMoreItems(this.ItemsPerPage);
									// In grid mode _gridviewAdapter is unset until here, so it is
									// read from the view first.
									_gridviewAdapter = (GridChangeShowListAdapter)_gridview.Adapter;
									_gridviewAdapter.NotifyDataSetChanged();
									_gridview.InvalidateViews();
								}
								else
								{
									_mySimpleItemLoader.IsBusy = true;
									Log.Info(TAG, "Requested to load more items");
									this._mySimpleItemLoader.LoadMoreItems(this.ItemsPerPage);
									_gridviewAdapter.NotifyDataSetChanged();
									_listview.InvalidateViews();
								}
							}
						}
					});
			}
			catch (System.Exception ex)
			{
				var a = ex.Message;
			}
		}
		const string TAG = "InfiniteScroll";
		private MySimpleItemLoader _mySimpleItemLoader;

		#region EventHandler
		/// <summary>
		/// e.Position indexes objMovieList, the full fetched list. The destination depends on the
		/// application label: one pair of labels opens MovieDetail with tracking, one label opens
		/// ShowDetail, one does nothing, and any other label opens ShowDetail and logs a Flurry
		/// timed event.
		/// </summary>
		protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			// Declared outside the try block so the error report can name the tapped title. It
			// stays empty if the failure happens before the lookup.
			string title = string.Empty;
			try
			{
				ShowList objmOvieList = new ShowList();

				objmOvieList = this.objMovieList[e.Position];
				title = objmOvieList.Title;

				// The title is stored in the shared AppSettings before the next activity starts.
				AppSettings.MovieTitle = title;
                if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Bollywood Cinema" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Bollywood Music")
                {

                    // For non-Tamil items MovieView keeps its earlier value, so the event below
                    // reuses the page-view name.
                    if (objMovieList[e.Position].Language == "Tamil")
                    {
                        MovieView = "Tamil movie" + objMovieList[e.Position].Title + " View";
                    }
                    System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
                    stopwatch.Start();
                    // Unlike the page-view event, this reading is in seconds rather than
                    // milliseconds.
                    double timeElapsed1 = stopwatch.Elapsed.TotalSeconds;
                    Insights.Track(MovieView, new Dictionary<string, string> { { MovieView, string.Concat(timeElapsed1) } });
                    Insights.Save();
                    var intent = new Intent(this, typeof(MovieDetail));
                    // Both extras are passed as strings under the keys Title and ShowId.
                    intent.PutExtra("Title", objmOvieList.Title.ToString());
                    intent.PutExtra("ShowId", objmOvieList.ShowID.ToString());
                    this.StartActivity(intent);
				 }
                else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Kids TV")
                {
                    var intent = new Intent(this, typeof(ShowDetail));
                    intent.PutExtra("Title", objmOvieList.Title.ToString());
                    intent.PutExtra("ShowId", objmOvieList.ShowID.ToString());
                    this.StartActivity(intent);
				}
                 else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Online Courses")
                {

                }
				 else
				{
                    var intent = new Intent(this, typeof(ShowDetail));
                    intent.PutExtra("Title", objmOvieList.Title.ToString());
                    intent.PutExtra("ShowId", objmOvieList.ShowID.ToString());
                    this.StartActivity(intent);
                    _flurryAgent.LogTimedEvent(title, true);
                }
				
			}
            catch (System.Exception e1)
            {
                _flurryAgent.onError(e1.Message, e1.StackTrace, title + "OnListItemClick in TamilShows activity: Device Name:" + Android.OS.Build.Model);
            }
		}

		#endregion
		#region Method
		/// <summary>
		/// Pairs with OnStop: each OnStartActivity call here is matched by OnStopActivity there,
		/// and a timed event for this activity is logged every time it starts.
		/// </summary>
		protected override void OnStart()
		{
			base.OnStart();
			// The activity is about to become visible.
			_flurryAgent.OnStartActivity(this);
			_flurryAgent.setLogEnabled(true);
			_flurryAgent.setReportLocation(true);
			_flurryAgent.OnPageView();
			_flurryAgent.setLogEvents(true);
			_flurryAgent.LogTimedEvent("TamilShows activity", true);
		}
		protected override void OnStop()
		{
			base.OnStop();
			_flurryAgent.OnStopActivity(this);
			// The activity is no longer visible (it is now "stopped")
		}
	
		/// <summary>
		/// Cancels the loading dialog if the activity is destroyed before the fetch completes, so
		/// the dialog does not outlive its activity.
		/// </summary>
		protected override void OnDestroy()
		{
			base.OnDestroy();
			// The activity is about to be destroyed.
			if (_progressDialog.IsShowing)
			{
				_progressDialog.Cancel();
			}
		}
		#endregion
	}

	/// <summary>
	/// Lists the audio tracks of one category and plays them in place. Tapping a row toggles
	/// playback of that row through the shared player, and long-pressing a row in list mode adds it
	/// to favorites.
	/// </summary>
	[Activity(Label = "Tamil Audios")]
	public class TamilTopAudios : Activity
	{

		#region Properties
		/// <summary>
		/// Category passed to OnlineShow.GetallAudios.
		/// </summary>
		int CatId = 19;
		private MediaPlayer mediaPlayer = new MediaPlayer();
		/// <summary>
		/// Fetched tracks. Positions from taps and from the context menu index this list directly.
		/// </summary>
		List<ShowLinks> objChapterList = new List<ShowLinks>();
		private FlurryAgent _flurryAgent = new FlurryAgent();
		ListView _listview;
		GridView _gridview;
		#endregion
		string MovieView;
		ProgressDialog _progressDialog;
		/// <summary>
		/// Shows a loading dialog while Worker_DoWork fetches. Unlike in TamilShows, this dialog
		/// gets no cancel settings.
		/// </summary>
		protected override void OnCreate(Bundle bundle)
		{
			try
			{
				base.OnCreate(bundle);
				_flurryAgent.setLogEnabled(true);
				_flurryAgent.setReportLocation(true);
				var video = Intent.GetStringExtra("KEY_SHOWID");
				BackgroundWorker worker = new BackgroundWorker();
				worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
				worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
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
			catch (System.Exception ex)
			{
				_flurryAgent.onError(ex.Message, ex.StackTrace, "TamilTopAudios activity:Device Name:" + Android.OS.Build.Model);
			}

		}
		private void Worker_DoWork(object sender, DoWorkEventArgs e)
		{
			// Copies the fetched sequence into a new list, off the UI thread.
			objChapterList = new List<ShowLinks>(OnlineShow.GetallAudios(CatId));

		}


		/// <summary>
		/// Builds the track UI only when an active, connected network exists; otherwise it shows a
		/// message in TopratedShowLists. The dialog is cancelled after either branch.
		/// </summary>
		private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				var activity = this;
				var fontFamily = activity.GetString(Resource.String.TextFontType);
				var MessageText = activity.GetString(Resource.String.MessageTextColor);
				Typeface Font1 = Typeface.CreateFromAsset(Application.Context.Assets, fontFamily);




				ConnectivityManager check;
				// "connectivity" is the system service name for ConnectivityManager.
				// ActiveNetworkInfo is null when no network is active, and the test below treats
				// that as offline.
				check = (ConnectivityManager)GetSystemService("connectivity");
				NetworkInfo network;
				network = check.ActiveNetworkInfo;





				if (network != null && network.IsConnected)
				{
					LoadMediaPlayerControls();
				}
				else
				{
					SetContentView(Resource.Layout.TopratedShowLists);

					TextView noVideosTextView = (TextView) FindViewById(Resource.Id.textview);


					noVideosTextView.Text = "No Internet Connection available";
					noVideosTextView.SetTextColor(Android.Graphics.Color.ParseColor(MessageText));
					noVideosTextView.SetTypeface(Font1, Android.Graphics.TypefaceStyle.Normal);
				}

				_progressDialog.Cancel();
			}
			catch (System.Exception ex)
			{
				_flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted inTamilTopAudios activity:Device Name:" + Android.OS.Build.Model);
			}

		}
		#region EventHandler
		/// <summary>
		/// Rechecks the network on every tap. When online, the tap records the item and its
		/// position in Constants, toggles playback, tracks the tap and saves it to audio history.
		/// </summary>
		protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			try
			{
				ConnectivityManager check;
				check = (ConnectivityManager)GetSystemService("connectivity");
				NetworkInfo network;
				network = check.ActiveNetworkInfo;

				if (network != null && network.IsConnected)
				{
					ShowLinks showLink = new ShowLinks();

					// PlayOrPause and Play read Constants.selecteditem, so it must be set before
					// PlayOrPause is called.
					Constants.selecteditem = objChapterList[e.Position];


					Constants.SelectedSongPosition = e.Position;
					PlayOrPause();



					// As in TamilShows, non-Tamil items keep the previous MovieView name.
					if (objChapterList[e.Position].Language == "Tamil")
					{
						this.MovieView = "Tamil Newrelease audio song " + objChapterList[e.Position].Title + " play";
					}
					System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
					stopwatch.Start();
					double timeElapsed1 = stopwatch.Elapsed.TotalSeconds * 1000;
					Insights.Track(this.MovieView, new Dictionary<string, string> { { this.MovieView, string.Concat(timeElapsed1) } });
					Insights.Save();

					// History receives ShowID and Rating as strings, alongside the title and link
					// URL.
					new History().SaveAudioHistory(Constants.selecteditem.ShowID.ToString(), Constants.selecteditem.Title, Constants.selecteditem.LinkUrl, Constants.selecteditem.Rating.ToString());

				}
				else
				{
					Toast.MakeText(this, "No Internet Connnection Available", ToastLength.Long).Show();
				}
				// This runs whether or not the device is online, so when offline it reports the
				// item selected by an earlier tap.
				_flurryAgent.LogTimedEvent(OnlineShow.GetMovieTitle(Constants.selecteditem.ShowID.ToString()) + "_" + Constants.selecteditem.Title + "- TamilTopAudio song ", true);
			}
			catch (System.Exception e1)
			{
				// The null check lets the report be built even when no item has ever been
				// selected.
				_flurryAgent.onError(e1.Message, e1.StackTrace, (Constants.selecteditem != null ? Constants.selecteditem.Title : string.Empty) + "OnListItemClick event in TamilTopAudios activity:Device Name:" + Android.OS.Build.Model);
			}
		}

		/// <summary>
		/// Stops the player only if it is playing, then releases and clears the shared player so
		/// the next Play creates a new one.
		/// </summary>
		public void StopPlayer()
		{
			try
			{
				if (Constants.mediaPlayer != null)
				{
					if (Constants.mediaPlayer.IsPlaying)
					{
						Constants.mediaPlayer.Stop();
					}

					Constants.mediaPlayer.Release();
					Constants.mediaPlayer = null;
				}
			}
			catch (System.Exception ex)
			{
				_flurryAgent.onError(ex.Message, ex.StackTrace, "StopPlayer method in TamilTopAudios activity");

			}
		}

		/// <summary>
		/// Reuses the shared player after Reset, which returns it to the idle state where
		/// SetDataSource is allowed, or creates a player if none exists.
		/// </summary>
		private void Play()
		{
			try
			{
				if (Constants.mediaPlayer == null)
				{
					Constants.mediaPlayer = new MediaPlayer();
				}
				else
				{
					Constants.mediaPlayer.Reset();
				}
				Constants.mediaPlayer.SetDataSource(Constants.selecteditem.LinkUrl);
				// PrepareAsync buffers the stream off the UI thread, and playback starts once the
				// player reports that it is prepared.
				Constants.mediaPlayer.Prepared -= OnPlayerPrepared;
				Constants.mediaPlayer.Prepared += OnPlayerPrepared;
				Constants.mediaPlayer.PrepareAsync();
				// The Completion handler is removed before it is added, so a reused player reloads
				// the controls once at the end of a track.
				Constants.mediaPlayer.Completion -= OnPlayerCompletion;
				Constants.mediaPlayer.Completion += OnPlayerCompletion;
			}
			catch (System.Exception ex)
			{
				// Any failure drops the shared reference, so the next Play starts from a new
				// player.
				Constants.mediaPlayer = null;
				_flurryAgent.onError(ex.Message, ex.StackTrace, "Play Method in TamilTopAudios activity:Device Name:" + Android.OS.Build.Model);
			}
		}
		private void OnPlayerPrepared(object sender, EventArgs e)
		{
			((MediaPlayer)sender).Start();
		}
		/// <summary>
		/// At the end of a track the status goes back to play and the controls are rebuilt to show
		/// it.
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
		/// Toggles on the tapped item's own Status. "play" sets the shared status to pause,
		/// rebuilds the controls, then starts Play. Any other value sets the status to play and
		/// pauses the player if it is playing.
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
					{
						Constants.mediaPlayer.Pause();

					}

				}

			}
			catch (System.Exception ex)
			{
				_flurryAgent.onError(ex.Message, ex.StackTrace, "PlayOrPause Method in TamilTopAudios activity:Device Name:" + Android.OS.Build.Model);
			}
		}

		/// <summary>
		/// Rebuilds the whole content view on each call, with a new ShowLinksAdapter over
		/// objChapterList and a new ItemClick handler, so it refreshes the play/pause state after
		/// taps and when a track ends. The width in dp is also published in
		/// Constants.SelectedSongStatus.
		/// </summary>
		public void LoadMediaPlayerControls()
		{
			try
			{
				var metrics = Resources.DisplayMetrics;
				var widthInDp = ConvertPixelsToDp(metrics.WidthPixels);
				var heightInDp = ConvertPixelsToDp(metrics.HeightPixels);

				Constants.SelectedSongStatus = widthInDp;

				if (widthInDp >= 600)
				{
					SetContentView(Resource.Layout.TabGrid);

					_gridview = FindViewById<GridView>(Resource.Id.gridview);
					_gridview.Adapter = new ShowLinksAdapter(this, objChapterList);
					_gridview.ItemClick += OnListItemClick;

					if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
					{


						if (widthInDp >= 900)
						{

							_gridview.SetNumColumns(3);
						}
						else
						{
							_gridview.SetNumColumns(2);
						}
					}
					else
					{
						_gridview.SetNumColumns(2);
					}

				}
				else
				{

					// Only the list branch is posted through RunOnUiThread. It also registers the
					// list for the long-press context menu, which the grid never gets.
					RunOnUiThread(() =>
						{
							SetContentView(Resource.Layout.TopratedShowList);

							_listview = FindViewById<ListView>(Resource.Id.Toprated);
							_listview.Adapter = new ShowLinksAdapter(this, objChapterList);



							RegisterForContextMenu(_listview);
							_listview.ItemClick += OnListItemClick;
						});


				}



				this.MovieView = "Tamil Newrelease music page view";

				System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
				stopwatch.Start();
				double timeElapsed1 = stopwatch.Elapsed.TotalSeconds * 1000;
				Insights.Track(this.MovieView, new Dictionary<string, string> { { this.MovieView, string.Concat(timeElapsed1) } });
				Insights.Save();


			}
			catch (System.Exception ex)
			{
				_flurryAgent.onError(ex.Message, ex.StackTrace, "LoadMediaPlayerControls Method in TamilTopAudios activity:Device Name:" + Android.OS.Build.Model);
			}
		}

		/// <summary>
		/// Same truncating conversion as in TamilShows.
		/// </summary>
		private int ConvertPixelsToDp(float pixelValue)
		{

			var pipToDp = (int)(pixelValue / Resources.DisplayMetrics.Density);
			return pipToDp;
		}

		#endregion

		#region Method
		/// <summary>
		/// The menu item id is set to the row position, and OnContextItemSelected uses it as the
		/// index into objChapterList.
		/// </summary>
		public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
		{

			try
			{
				var info = (AdapterView.AdapterContextMenuInfo)menuInfo;
				menu.Add(0, info.Position, 1, "add to Favorite");
			}
			catch (System.Exception OCE)
			{
				_flurryAgent.onError(OCE.Message, OCE.StackTrace, "OnCreateContextMenu Method in TamilTopAudios activity:Device Name:" + Android.OS.Build.Model);
			}
		}
		public override bool OnContextItemSelected(IMenuItem item)
		{
			try
			{

				// This also replaces the shared selected item that playback reads.
				Constants.selecteditem = objChapterList[item.ItemId];

				FavoritesManager.SaveFavoriteSongs(Constants.selecteditem.LinkType);


			}
			catch (System.Exception OCE)
			{
				_flurryAgent.onError(OCE.Message, OCE.StackTrace, "OnContextItemSelected Method in TamilTopAudios activity:Device Name:" + Android.OS.Build.Model);
			}

			// Returns true even after a failure, so the selection is always treated as handled.
			return true;
		}
		/// <summary>
		/// Same Flurry session start and timed event as in TamilShows, paired with OnStopActivity
		/// in OnStop.
		/// </summary>
		protected override void OnStart()
		{
			base.OnStart();
			_flurryAgent.OnStartActivity(this);
			_flurryAgent.setLogEnabled(true);
			_flurryAgent.setReportLocation(true);
			_flurryAgent.OnPageView();
			_flurryAgent.setLogEvents(true);
			_flurryAgent.LogTimedEvent("TamilTopAudios activity", true);
		}
		protected override void OnStop()
		{
			base.OnStop();
			_flurryAgent.OnStopActivity(this);
			// The activity is no longer visible (it is now "stopped")
		}
		#endregion
	}
}
