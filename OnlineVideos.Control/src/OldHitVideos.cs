/*
 * Shows a paged list of old hit videos for the category in Constants.CatId and opens the chosen
 * one in the player. OnCreate fetches every link on a BackgroundWorker behind a progress dialog.
 * The completion handler picks a list or grid layout by screen width and hands the full collection
 * to a loader, which copies it into the adapters' backing collection thirty items at a time.
 * Scrolling near the end of the shown rows copies the next page, and the context menu adds or
 * removes favorites. The other adapters and the audio loader page a collection in the same way.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Database.Sqlite;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Common.Library;
using OnlineVideos.Data;
using OnlineVideos.Entities;
using OnlineVideos.Library;
using IMenu = Android.Views.IMenu;


namespace OnlineVideos.Control
{
	
	[Activity(Label = "OldHitVideos")]			
	 public class OldHitVideos : Android.App.Activity
	{
		/// <summary>
		/// Read once when the activity is created. Later changes to Constants.CatId do not affect
		/// this page.
		/// </summary>
		private int CatId = Constants.CatId;
		private flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();
		/// <summary>
		/// Holds every fetched link. The rows on screen are a prefix of it, so an adapter position
		/// indexes it directly. If the fetch fails it stays empty.
		/// </summary>
		ObservableCollection<ShowLinks> objChapterList = new ObservableCollection<ShowLinks>();
		private string MovieView;
		private ListView listView;
		private GridView gridview;
		private int widthInDp;
		private MySimpleVideoLoader _mySimpleItemLoader;
		private VideoShowAdapter _gridviewAdapter;
		/// <summary>
		/// Number of links copied into the adapter per load, both initially and on each
		/// scroll-triggered load.
		/// </summary>
		private const int ItemsPerPage = 30;
		/// <summary>
		/// Number of rows from the end of the shown rows at which the next page is requested.
		/// </summary>
		private const int LoadNextItemsThreshold = 6;
		private const string TAG = "InfiniteScroll";
		private readonly object _scrollLockObject = new object();
		private ProgressDialog _progressDialog;
		/// <summary>
		/// The worker starts before the dialog is shown. The dialog stays up until the completion
		/// handler cancels it after the views are built.
		/// </summary>
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			try
			{
				_flurryAgent.setLogEnabled(true);
				_flurryAgent.setReportLocation(true);
				BackgroundWorker worker = new BackgroundWorker();
				worker.DoWork += Worker_DoWork;
				worker.RunWorkerCompleted += worker_RunWorkerCompleted;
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
				_flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in TopSongs activity: Device Name:" + Build.Model);
			}
			
		}
		void Worker_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				// Replaces the empty field collection. Any exception is swallowed, so the page
				// then shows no rows and does not report an error.
				objChapterList = new ObservableCollection<ShowLinks>(OnlineShow.GetOldHitVideos(CatId));

			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Builds the UI only after the fetch finishes, so every handler below can assume
		/// objChapterList holds the final data.
		/// </summary>
		void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			DisplayMetrics displayMetrics = this.Resources.DisplayMetrics;
			widthInDp = ConvertPixelsToDp(displayMetrics.WidthPixels);
			int heightInDp = ConvertPixelsToDp(displayMetrics.HeightPixels);
			// At 600 dp or wider the grid layout is used. Example: 1600 px at density 2 gives 800
			// dp, so grid. 1080 px at density 3 gives 360 dp, so list.
			if (widthInDp >= 600)
			{
				SetContentView(Resource.Layout.TabGrid);
				gridview = FindViewById<GridView>(Resource.Id.gridview);
			}
			else
			{
				SetContentView(Resource.Layout.RecentShowList);
				listView = FindViewById<ListView>(Resource.Id.recent);
			}
			// The first page is loaded before the adapter is attached, so the view opens with up
			// to 30 rows.
			_mySimpleItemLoader = new MySimpleVideoLoader(objChapterList);
			_mySimpleItemLoader.LoadMoreItems(ItemsPerPage);

			if (widthInDp >= 600)
			{
				gridview.Adapter = new VideoShowAdapter(this, _mySimpleItemLoader);
				gridview.ItemClick += OnListItemClick;
				gridview.Scroll += KeepScrollingInfinitely;
				RegisterForContextMenu(gridview);
				// Landscape screens of 900 dp or more get three columns. Every other grid gets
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
				// Only the list branch stores the adapter in _gridviewAdapter. The grid branch
				// reads it back from the view when loading more.
				_gridviewAdapter = new VideoShowAdapter(this, _mySimpleItemLoader);
				listView.Adapter = _gridviewAdapter;
				listView.Scroll += KeepScrollingInfinitely;
				RegisterForContextMenu(listView);
				listView.ItemClick += OnListItemClick;
			}
			// Category 18 maps to the Telugu label and 19 to the Tamil label. Every other id is
			// tracked as Hindi.
			if (CatId == 18)
			{
				MovieView = "Telugu Oldhits songs page View";
			}
			else if (CatId == 19)
			{
				MovieView = "Tamil Oldhits songs pageView";
			}
			else
			{
				MovieView = "Hindi Oldhits songs page view";
			}
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			// The value sent is the stopwatch's elapsed seconds read right after Start.
			Xamarin.Insights.Track(MovieView, new Dictionary<string, string> { { MovieView, stopwatch.Elapsed.TotalSeconds.ToString() } });
			Xamarin.Insights.Save();
			_progressDialog.Cancel();
		}
		/// <summary>
		/// Divides physical pixels by the density factor and truncates. For example, 1080 px at
		/// density 2.625 gives 411 dp.
		/// </summary>
		private int ConvertPixelsToDp(float pixelValue)
		{
			return (int)(pixelValue / this.Resources.DisplayMetrics.Density);
		}

		/// <summary>
		/// Decides on every scroll event whether the visible rows reach within six of the end, and
		/// if so appends the next page.
		/// </summary>
		private void KeepScrollingInfinitely(object sender, Android.Widget.AbsListView.ScrollEventArgs args)
		{
			try
			{
				RunOnUiThread(() =>
				{
					// The lock serialises the threshold check and the load, together with the
					// IsBusy flag, so one scroll burst does not load a page twice.
					lock (_scrollLockObject)
					{
						var isWithinThreshold = false;

						// When every fetched link is already shown, the visible end would have to
						// pass the total by six, which a visible range cannot do, so nothing
						// loads.
						if (args.TotalItemCount == objChapterList.Count)
						{
							isWithinThreshold = (args.FirstVisibleItem + args.VisibleItemCount)
								>= (args.TotalItemCount + LoadNextItemsThreshold);
						}
						else
						{
							// Example: 60 shown of 100, first visible 40, 15 visible: 55 >= 54, so
							// the next 30 are loaded.
							isWithinThreshold = (args.FirstVisibleItem + args.VisibleItemCount)
								>= (args.TotalItemCount - LoadNextItemsThreshold);
						}

						if (isWithinThreshold && _mySimpleItemLoader.CanLoadMoreItems && !_mySimpleItemLoader.IsBusy)
						{
							if (widthInDp >= 600)
							{
								_mySimpleItemLoader.IsBusy = true;
								Log.Info(TAG, "Requested to load more items");
								_mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
								// In grid mode the adapter field was never assigned at setup, so
								// it is taken from the grid before notifying.
								_gridviewAdapter = (VideoShowAdapter)gridview.Adapter;
								_gridviewAdapter.NotifyDataSetChanged();
								gridview.InvalidateViews();
							}
							else
							{
								_mySimpleItemLoader.IsBusy = true;
								Log.Info(TAG, "Requested to load more items");
								_mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
								// The adapter reads the loader's collection live, so notifying is
								// enough to expose the appended rows.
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
		protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			try
			{
				// The selection is passed to the player and to the context handlers through the
				// static Constants.selecteditem, not through the intent.
				Constants.selecteditem = objChapterList[e.Position];
				if (Constants.mediaPlayer != null)
				{
					Constants.mediaPlayer.Stop();
				}
				// Any language other than Hindi or Telugu is tracked with the Tamil label.
				if (objChapterList[e.Position].Language == "Hindi")
				{
					MovieView = "Hindi Oldhits Video " + objChapterList[e.Position].Title + " View";
				}
				else if (objChapterList[e.Position].Language == "Telugu")
				{
					MovieView = "Telugu Oldhits Video " + objChapterList[e.Position].Title + " View";
				}
				else
				{
					MovieView = "Tamil Oldhits Video " + objChapterList[e.Position].Title + " View";
				}
				Stopwatch stopwatch = new Stopwatch();
				stopwatch.Start();
				// Elapsed seconds converted to milliseconds for the tracked value.
				double time = stopwatch.Elapsed.TotalSeconds * 1000;
				Xamarin.Insights.Track(MovieView, new Dictionary<string, string> { { MovieView, time.ToString() } });
				Xamarin.Insights.Save();
				History history = new History();
				// History is saved before the player starts, so the entry exists even if playback
				// fails.
				history.SaveVideoHistory(Constants.selecteditem.ShowID.ToString(), Constants.selecteditem.Title, Constants.selecteditem.LinkUrl);

				Intent intent = new Intent(this, typeof(YoutubePlayer));
					this.StartActivity(intent);
			}
			catch (Exception ex)
			{
				_flurryAgent.onError(ex.Message, ex.StackTrace, Constants.selecteditem.Title + "OnListItemClick event in TopSongs activity:Device Name:" + Build.Model);
			}
		}
		/// <summary>
		/// Returns true when Favourites.xml in the personal folder has a Show element whose id
		/// matches and a Songs child whose no matches LinkOrder. Returns false when the file is
		/// absent.
		/// </summary>
		public bool check(string ShowId, string LinkOrder)
		{
			string path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Favourites.xml");
			bool chk = false;
			XDocument xdoc = new XDocument();
			if (File.Exists(path))
			{
				var showelement = XDocument.Load(path).Root.Elements("Show").Where(i => i.Attribute("id").Value == ShowId).Elements("Songs").Where(i => i.Attribute("no").Value == LinkOrder).FirstOrDefault();
				if (showelement != null)
				{
					chk = true;
				}
				else
				{
					chk = false;
				}
			}
			return chk;
		}
		/// <summary>
		/// Each menu item's id is the row position, which OnContextItemSelected uses to index
		/// objChapterList. Group 0 holds favorite actions and group 2 the title edit.
		/// </summary>
		public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
		{
			try
			{
				ShowLinks link;
				AdapterView.AdapterContextMenuInfo info = (AdapterView.AdapterContextMenuInfo)menuInfo;
				// An app labelled "Video Mix" offers only the title edit and never a favorite
				// toggle.
				string appName = PackageManager.GetApplicationLabel(ApplicationInfo);
				if (appName == "Video Mix")
				{
					menu.Add(2, info.Position, 2, "Edit Video Title");
				}
				else
				{
					if (widthInDp < 600)
					{
						// The row object is a Java wrapper. Its Instance property is read by
						// reflection to reach the ShowLinks.
						Java.Lang.Object clickitem = ((ListView)v).GetItemAtPosition(info.Position);
						link = clickitem.GetType().GetProperty("Instance").GetValue(clickitem, null) as ShowLinks;
					}
					else
					{
						Java.Lang.Object clickitem = ((GridView)v).GetItemAtPosition(info.Position);
						link = clickitem.GetType().GetProperty("Instance").GetValue(clickitem, null) as ShowLinks;
					}
					// The label reflects the current state in Favourites.xml, and the selection
					// handler later branches on that label text.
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
				_flurryAgent.onError(ex.Message, ex.StackTrace, Constants.selecteditem.Title + "OnCreateContextMenu Method in ShowVideo activity:Device Name:" + Build.Model);
			}
		}
		public override bool OnContextItemSelected(IMenuItem item)
		{
			try
			{
				Constants.selecteditem = objChapterList[item.ItemId];

				// Only group 0 is handled here. Other groups fall through and still report the
				// item as handled.
				if (item.GroupId == 0)
				{

					// Compares the exact title text set in OnCreateContextMenu. Any other title in
					// group 0 is treated as a removal.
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
				_flurryAgent.onError(ex.Message, ex.StackTrace, Constants.selecteditem.Title + "OnContextItemSelected Method in ShowVideo activity:Device Name:" + Build.Model);
			}
			return true;
		}
		protected override void OnStart()
		{
			base.OnStart();

			// Starts the analytics session that OnStop ends, so the two calls stay paired with the
			// activity's visible lifetime.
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

	/// <summary>
	/// Pages a source collection into MySimpleItems, which the adapters read directly.
	/// CurrentPageValue always equals the number of items copied so far.
	/// </summary>
	public class MySimpleVideoLoader
	{
		private ObservableCollection<ShowLinks> Items;
		public ObservableCollection<ShowLinks> MySimpleItems { get; private set; }
		public bool CanLoadMoreItems { get; private set; }
		/// <summary>
		/// Set by callers before loading and cleared by LoadMoreItems on success. If the load
		/// throws, it stays true and blocks further loads.
		/// </summary>
		public bool IsBusy { get; set; }
		public int CurrentPageValue { get; set; }

		public MySimpleVideoLoader(ObservableCollection<ShowLinks> items)
		{
			MySimpleItems = new ObservableCollection<ShowLinks>();
			Items = items;
		}

		/// <summary>
		/// Copies indices CurrentPageValue up to CurrentPageValue plus itemsPerPage and skips any
		/// past the end. With 70 source items, the third call adds 10 and later calls add none.
		/// </summary>
		public void LoadMoreItems(int itemsPerPage)
		{
			try
			{
				IsBusy = true;

				for (int i = CurrentPageValue; i < CurrentPageValue + itemsPerPage; i++)
				{
					if (i <= Items.Count - 1)
					{
						ShowLinks objmovie = Items[i];
						MySimpleItems.Add(objmovie);
					}
				}

				// Set true after every call, however many items remain.
				CanLoadMoreItems = true;
				CurrentPageValue = MySimpleItems.Count;
				IsBusy = false;
			}
			catch (Exception ex)
			{
				string message = ex.Message;
			}

		}
	}

	/// <summary>
	/// Binds rows straight to the loader's visible collection, so Count grows as pages are loaded
	/// without copying items into the adapter.
	/// </summary>
	public class VideoShowAdapter : BaseAdapter<ShowLinks>
	{
		List<ShowLinks> items;
		public override int Count { get { return _mySimpleItemLoader.MySimpleItems.Count; } }

		public override ShowLinks this[int position] { get { return _mySimpleItemLoader.MySimpleItems[position]; } }

		private readonly MySimpleVideoLoader _mySimpleItemLoader;
		private readonly Context _context;

		public VideoShowAdapter(Context context, MySimpleVideoLoader mySimpleItemLoader)
		{
			_context = context;
			_mySimpleItemLoader = mySimpleItemLoader;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		/// <summary>
		/// Every bind reads the font name and colour from string resources and creates the typeface
		/// from assets anew.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			String TextFont = _context.GetString(Resource.String.TextFont);
			Typeface fontFace = Typeface.CreateFromAsset(Application.Context.Assets, TextFont);
			String TextFontColor = _context.GetString(Resource.String.TextFontColor);
			var item = _mySimpleItemLoader.MySimpleItems[position];
			View view = convertView;
			// A recycled view is reused as is. Only the title and image are rebound, so any other
			// field keeps its old content.
			view = convertView ?? LayoutInflater.From(_context).Inflate(Resource.Layout.ShowVideoAdapter, parent, false);
			var Title = view.FindViewById(Resource.Id.Title) as TextView;
			var ImageView = view.FindViewById(Resource.Id.imageview) as ImageView;
			Title.SetText(item.Title, TextView.BufferType.Normal);
			Title.SetTypeface(fontFace, TypefaceStyle.Normal);
			Title.SetTextColor(Android.Graphics.Color.ParseColor(TextFontColor));
			try
			{
				var webThumpimage = item.ThumbnailImage;
				var request = WebRequest.Create(webThumpimage);
				request.Method = OnlineVideos.Library.HttpMethod.Get;
				// The thumbnail is downloaded off the UI thread every time a row is bound, and set
				// if the row still shows it. If the download fails, the image is left as it was,
				// so a recycled view keeps its previous picture.
				ImageView.Tag = webThumpimage;
				Task.Run(async () =>
				{
					try
					{
						using (var response = (HttpWebResponse)await request.GetResponseAsync())
						using (var thumpstream = response.GetResponseStream())
						{
							// The bitmap is decoded on the worker thread, and only the view update
							// is posted to the UI thread. This requires the context to be an
							// Activity for the cast.
							var thumpBitmap = BitmapFactory.DecodeStream(thumpstream);
							((Android.App.Activity)_context).RunOnUiThread(() =>
							{
								if (ImageView.Tag != null && ImageView.Tag.ToString() == webThumpimage)
									ImageView.SetImageBitmap(thumpBitmap);
							});
						}
					}
					catch (Exception)
					{
					}
				});
			}
			catch (Exception)
			{

			}
			return view;
		}
	}
	/// <summary>
	/// Binds title rows from the same loader with a link layout and no thumbnail download.
	/// </summary>
	public class VideoLinksAdapter : BaseAdapter<ShowLinks>
	{
		List<ShowLinks> items;
		public override int Count { get { return _mySimpleItemLoader.MySimpleItems.Count; } }

		public override ShowLinks this[int position] { get { return _mySimpleItemLoader.MySimpleItems[position]; } }

		private readonly MySimpleVideoLoader _mySimpleItemLoader;
		private readonly Context _context;

		public VideoLinksAdapter(Context context, MySimpleVideoLoader mySimpleItemLoader)
		{
			_context = context;
			_mySimpleItemLoader = mySimpleItemLoader;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			String TextFont = _context.GetString(Resource.String.TextFont);
			Typeface fontFace = Typeface.CreateFromAsset(Application.Context.Assets, TextFont);
			String TextFontColor = _context.GetString(Resource.String.TextFontColor);
			var item = _mySimpleItemLoader.MySimpleItems[position];
			View view = convertView;
			view = convertView ?? LayoutInflater.From(_context).Inflate(Resource.Layout.VideoCustomLinkView, parent, false);
			var Title = view.FindViewById(Resource.Id.Title) as TextView;
			var image = view.FindViewById(Resource.Id.imageview1) as ImageView;

			Title.SetText(item.Title, TextView.BufferType.Normal);
			Title.SetTypeface(fontFace, TypefaceStyle.Normal);
			Title.SetTextColor(Android.Graphics.Color.ParseColor(TextFontColor));

			return view;
		}
	}
	
	/// <summary>
	/// Pages a List the same way as MySimpleVideoLoader. CurrentPageValue tracks the count copied,
	/// and errors are swallowed, leaving IsBusy set.
	/// </summary>
	[Activity(Label = "MySimpleAudioLoader")]			
	public class MySimpleAudioLoader
	{
		private List<ShowLinks> Items;
		public List<ShowLinks> MySimpleItems { get; private set; }
		public bool CanLoadMoreItems { get; private set; }
		public bool IsBusy { get; set; }
		public int CurrentPageValue { get; set; }

		public MySimpleAudioLoader(List<ShowLinks> items)
		{
			MySimpleItems = new List<ShowLinks>();
			Items = items;
		}

		public void LoadMoreItems(int itemsPerPage)
		{
			try
			{
				IsBusy = true;

				for (int i = CurrentPageValue; i < CurrentPageValue + itemsPerPage; i++)
				{
					if (i <= Items.Count - 1)
					{
						ShowLinks objmovie = Items[i];
						MySimpleItems.Add(objmovie);
					}
				}

				CanLoadMoreItems = true;
				CurrentPageValue = MySimpleItems.Count;
				IsBusy = false;
			}
			catch (Exception ex)
			{
				String message = ex.Message;
			}

		}
	}

	/// <summary>
	/// Title-only rows bound live to an audio loader's visible list, using the same layout and
	/// styling as VideoLinksAdapter.
	/// </summary>
	public class AudioLinksAdapter : BaseAdapter<ShowLinks>
	{
		List<ShowLinks> items;
		public override int Count { get { return _mySimpleItemLoader.MySimpleItems.Count; } }

		public override ShowLinks this[int position] { get { return _mySimpleItemLoader.MySimpleItems[position]; } }

		private readonly MySimpleAudioLoader _mySimpleItemLoader;
		private readonly Context _context;

		public AudioLinksAdapter(Context context, MySimpleAudioLoader mySimpleItemLoader)
		{
			_context = context;
			_mySimpleItemLoader = mySimpleItemLoader;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			String TextFont = _context.GetString(Resource.String.TextFont);
			Typeface fontFace = Typeface.CreateFromAsset(Application.Context.Assets, TextFont);
			String TextFontColor = _context.GetString(Resource.String.TextFontColor);
			var item = _mySimpleItemLoader.MySimpleItems[position];
			View view = convertView;
			view = convertView ?? LayoutInflater.From(_context).Inflate(Resource.Layout.VideoCustomLinkView, parent, false);
			var Title = view.FindViewById(Resource.Id.Title) as TextView;
			var image = view.FindViewById(Resource.Id.imageview1) as ImageView;

			Title.SetText(item.Title, TextView.BufferType.Normal);
			Title.SetTypeface(fontFace, TypefaceStyle.Normal);
			Title.SetTextColor(Android.Graphics.Color.ParseColor(TextFontColor));

			return view;
		}
	
}
}
