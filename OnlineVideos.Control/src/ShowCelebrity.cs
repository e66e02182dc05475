/*
 * Lists every stored celebrity profile and opens a detail screen for the one tapped. ShowCelebrity
 * opens the shared Constants.connection database and loads all CastProfile rows on a
 * BackgroundWorker behind a progress dialog. It then picks a layout: a message when there are no
 * rows, a grid on wide screens, or a list otherwise. ShowCelebrityAdapter draws each profile's
 * name and downloads its picture, scaled to 150 by 150, off the UI thread. The detail activity a
 * tap opens depends on the app's label, and Flurry records the session, page view and tapped
 * names.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using System.Collections.Generic;
using Android.Util;
using OnlineVideos.UI;
using SQLite;
using OnlineVideos.Entities;
using Common.Library;

namespace OnlineVideos.Control
{
	[Activity(Label = "ShowCelebrityAdapter")]
	public class ShowCelebrityAdapter : BaseAdapter<CastProfile>
	{
		/// <summary>
		/// Shares the activity's list, so its positions match the ones OnListItemClick reads.
		/// </summary>
		List<CastProfile> items;
		Activity context;
		public ShowCelebrityAdapter(Activity context, List<CastProfile> items)
		{
			this.context = context;
			this.items = items;
		}
		public override long GetItemId(int position)
		{
			return position;
		}
		public override CastProfile this[int position]
		{
			get { return items[position]; }
		}
		public override int Count
		{
			get { return items.Count; }
		}
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			View view = convertView;

			// Font and color are read from resources on every call, for each row drawn.
			string TextFont = context.GetString(Resource.String.TextFont);
			Typeface fontType = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, TextFont);
			string TextFontColor = context.GetString(Resource.String.TextFontColor);
			CastProfile item = items[position];

			view = (convertView ??
				context.LayoutInflater.Inflate(Resource.Layout.ShowCastView, parent, false)) as LinearLayout;
			var txt = view.FindViewById(Resource.Id.displaypersonname) as TextView;
			var imgv = view.FindViewById(Resource.Id.imageview) as ImageView;

			// The name is set before the download starts, so a row shows its text while the
			// picture loads.
			txt.SetText(item.Name, TextView.BufferType.Normal);
			txt.SetTypeface(fontType, TypefaceStyle.Normal);
			txt.SetTextColor(Color.ParseColor(TextFontColor));
			try
			{
				System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(item.FlickrPersonImageUrl);
				request.Method = "Get";
				// The position tag is compared when the bitmap arrives, so a recycled view that
				// now shows another row is not given this row's picture.
				imgv.Tag = position;
				System.Threading.Tasks.Task.Run(async () =>
				{
					try
					{
						using (var res = (System.Net.HttpWebResponse)await request.GetResponseAsync())
						using (var imageStream = res.GetResponseStream())
						{
							// Scaled to 150 by 150 on the worker thread, before moving to the UI
							// thread.
							var bitmap = scaleBitmap(BitmapFactory.DecodeStream(imageStream), 150, 150);
							context.RunOnUiThread(() =>
							{
								if ((int)imgv.Tag == position)
									imgv.SetImageBitmap(bitmap);
							});
						}
					}
					catch (Exception)
					{
					}
				});
			}
			catch (Exception ex)
			{

			}
			return view;
		}

		/// <summary>
		/// Draws the source into a new ARGB bitmap of the wanted size using separate x and y scale
		/// factors, so the aspect ratio is not kept: a 300 by 200 picture scaled to 150 by 150 uses
		/// factors 0.5 and 0.75.
		/// </summary>
		public static Bitmap scaleBitmap(Bitmap bitmap, int wantedWidth, int wantedHeight)
		{
			Bitmap output = Bitmap.CreateBitmap(wantedWidth, wantedHeight, Bitmap.Config.Argb8888);
			Canvas canvas = new Canvas(output);
			Matrix m = new Matrix();
			m.SetScale((float)wantedWidth / bitmap.Width, (float)wantedHeight / bitmap.Height);
			canvas.DrawBitmap(bitmap, m, new Paint());

			return output;
		}
	}



	[Activity(Label = "Social Celebrities")]
	public class ShowCelebrity : Activity
	{
		List<CastProfile> objCastList = new List<CastProfile>();
		private flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();
		int tabid;
		ListView listView;
		GridView gridview;
		private ProgressDialog _progressDialog;
		protected override void OnCreate(Bundle bundle)
		{
			try
			{
				base.OnCreate(bundle);
				// Setup Flurry Agent
				_flurryAgent.setLogEnabled(true);
				_flurryAgent.setReportLocation(true);

				 // The Facebook tab later queries this shared connection, so it is opened here
				 // before any detail screen starts.
				 Constants.connection = new SQLiteAsyncConnection(Constants.DataBaseConnectionstringForSqlite);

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
					_progressDialog.Show();

			}
			catch (Exception ex)
			{
				_flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in ShowCast activity:Device Name:" + Android.OS.Build.Model);
				string msg = ex.Message;
			}
		}
		private void Worker_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				// Waits on the async query inside the worker; on failure the list stays empty and
				// the completed handler shows the no-celebrity message.
				objCastList = Task.Run(async () =>
				{
					var s1 = await Constants.connection.Table<OnlineVideos.Entities.CastProfile>().ToListAsync();
					return s1;
				}).Result;

			}
			catch (Exception ex)
			{
				_progressDialog.Cancel();

				_flurryAgent.onError(ex.Message, ex.StackTrace, "Worker_DoWork method in ShowCast activity:Device Name:" + Android.OS.Build.Model);
			}
		}
		void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{

				Activity activity = this;
				string TextFontType = activity.GetString(Resource.String.TextFontType);
				string MessageTextColor = activity.GetString(Resource.String.MessageTextColor);
				Typeface fontType = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, TextFontType);

				DisplayMetrics displaymetrics = this.Resources.DisplayMetrics;

				// The dp width decides the layout, for example 1280 px at density 2 is 640 dp,
				// which takes the grid branch.
				int dpWidth = ConvertPixelsToDp(displaymetrics.WidthPixels);
				int dpHeight = ConvertPixelsToDp(displaymetrics.HeightPixels);

				if (objCastList.Count == 0)
				{
					SetContentView(Resource.Layout.TopratedShowLists);
					var txt = (TextView)FindViewById(Resource.Id.textview);
					txt.Text="No Celebrity available";
					txt.SetTextColor(Android.Graphics.Color.ParseColor(MessageTextColor));
					txt.SetTypeface(fontType, TypefaceStyle.Normal);
				}
				else
				{
                    //use this for gallery used in celebrity application .
                    if (dpWidth >= 600)
					{
						SetContentView(Resource.Layout.TabGrid);
						gridview = FindViewById<GridView>(Resource.Id.gridview);

						gridview.Adapter = new ShowCelebrityAdapter(this, objCastList);
						gridview.ItemClick += OnListItemClick;

						// Landscape screens of at least 900 dp get three columns, while narrower
						// landscape and all portrait wide screens get two; 960 dp landscape gives
						// 3 and 640 dp landscape gives 2.
						if (this.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
						{
							if (dpWidth >= 900)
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

					else if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Animation Planet")
					{
						//                    for Animation planet
						SetContentView(Resource.Layout.RecentShowList);
						listView = FindViewById<ListView>(Resource.Id.recent);

						listView.Adapter = new ShowCelebrityAdapter(this, objCastList);

					}
					else
					{
						//use this for gallery used in celebrity application .
						SetContentView(Resource.Layout.RecentShowList);
						listView = FindViewById<ListView>(Resource.Id.recent);

						listView.Adapter = new ShowCelebrityAdapter(this, objCastList);
						listView.ItemClick += OnListItemClick;
					}

				}
				// The dialog is closed on both the success and the failure path.
				_progressDialog.Cancel();
            }
			catch (Exception ex)
			{
				_progressDialog.Cancel();

				_flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in ShowCast activity:Device Name:" + Android.OS.Build.Model);

			}
		}

		private int ConvertPixelsToDp(float pixelValue)
		{
			var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
			return dp;
		}
		/// <summary>
		/// Opens CelebrityDetail for the "Social Celebrities" app and PersonGallery for "Kidz TV",
		/// each with the person's name and id as string extras; other labels open nothing, but the
		/// timed event is still logged.
		/// </summary>
		protected void OnListItemClick(object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
		{
			CastProfile objCastprofile = new CastProfile();
			try
			{
				objCastprofile = objCastList[e.Position];

				if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Social Celebrities")
				{
					var intent = new Intent(this, typeof(CelebrityDetail));
					intent.PutExtra("PersonName", ((object)objCastprofile.Name).ToString());
					intent.PutExtra("PersonId", objCastprofile.PersonID.ToString());
					StartActivity(intent);
				}
				else if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Kidz TV")
				{
					var intent = new Intent(this, typeof(PersonGallery));
					intent.PutExtra("PersonName", ((object)objCastprofile.Name).ToString());
					intent.PutExtra("PersonId", objCastprofile.PersonID.ToString());
					StartActivity(intent);
				}

				_flurryAgent.LogTimedEvent(objCastprofile.Name + " Gallery Watched", true);
			}
			catch (Exception ex)
			{
				_flurryAgent.onError(ex.Message, ex.StackTrace, objCastprofile.PersonID + "OnListItemClick event in ShowCast activity:Device Name:" + Android.OS.Build.Model);
			}
		}
		/// <summary>
		/// Starts the Flurry session and a timed "ShowCast activity" event each time the screen
		/// becomes visible; OnStop ends the session.
		/// </summary>
		protected override void OnStart()
		{
			base.OnStart();

			// Add Flurry Session Start
			_flurryAgent.OnStartActivity(this);
			// Setup Flurry Agent
			_flurryAgent.setLogEnabled(true);
			_flurryAgent.setReportLocation(true);
			//Log a page view.
			_flurryAgent.OnPageView();
			//Log a event for this activity
			_flurryAgent.setLogEvents(true);
			//Log a timed event named “ShowCast activity”.
			_flurryAgent.LogTimedEvent("ShowCast activity", true);
		}
		protected override void OnStop()
		{
			base.OnStop();
			_flurryAgent.OnStopActivity(this);
		}
	}
}
