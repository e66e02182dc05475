/*
 * Shows the top-rated show list for the running app, choosing layout, adapter and click target
 * from the application label. OnCreate starts a BackgroundWorker that fills objMovieList while a
 * cancellable progress dialog is shown. The completion handler builds a grid (width of at least
 * 600 dp) or a list, binds it and closes the dialog. For one pair of labels the list is paged
 * through MySimpleItemLoader, and KeepScrollingInfinitely loads more near the end. When
 * ProjectName matches one label, a context menu deletes entries and rebinds the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;
using OnlineVideos.Entities;
using OnlineVideos.Data;
using System.ComponentModel;
using Common.Library;
using flurry;
using Android.Content.PM;
using System.Diagnostics;
using Android.Graphics;
using Xamarin;
using OnlineVideos.Library;
using OnlineVideos.UI;

namespace OnlineVideos.Control
{
	[Activity]
	public class TopratedShows : Android.App.Activity
	{
		private FlurryAgent _flurryAgent = new FlurryAgent();
		/// <summary>
		/// Filled once by Worker_DoWork. Later it is indexed by click position and by context-menu
		/// item id, and shrunk by OnContextItemSelected.
		/// </summary>
		private List<ShowList> objMovieList = new List<ShowList>();
		/// <summary>
		/// Event name and dictionary key for Insights tracking. It is overwritten by the completion
		/// handler and by some click branches.
		/// </summary>
		private string MovieView;
		private ListView listView;
		private GridView gridview;
		/// <summary>
		/// Used only in the paged branch of worker_RunWorkerCompleted. The other branches bind
		/// adapters directly to objMovieList and never attach the scroll handler.
		/// </summary>
		private MySimpleItemLoader _mySimpleItemLoader;
		private GridChangeShowListAdapter _gridviewAdapter;
		private readonly object _scrollLockObject = new object();
		private ProgressDialog _progressDialog;
		/// <summary>
		/// Page size: the first page and each infinite-scroll step add this many items to the
		/// loader.
		/// </summary>
		private const int ItemsPerPage = 24;
		/// <summary>
		/// How many rows from the end of the loaded items the view must reach before the next page
		/// is requested.
		/// </summary>
		private const int LoadNextItemsThreshold = 6;
		private const string TAG = "InfiniteScroll";
		private DisplayMetrics metrics;
		/// <summary>
		/// Screen width in density-independent pixels. It selects grid versus list (600) and two
		/// versus three landscape columns (900), here and in the scroll and delete handlers.
		/// </summary>
		private int widthInDp;
		private int heightInDp;

		protected override void OnCreate(Bundle bundle)
		{
			try
			{
				base.OnCreate(bundle);
				GAService.GetGASInstance().Track_App_Page("TopratedShows");

				_flurryAgent.setLogEnabled(true);
				_flurryAgent.setReportLocation(true);


				RequestWindowFeature(WindowFeatures.NoTitle);
				Window.ClearFlags(WindowManagerFlags.Fullscreen);

				// ProjectName is set from the same application label that later picks layouts, and
				// it gates context-menu registration.
				AppSettings.ProjectName = PackageManager.GetApplicationLabel(ApplicationInfo);

				BackgroundWorker Worker = new BackgroundWorker();
				Worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
				Worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
				// The worker is started before the dialog exists. Its completion event is posted
				// back to the UI thread, so it runs after OnCreate returns, when _progressDialog
				// is already set.
				Worker.RunWorkerAsync();
				if (_progressDialog == null)
				{
					_progressDialog = ProgressDiaLog.createProgressDialog(this);
					_progressDialog.Show();
					_progressDialog.SetCancelable(true);
					_progressDialog.SetCanceledOnTouchOutside(false);
					// Cancelling by back press only dismisses the dialog through
					// ProgressDialogCancel. The worker keeps running and still builds the view
					// when it completes.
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
				_flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in TopratedShows activity:Device Name:" + Android.OS.Build.Model);

			}
		}

		private void Worker_DoWork(object sender, DoWorkEventArgs e)
		{
			// Runs off the UI thread and touches no views. Distinct relies on ShowList's equality
			// to drop repeated entries before any adapter sees the list.
			objMovieList = OnlineShow.GetTopratedListShows().Distinct().ToList();
		}

		/// <summary>
		/// Runs on the UI thread once the data is in. An empty list gets a message view instead of
		/// an adapter. In every case the progress dialog is cancelled at the end if still visible.
		/// </summary>
		private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{

			metrics = Resources.DisplayMetrics;
			// For example, 1600 px at density 2.0 gives 800 dp: a grid, with three columns in
			// landscape only at 900 dp or more.
			widthInDp = ConvertPixelsToDp(metrics.WidthPixels);
			heightInDp = ConvertPixelsToDp(metrics.HeightPixels);

			if (objMovieList.Count != 0)
			{
				if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Bollywood Cinema" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Bollywood Music")
				{
					if (widthInDp >= 600)
					{
						SetContentView(Resource.Layout.TopRatedGrid);
						gridview = FindViewById<GridView>(Resource.Id.gridview);
						// The loader wraps the full list and exposes it page by page. The first
						// LoadMoreItems call gives 24 items, so the adapter starts with at most
						// that many.
						_mySimpleItemLoader = new MySimpleItemLoader(objMovieList);
						_mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
						_gridviewAdapter = new GridChangeShowListAdapter(this, _mySimpleItemLoader);
						gridview.Adapter = _gridviewAdapter;
						gridview.ItemClick += OnListItemClick;
						// Only this paged branch hooks Scroll. The other branches bind the whole
						// list at once.
						gridview.Scroll += KeepScrollingInfinitely;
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
						SetContentView(Resource.Layout.TopratedShowList);
						listView = FindViewById<ListView>(Resource.Id.Toprated);
						_mySimpleItemLoader = new MySimpleItemLoader(objMovieList);
						_mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
						_gridviewAdapter = new GridChangeShowListAdapter(this, _mySimpleItemLoader);

						listView.Adapter = _gridviewAdapter;
						listView.ItemClick += OnListItemClick;
						listView.Scroll += KeepScrollingInfinitely;
					}
					MovieView = "Hindi Newrelease movie view";
					//Track Insights
					Stopwatch stopwatch = new Stopwatch();
					stopwatch.Start();
					var elapsedTime = stopwatch.Elapsed.TotalSeconds * 1000;
					string eventlable = MovieView;
					Dictionary<string, string> dict = new Dictionary<string, string>();
					dict.Add(MovieView, elapsedTime.ToString());
					Insights.Track(eventlable, dict);
					Insights.Save();

				}
				else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Kidz TV" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Story Time")
				{
					if (widthInDp >= 600)
					{
						SetContentView(Resource.Layout.TopRatedGrid);
						gridview = FindViewById<GridView>(Resource.Id.gridview);

						gridview.Adapter = new KidzListAdapter(this, objMovieList);
						gridview.ItemClick += OnListItemClick;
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
						// Context menus, and so OnContextItemSelected deletion, are registered
						// only for this project name. The other branches never register them.
						if (AppSettings.ProjectName == "Video Mix")
						{
							RegisterForContextMenu(gridview);
						}
					}
					else
					{
						SetContentView(Resource.Layout.TopratedShowList);
						listView = FindViewById<ListView>(Resource.Id.Toprated);

						listView.Adapter = new KidzListAdapter(this, objMovieList);
						listView.ItemClick += OnListItemClick;
						if (AppSettings.ProjectName == "Video Mix")
						{
							RegisterForContextMenu(listView);
						}
					}
				}
				else
				{
					if (widthInDp >= 600)
					{
						SetContentView(Resource.Layout.TopRatedGrid);
						gridview = FindViewById<GridView>(Resource.Id.gridview);

						gridview.Adapter = new ShowListAdapter(this, objMovieList);
						gridview.ItemClick += OnListItemClick;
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
				TopratedShows context = this;
				string textcolor = context.GetString(Resource.String.MessageTextColor);
				var typeface = Typeface.CreateFromAsset(Application.Context.Assets, context.GetString(Resource.String.TextFontType));
				SetContentView(Resource.Layout.TopRatedGrid);
				// The "no movies" message is added to the grid layout's LinearLayout rather than
				// replacing it, so the layout's own views stay in place.
				LinearLayout linear1 = (LinearLayout)FindViewById(Resource.Id._topRatedGidLinearLayout);
				TextView Message = new TextView(this);
				Message.Text = "No Movies available";
				Message.SetTextColor(Android.Graphics.Color.ParseColor(textcolor));
				Message.SetTypeface(typeface, TypefaceStyle.Normal);
				Message.Gravity = GravityFlags.Center;
				Message.SetPadding(0, 300, 0, 50);
				Message.SetTextSize(Android.Util.ComplexUnitType.Dip, 20);
				linear1.AddView(Message);
			}
			if (_progressDialog.IsShowing)
			{
				_progressDialog.Cancel();
			}
		}



		/// <summary>
		/// Divides by the display density and truncates toward zero. For example, 1080 px at
		/// density 3.0 gives 360 dp, while 1081 px gives 360 as well.
		/// </summary>
		private int ConvertPixelsToDp(float pixelValue)
		{
			var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
			return dp;
		}





		/// <summary>
		/// Fires on every scroll of the paged view. A new page is requested only when the loader
		/// can load more and is not busy. IsBusy is set true before LoadMoreItems to block repeat
		/// requests from rapid scroll events.
		/// </summary>
		private void KeepScrollingInfinitely(object sender, AbsListView.ScrollEventArgs args)
		{
			try
			{
				RunOnUiThread(() =>
				{
					lock (_scrollLockObject)
					{
						bool expression;
						// Once the view holds every item in objMovieList, the target becomes total
						// + 6. The last visible index can never reach that, so paging stops.
						if (args.TotalItemCount == objMovieList.Count)
						{
							expression = (args.FirstVisibleItem + args.VisibleItemCount) >= (args.TotalItemCount + LoadNextItemsThreshold);
						}
						else
						{
							// Otherwise the view loads when within 6 items of the end. For
							// example, with 24 items shown, first visible 15 and 4 visible gives
							// 19 >= 18, which triggers the next page.
							expression =
							   (args.FirstVisibleItem + args.VisibleItemCount) >=
							   (args.TotalItemCount - LoadNextItemsThreshold);
						}
						if (expression && _mySimpleItemLoader.CanLoadMoreItems && _mySimpleItemLoader.IsBusy == false)
						{
							// Grid or list is chosen by the same 600 dp rule as in the completion
							// handler, so the view invalidated is the one that was bound.
							if (widthInDp >= 600)
							{
								_mySimpleItemLoader.IsBusy = true;
								Log.Info(TAG, "Requested to load more items");
								_mySimpleItemLoader.LoadMoreItems(ItemsPerPage);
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
				});
			}
			catch (Exception ex)
			{
				throw new HockeyAppSampleException(ex.Message);
			}
		}

		/// <summary>
		/// Opens a detail activity chosen by application label, passing the clicked show's title
		/// and id as extras. e.Position indexes objMovieList directly. Exceptions are reported and
		/// rethrown as HockeyAppSampleException carrying only the message.
		/// </summary>
		protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			var title = string.Empty;
			try
			{
				ShowList objShowList = new ShowList();
				objShowList = objMovieList[e.Position];
				AppSettings.MovieTitle = objShowList.Title;
				if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Bollywood Cinema")
				{
					if (objMovieList[e.Position].Language == "Hindi")
					{
						// MovieView only changes here for Hindi entries. For other languages the
						// previous value is tracked as the event name and key.
						MovieView = "Hindi Newrelease movie " + objMovieList[e.Position].Title + " View";
					}
					//Track Insights
					Stopwatch stopwatch = new Stopwatch();
					stopwatch.Start();
					var elapsedTime = stopwatch.Elapsed.TotalSeconds;
					string eventlable = MovieView;
					Dictionary<string, string> dict = new Dictionary<string, string>();
					dict.Add(MovieView, elapsedTime.ToString());
					Insights.Track(eventlable, dict);
					Insights.Save();

					Intent intent = new Intent(this, typeof(MovieDetail));
					intent.SetFlags(ActivityFlags.SingleTop);
					intent.PutExtra("Title", objShowList.Title.ToString());
					intent.PutExtra("ShowId", objShowList.ShowID.ToString());
					StartActivity(intent);
				}
				else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Kidz TV" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Animation Planet")
				{
					Intent intent = new Intent(this, typeof(ShowDetail));
					intent.PutExtra("Title", objShowList.Title.ToString());
					intent.PutExtra("ShowId", objShowList.ShowID.ToString());
					StartActivity(intent);
				}
				else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Online Courses" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Driving Test")
				{
					GAService.GetGASInstance().Track_App_Event(GAEventCategory.Category1, "Toprated \"" + AppSettings.MovieTitle + "\" show viewed");
					MovieView = "Toprated movie " + objMovieList[e.Position].Title + " View";
					//Track Insights
					Stopwatch stopwatch = new Stopwatch();
					stopwatch.Start();
					var elapsedTime = stopwatch.Elapsed.TotalSeconds;
					string eventlable = MovieView;
					Dictionary<string, string> dict = new Dictionary<string, string>();
					dict.Add(MovieView, elapsedTime.ToString());
					Insights.Track(eventlable, dict);
					Insights.Save();

					Intent intent = new Intent(this, typeof(SubjectDetail));
					intent.PutExtra("Title", objShowList.Title.ToString());
					intent.PutExtra("ShowId", objShowList.ShowID.ToString());
					StartActivity(intent);
				}
				else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "World Dance" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Fitness Tube")
				{
					Intent intent = new Intent(this, typeof(ShowVideo));
					intent.PutExtra("Title", objShowList.Title.ToString());
					// This target reads the id under the extra name KEY_SHOWID instead of ShowId.
					intent.PutExtra("KEY_SHOWID", objShowList.ShowID.ToString());
					StartActivity(intent);
				}
				else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Vedic Prayers" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Story Time")
				{
					Intent intent = new Intent(this, typeof(VedicDetails));
					intent.PutExtra("Title", objShowList.Title.ToString());
					intent.PutExtra("ShowId", objShowList.ShowID.ToString());
					// Only this branch passes SubTitle, and ToString throws if it is null. That is
					// caught below and rethrown.
					intent.PutExtra("SubTitle", objShowList.SubTitle.ToString());
					StartActivity(intent);
				}
				else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Video Mix")
				{
					Intent intent = new Intent(this, typeof(VideoMixDetails));
					intent.PutExtra("Title", objShowList.Title.ToString());
					intent.PutExtra("ShowId", objShowList.ShowID.ToString());
					StartActivity(intent);
				}
				else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Yoga_Health" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Recipe Shows")
				{
					Intent intent = new Intent(this, typeof(YogaDetails));
					intent.PutExtra("Title", objShowList.Title.ToString());
					intent.PutExtra("ShowId", objShowList.ShowID.ToString());
					StartActivity(intent);
				}
				else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Video Games")
				{
					Intent intent = new Intent(this, typeof(GameDetails));
					intent.PutExtra("Title", objShowList.Title.ToString());
					intent.PutExtra("ShowId", objShowList.ShowID.ToString());
					StartActivity(intent);
				}
				else
				{
					Intent intent = new Intent(this, typeof(ShowDetail));
					intent.PutExtra("Title", objShowList.Title.ToString());
					intent.PutExtra("ShowId", objShowList.ShowID.ToString());
					StartActivity(intent);
				}
				_flurryAgent.LogTimedEvent(objShowList.Title, true);
			}
			catch (Exception ex)
			{
				GAService.GetGASInstance().Track_App_Exception(ex.StackTrace, false);
				throw new HockeyAppSampleException(ex.Message);
			}
		}

		/// <summary>
		/// The menu item's id is set to the clicked position, which is how OnContextItemSelected
		/// finds the entry to delete.
		/// </summary>
		public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
		{
			try
			{
				var info = (AdapterView.AdapterContextMenuInfo)menuInfo;
				menu.Add(0, info.Position, 1, "Delete Mix");
			}
			catch (Exception ex)
			{
				GAService.GetGASInstance().Track_App_Exception(ex.StackTrace, false);
				throw new HockeyAppSampleException(ex.Message);
			}
		}

		/// <summary>
		/// item.ItemId is the list position stored by OnCreateContextMenu. The entry is removed
		/// from storage and from objMovieList, then the view is rebound with a fresh
		/// ShowListAdapter, or replaced by a prompt if nothing remains. It always reports the
		/// selection as handled.
		/// </summary>
		public override bool OnContextItemSelected(IMenuItem item)
		{
			try
			{
				RunOnUiThread(() =>
				{
					var showid = objMovieList[item.ItemId].ShowID;
					// RemovieShowsForvideomix takes no arguments, so the id of the show to remove
					// is placed in AppSettings.ShowID before the call.
					AppSettings.ShowID = showid.ToString();

					OnlineVideos.Data.DownloadManager.RemovieShowsForvideomix();
					// Removal shifts later entries down by one, so positions from any
					// earlier-built menu no longer match. Rebinding below refreshes the rows to
					// the new indices.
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
						SetContentView(Resource.Layout.TopRatedGrid);
						LinearLayout linear1 = (LinearLayout)FindViewById(Resource.Id._topRatedGidLinearLayout);
						TextView Message = new TextView(this);
						Message.Text = "Create new video mix by click '+' icon on the menu Tab right of here.";
						Message.SetTextColor(Color.White);
						Message.Gravity = GravityFlags.Center;
						// Top padding of half the screen height in pixels pushes the prompt to
						// roughly mid-screen.
						Message.SetPadding(0, Resources.DisplayMetrics.HeightPixels / 2, 0, 0);
						Message.SetTextSize(Android.Util.ComplexUnitType.Dip, 25);
						linear1.AddView(Message);
					}
				});
			}
			catch (Exception ex)
			{
				GAService.GetGASInstance().Track_App_Exception(ex.StackTrace, false);
				throw new HockeyAppSampleException(ex.Message);
			}
			return true;
		}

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
		/// Cancels the progress dialog if it is still up, so it isn't left showing while the
		/// activity is torn down.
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
		/// Wraps caught exceptions for rethrowing from handlers. Only the message is kept; the
		/// original stack trace is not attached.
		/// </summary>
		public class HockeyAppSampleException : Exception
		{
			public HockeyAppSampleException(string msg)
				: base(msg)
			{
			}
		}

		#region ProgressDialogCancel
		public class ProgressDialogCancel : Java.Lang.Object, IDialogInterfaceOnCancelListener
		{
			readonly Context _context;
			readonly Android.App.Activity _activity;
			public ProgressDialogCancel(Context context, Android.App.Activity activity)
			{
				_context = context;
				_activity = activity;
			}
			/// <summary>
			/// Closes the progress dialog on cancel. It does not stop the background worker or
			/// change activity state.
			/// </summary>
			public void OnCancel(IDialogInterface dialog)
			{
				dialog.Dismiss();
			}
		}

		#endregion
	}



}
