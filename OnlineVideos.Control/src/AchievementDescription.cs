/*
 * Shows the details of one game achievement as a list screen. OnCreate builds a custom title bar
 * from the "Title" extra, then starts a BackgroundWorker and shows a progress dialog.
 * Worker_DoWork reads the "AchievementId" extra and fills objHelpList through LoadCheatCode, which
 * queries the GameAchievement table. worker_RunWorkerCompleted then shows either a "No data
 * available" message or a list bound to AchieveAdapter. objHelpList is written on the worker
 * thread and read only after the worker completes. ShowAchievementAdapter, declared here too,
 * renders achievement names for the DisplayGameAchievements list.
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
using System.Threading.Tasks;
using OnlineVideos.Entities;
using System.ComponentModel;
using OnlineVideos.Data;
using OnlineVideos.Library;
using Common.Library;
using Android.Graphics;


namespace OnlineVideos.Control
{
	[Activity (Label = "AchievementDescription")]			
	public class AchievementDescription : Activity
	{
		/// <summary>
		/// Starts empty, so if the load throws, the completion handler finds no rows and takes the
		/// message branch.
		/// </summary>
		private List<GameAchievement> objHelpList = new List<GameAchievement> ();

		private ListView listView;
		flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent ();
		private ProgressDialog _progressDialog;
		protected override void OnCreate (Bundle bundle)
		{
			try {
				base.OnCreate (bundle);
				string title = base.Intent.GetStringExtra ("Title");
				string showId = this.Intent.GetStringExtra ("ShowId");

			

				AchievementDescription mes = this;
				string headerTitleFontColor = mes.GetString (Resource.String.HeaderTitleFontColor);
				string detailHeaderTitleFont = mes.GetString (Resource.String.DetailHeaderTitleFont);

				Typeface arialFont = Android.Graphics.Typeface.CreateFromAsset (Android.App.Application.Context.Assets,detailHeaderTitleFont); 
				DisplayMetrics matrics = this.Resources.DisplayMetrics;

				int pointX = ConvertPixelsToDp (matrics.WidthPixels);
				int pointY = ConvertPixelsToDp (matrics.HeightPixels);

				// The custom title feature must be requested before SetContentView, and
				// Detail_title is installed as the title layout after it; that is why these three
				// calls come in this order.
				base.RequestWindowFeature (WindowFeatures.CustomTitle);
				SetContentView (Resource.Layout.RecentShowList);
				this.Window.SetFeatureInt (WindowFeatures.CustomTitle, Resource.Layout.Detail_title);

				var text = FindViewById<TextView> (Resource.Id.Title);
				text.Text = title;
				text.SetTypeface (arialFont, Android.Graphics.TypefaceStyle.Normal);
				text.SetTextColor (Color.ParseColor(headerTitleFontColor));


				BackgroundWorker worker = new BackgroundWorker ();

				worker.DoWork += new DoWorkEventHandler (this.Worker_DoWork);
				worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler (this.worker_RunWorkerCompleted);
				// RunWorkerAsync returns at once, so the dialog below is shown while the query
				// runs on a pool thread.
				worker.RunWorkerAsync ();

				// The dialog is created on first use only; when OnRestart calls OnCreate again,
				// the same dialog is shown again.
				if (_progressDialog == null) {
					_progressDialog = ProgressDiaLog.createProgressDialog (this);
					_progressDialog.Show ();
				} else {
					_progressDialog.Show ();
				}

			} catch (Exception ex) {
				// Setup failures are only reported to Flurry together with the device model, and
				// the activity stays open with whatever views were already set.
				_flurryAgent.onError (ex.Message, ex.StackTrace, "OnCreate method in ShowVideo activity: Device Name:" + Build.Model);
			}
		}


		private void Worker_DoWork (object sender, DoWorkEventArgs e)
		{
			try {
				// DisplayGameAchievements.OnListItemClick sends this extra as a string.
				// Convert.ToInt32 turns a missing (null) value into 0, and non-numeric text
				// throws, which the catch below reports.
				string achievementId = this.Intent.GetStringExtra ("AchievementId");
				objHelpList  = LoadCheatCode(achievementId);
				_progressDialog.Cancel ();
			} catch (Exception ex) {
				_progressDialog.Cancel ();
				_flurryAgent.onError (ex.Message, ex.StackTrace, "Worker_DoWork method in ShowVideo activity: Device Name:" + Build.Model);
			}
		}

		/// <summary>
		/// Runs after Worker_DoWork on the context that called RunWorkerAsync, so the content view
		/// can be replaced here.
		/// </summary>
		private void worker_RunWorkerCompleted (object sender, RunWorkerCompletedEventArgs e)
		{
			try {
				AchievementDescription mes = this;
				string textFont = mes.GetString (Resource.String.TextFontType);
				string messagTextColor = mes.GetString (Resource.String.MessageTextColor);

				Typeface arialFont = Android.Graphics.Typeface.CreateFromAsset (Android.App.Application.Context.Assets,textFont); 


				// With no rows, the whole content view switches to the TopratedShowLists message
				// layout rather than showing an empty list.
				if (objHelpList.Count == 0) {
					SetContentView (Resource.Layout.TopratedShowLists);
					var textView = FindViewById<TextView> (Resource.Id.textview);
					textView.Text = "No data available";

					textView.SetTextColor (Color.ParseColor(messagTextColor));
					textView.SetTypeface (arialFont, Android.Graphics.TypefaceStyle.Normal);
				} else {
					SetContentView (Resource.Layout.RecentShowList);
					listView = base.FindViewById<ListView> (Resource.Id.recent);
					listView.Adapter = new AchieveAdapter (this, objHelpList);
				}

				_progressDialog.Cancel ();

			} catch (Exception ex) {
				_flurryAgent.onError (ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in PersonDescription activity: Device Name:" + Build.Model);
			}
			
		}
		/// <summary>
		/// Divides pixels by the screen density and truncates the result: 1080 px at density 2.625
		/// gives 411.43, which is returned as 411.
		/// </summary>
		private int ConvertPixelsToDp (float pixelValue)
		{
			var dp = (int)((pixelValue) / this.Resources.DisplayMetrics.Density);
			return dp;
		}
		/// <summary>
		/// Calling OnCreate again rebuilds the title bar and starts a fresh load each time the
		/// activity returns from the stopped state.
		/// </summary>
		protected override void OnRestart ()
		{
			base.OnRestart ();
			//Load data

			this.OnCreate (null);
		}

		protected override void OnStart ()
		{
			base.OnStart ();
			_flurryAgent.OnStartActivity (this);
			_flurryAgent.setLogEnabled (true);
			_flurryAgent.setReportLocation (true);
			_flurryAgent.OnPageView ();
			_flurryAgent.setLogEvents (true);
			_flurryAgent.LogTimedEvent ("ShowVideos activity", true);
		}
		
		protected override void OnStop ()
		{
			base.OnStop ();
			_flurryAgent.OnStopActivity (this);
		}

		/// <summary>
		/// Task.Run(...).Result blocks the worker thread until the async SQLite query returns the
		/// rows with this AchievementId. A query error surfaces as an AggregateException, which
		/// Worker_DoWork catches.
		/// </summary>
		private List<GameAchievement> LoadCheatCode(string pid){

			int achievementId = Convert.ToInt32 (pid);

			var achievementInfo = Task.Run(async () =>
			                           {
				return await Constants.connection.Table<GameAchievement> ()
					.Where (k => k.AchievementId == achievementId)
					.ToListAsync ();

			}).Result;

			// Keeps only rows whose Pointstitle is null and copies their name, points and
			// description into new objects. Rows are appended to the objHelpList field, which is
			// not cleared first, and that same list is returned.
			foreach (var item in achievementInfo) {
				GameAchievement achievement = new GameAchievement ();
				achievement.AchievementName = item.AchievementName;

				if (item.Pointstitle == null) {
					achievement.Points = item.Points;

					achievement.AchievementDescription = item.AchievementDescription;

					objHelpList.Add (achievement);
				}
			
			}

			return objHelpList;

		}




	}
	
	/// <summary>
	/// Binds GameAchievement items to HelpMenu rows and shows only each AchievementName. The item
	/// id is simply the position.
	/// </summary>
	[Activity (Label = "ShowAchievementAdapter")]			
	public class ShowAchievementAdapter : BaseAdapter<GameAchievement>
	{
		List<GameAchievement> items;
		Activity context;
		public ShowAchievementAdapter (Activity context, List<GameAchievement> items) : base ()
		{
			this.context = context;
			this.items = items;
		}
		
		public override long GetItemId (int position)
		{
			return position;
		}
		public override GameAchievement this [int position] {  get { return items [position]; } }
		public override int Count {  get { return items.Count; } }

		public override View GetView (int position, View convertView, ViewGroup parent)
		{

			string textFont = context.GetString(Resource.String.TextFont);
			string textFontColor = context.GetString (Resource.String.TextFontColor);

			Typeface arialFont = Android.Graphics.Typeface.CreateFromAsset (Android.App.Application.Context.Assets,textFont); 


			GameAchievement item = items [position];
			
			// The as cast applies only to the freshly inflated view; a recycled convertView is
			// used unchanged. Because the title text is rewritten on every call, reused rows show
			// the current item.
			View view = convertView ?? context.LayoutInflater.Inflate (Resource.Layout.HelpMenu, parent, false) as RelativeLayout;
			
			var item1 = view.FindViewById (Resource.Id.Title) as TextView;
			item1.SetText (item.AchievementName, TextView.BufferType.Normal);
			item1.SetTypeface (arialFont, Android.Graphics.TypefaceStyle.Normal);
			item1.SetTextColor (Color.ParseColor(textFontColor));
			
			return view;
		}		




	}
}
