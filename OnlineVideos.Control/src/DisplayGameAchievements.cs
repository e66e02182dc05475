/*
 * Lists every game achievement and opens the detail screen for the one tapped. OnCreate starts a
 * BackgroundWorker and a progress dialog, and Worker_DoWork fills objMovieList from
 * OnlineShow.GetGameAchievement. worker_RunWorkerCompleted then shows either a "No Achievements
 * available" message or a ListView bound to ShowAchievementAdapter over that same list.
 * OnListItemClick indexes the list by the clicked position and passes the achievement's name, show
 * id and achievement id as Intent extras to AchievementDescription.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using OnlineVideos.Entities;
using System.ComponentModel;
using OnlineVideos.Data;
using OnlineVideos.Library;
using Common.Library;
using Android.Graphics;

namespace OnlineVideos.Control
{
	[Activity (Label = "DisplayGameAchievements")]			
	public class DisplayGameAchievements : Activity
	{
		/// <summary>
		/// The adapter receives this same list object, so adapter positions and click positions
		/// refer to the same entries as long as the field is not reassigned.
		/// </summary>
		private   List<GameAchievement> objMovieList = new List<GameAchievement> ();
		private ListView listView;
		private GridView gridview;
		flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent ();
		private ProgressDialog _progressDialog;
		protected override void OnCreate (Bundle bundle)
		{
			try {
				base.OnCreate (bundle);


				_flurryAgent.setLogEnabled (true);
				_flurryAgent.setReportLocation (true);
				var worker = new BackgroundWorker ();


				worker.DoWork += new DoWorkEventHandler (this.Worker_DoWork);
				worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler (this.worker_RunWorkerCompleted);
				worker.RunWorkerAsync ();

				// The dialog is created on first use and reused afterwards, so a repeat call from
				// OnRestart shows the existing dialog again.
				if (_progressDialog == null) {
					_progressDialog = ProgressDiaLog.createProgressDialog (this);
					_progressDialog.Show ();
				} else {
					_progressDialog.Show ();
				}
			} catch (Exception ex) {
				_flurryAgent.onError (ex.Message, ex.StackTrace, "OnCreate method in ShowVideo activity: Device Name:" + Build.Model);
			}
		}


		private void Worker_DoWork (object sender, DoWorkEventArgs e)
		{
			try {
				var showId = this.Intent.GetStringExtra ("KEY_SHOWID");
				// The whole achievement list is loaded here, not a subset for one achievement.
				objMovieList = OnlineShow.GetGameAchievement();
				_progressDialog.Cancel ();
			} catch (Exception ex) {
				_progressDialog.Cancel ();
				_flurryAgent.onError (ex.Message, ex.StackTrace, "Worker_DoWork method in ShowVideo activity: Device Name:" + Build.Model);
			}
		}

		private void worker_RunWorkerCompleted (object sender, RunWorkerCompletedEventArgs e)
		{
			try {
				DisplayGameAchievements mes = this;
				string textFont = mes.GetString (Resource.String.TextFontType);
				string messagTextColor = mes.GetString (Resource.String.MessageTextColor);

				Typeface arialFont = Android.Graphics.Typeface.CreateFromAsset (Android.App.Application.Context.Assets,textFont); 

				DisplayMetrics matrics = this.Resources.DisplayMetrics;

				int pointX = ConvertPixelsToDp (matrics.WidthPixels);
				int pointY =ConvertPixelsToDp (matrics.HeightPixels);


				// Only the non-empty branch attaches OnListItemClick; when there are no rows, a
				// message layout replaces the list and there is nothing to tap.
				if (objMovieList.Count == 0) {
					SetContentView (Resource.Layout.TopratedShowLists);
					var textView = FindViewById<TextView> (Resource.Id.textview);
					textView.Text = "No Achievements available";

					textView.SetTextColor (Color.ParseColor(messagTextColor));
					textView.SetTypeface (arialFont, Android.Graphics.TypefaceStyle.Normal);
				} else {
					SetContentView (Resource.Layout.ShowListView);
					listView = base.FindViewById<ListView> (Resource.Id.menu);
					listView.Adapter = new ShowAchievementAdapter (this, objMovieList);
					listView.ItemClick += new EventHandler<Android.Widget.AdapterView.ItemClickEventArgs> (this.OnListItemClick);

				}

				_progressDialog.Cancel ();
			} catch (Exception ex) {
				_progressDialog.Cancel ();
				_flurryAgent.onError (ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in ShowCast activity:Device Name:" + Build.Model);
			}
			
		}
		private int ConvertPixelsToDp (float pixelValue)
		{
			var dp = (int)((pixelValue) / this.Resources.DisplayMetrics.Density);
			return dp;
		}



		/// <summary>
		/// e.Position indexes objMovieList directly, which works because the adapter is built over
		/// this list and returns the position as the item id.
		/// </summary>
		protected void OnListItemClick (object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
		{
			string key = string.Empty;
			try {
				GameAchievement objshow;
				objshow = objMovieList [e.Position];

				string title = objshow.AchievementName;
				key = title;

				// AppSettings.MovieTitle is set on every tap, before the label check below.
				AppSettings.MovieTitle = title;


				// Navigation happens only when the application label is exactly "Video Games";
				// otherwise a tap only records the title.
				if (this.PackageManager.GetApplicationLabel (this.ApplicationInfo) == "Video Games") {
					
					Intent intent = new Intent (this, typeof(AchievementDescription));
					// AchievementDescription reads "Title" for its header and "AchievementId" for
					// its query. Ids are sent as strings and parsed back there with
					// Convert.ToInt32.
					intent.PutExtra ("Title", objshow.AchievementName.ToString ());
					intent.PutExtra ("ShowId", objshow.ShowID.ToString ());
					intent.PutExtra ("AchievementId", objshow.AchievementId.ToString ());
					this.StartActivity (intent);
				} 
			}catch (Exception ex) {

				// The first argument here is the tapped achievement's name rather than the
				// exception message, so the logged error shows which item failed.
				_flurryAgent.onError (key, ex.Message, "OnListItemClick in TopratedShows activity :Device Name:" + Build.Model);
			}
		}
		
		
		
		protected override void OnStart ()
		{
			base.OnStart ();
			_flurryAgent.OnStartActivity (this);
			_flurryAgent.setLogEnabled (true);
			_flurryAgent.setReportLocation (true);
			_flurryAgent.OnPageView ();
			_flurryAgent.setLogEvents (true);
			_flurryAgent.LogTimedEvent ("ShowCast activity", true);
		}
		
		protected override void OnStop ()
		{
			base.OnStop ();
			_flurryAgent.OnStopActivity (this);
		}
		
		
		/// <summary>
		/// Re-running OnCreate reloads the full list and binds a new adapter each time the activity
		/// returns from the stopped state.
		/// </summary>
		protected override void OnRestart ()
		{
			base.OnRestart ();
			//Load data
			
			this.OnCreate (null);
		} 







	}
}
