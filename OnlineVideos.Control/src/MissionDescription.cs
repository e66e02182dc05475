/*
 * Shows the walkthrough and description of one game mission, the same way the achievement detail
 * screen works. OnCreate builds a custom title bar from the "Title" extra, then starts a
 * BackgroundWorker and a progress dialog. Worker_DoWork reads the "MissionId" extra and fills
 * objHelpList through LoadCheatCode, which queries the GameMissions table.
 * worker_RunWorkerCompleted then shows either a "No data available" message or a list bound to
 * MissionAdapter. objHelpList is written on the worker thread and read only after the worker has
 * completed.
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
	[Activity (Label = "MissionDescription")]			
	public class MissionDescription : Activity
	{
		/// <summary>
		/// Starts empty, so if the load throws, the completion handler finds no rows and shows the
		/// message layout.
		/// </summary>
		private List<GameMissions> objHelpList = new List<GameMissions> ();

		private ListView listView;
		flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent ();
		private ProgressDialog _progressDialog;
		protected override void OnCreate (Bundle bundle)
		{
			try {
				base.OnCreate (bundle);
				string title = base.Intent.GetStringExtra ("Title");
				string showId = this.Intent.GetStringExtra ("ShowId");



				MissionDescription mes = this;
				string headerTitleFontColor = mes.GetString (Resource.String.HeaderTitleFontColor);
				string detailHeaderTitleFont = mes.GetString (Resource.String.DetailHeaderTitleFont);

				Typeface arialFont = Android.Graphics.Typeface.CreateFromAsset (Android.App.Application.Context.Assets,detailHeaderTitleFont); 
				DisplayMetrics matrics = this.Resources.DisplayMetrics;

				int pointX = ConvertPixelsToDp (matrics.WidthPixels);
				int pointY = ConvertPixelsToDp (matrics.HeightPixels);

				// The custom title must be requested before SetContentView, and Detail_title is
				// set as the title layout after it.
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
				worker.RunWorkerAsync ();

				// Created on first use only; a restart that calls OnCreate again reuses and
				// re-shows the same dialog.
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
				// If the extra is missing, Convert.ToInt32 turns null into 0 and the query looks
				// for MissionId 0. Non-numeric text throws a FormatException, which the catch
				// below reports.
				string missionId = this.Intent.GetStringExtra ("MissionId");
				objHelpList  = LoadCheatCode(missionId);
				_progressDialog.Cancel ();
			} catch (Exception ex) {
				_progressDialog.Cancel ();
				_flurryAgent.onError (ex.Message, ex.StackTrace, "Worker_DoWork method in ShowVideo activity: Device Name:" + Build.Model);
			}
		}
		
		/// <summary>
		/// Runs after Worker_DoWork on the context that called RunWorkerAsync, which is why the
		/// content view can be swapped here.
		/// </summary>
		private void worker_RunWorkerCompleted (object sender, RunWorkerCompletedEventArgs e)
		{
			try {
				MissionDescription mes = this;
				string textFont = mes.GetString (Resource.String.TextFontType);
				string messagTextColor = mes.GetString (Resource.String.MessageTextColor);

				Typeface arialFont = Android.Graphics.Typeface.CreateFromAsset (Android.App.Application.Context.Assets,textFont); 


				// An empty result replaces the list with the TopratedShowLists message layout.
				if (objHelpList.Count == 0) {
					SetContentView (Resource.Layout.TopratedShowLists);
					var textView = FindViewById<TextView> (Resource.Id.textview);
					textView.Text = "No data available";

					textView.SetTextColor (Color.ParseColor(messagTextColor));
					textView.SetTypeface (arialFont, Android.Graphics.TypefaceStyle.Normal);
				} else {
					SetContentView (Resource.Layout.RecentShowList);
					listView = base.FindViewById<ListView> (Resource.Id.recent);
					listView.Adapter = new MissionAdapter (this, objHelpList);
				}

				_progressDialog.Cancel ();

			} catch (Exception ex) {
				_flurryAgent.onError (ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in PersonDescription activity: Device Name:" + Build.Model);
			}
			
		}

		/// <summary>
		/// Pixels divided by density and truncated: 720 px at density 2.0 gives 360, and 1000 px at
		/// 3.0 gives 333.
		/// </summary>
		private int ConvertPixelsToDp (float pixelValue)
		{
			var dp = (int)((pixelValue) / this.Resources.DisplayMetrics.Density);
			return dp;
		}
		/// <summary>
		/// Calling OnCreate again rebuilds the title bar and reloads the mission whenever the
		/// activity comes back from being stopped.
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
		/// Blocks the worker thread on Task.Run(...).Result until the SQLite query returns every
		/// GameMissions row with the matching MissionId. Errors arrive wrapped in an
		/// AggregateException.
		/// </summary>
		private List<GameMissions> LoadCheatCode(string pid){

			int missionId = Convert.ToInt32 (pid);

			var missionInfo = Task.Run(async () =>
			                               {
											return await Constants.connection.Table<GameMissions> ()
											                 .Where (k => k.MissionId == missionId)
											                 .ToListAsync ();

			}).Result;

			foreach (var item in missionInfo) {
				GameMissions mission = new GameMissions ();
				mission.MissionName = item.MissionName;

				// Only rows with a null Walkthroughtitle are kept, so the Walkthroughtitle copied
				// below is always null; the name, walkthrough and description are copied along
				// with it. Rows are appended to the objHelpList field, which is not cleared first,
				// and that same list is returned.
				if (item.Walkthroughtitle == null) {
					mission.Walkthrough = item.Walkthrough;

					mission.Walkthroughtitle = item.Walkthroughtitle;

					mission.Missiondescription = item.Missiondescription;

					objHelpList.Add (mission);
				}
				
			}
			
			
			
			return objHelpList;
			
		}
		

	}
	
}
