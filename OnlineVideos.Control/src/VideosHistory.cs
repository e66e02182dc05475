/*
 * Shows the list of previously played video links. OnCreate draws a titled placeholder screen,
 * which is skipped when the app label is "Bollywood Cinema", shows a progress dialog, and starts a
 * BackgroundWorker. The worker's DoWork loads the history file into objVideoHistory.
 * RunWorkerCompleted then swaps the content view for an empty-state message, a grid on screens at
 * least 600 dp wide, or a list, all bound to VideoHistoryAdapter. Tapping an entry records it in
 * shared Constants, stops any shared media player, and opens VideoPlayer or YoutubePlayer when a
 * network is connected. Flurry logs errors and the session, and Insights tracks each view.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using OnlineVideos.Entities;
using OnlineVideos.Data;
using Android.Gms.Ads;
using OnlineVideos;
using Android.Media;
using System.Diagnostics;
using Android.Provider;
using Android.Service;
using flurry = Com.Flurry.Android;
using Android.Database;
using Android.Net;
using Xamarin;


namespace OnlineVideos.Control
{
	[Activity (Label = "History" , Theme = "@style/TitleTheme")]			
	public class VideosHistory : Android.App.Activity
	{

		/// <summary>
		/// Data access used by the worker to read the stored history list.
		/// </summary>
		OnlineVideos.Data.History history = new OnlineVideos.Data.History();
		/// <summary>
		/// Starts empty so Count and indexing are valid before the worker replaces it.
		/// </summary>
		List<LinkHistory> objVideoHistory =new List<LinkHistory>();
		flurry::FlurryAgent _flurryAgent = new flurry::FlurryAgent();
		/// <summary>
		/// Insights event name, rebuilt on every item click.
		/// </summary>
		string MovieView;
		private ListView listview;
		private GridView gridview;
		/// <summary>
		/// Created in OnCreate, then cancelled by the worker handlers and by OnDestroy if still
		/// showing.
		/// </summary>
		private ProgressDialog _progressDialog;


		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			try {
				_flurryAgent.setLogEnabled (true); 
				_flurryAgent.setReportLocation (true);

				//Device dimention to fix in screen resolution


				DisplayMetrics metrics = Resources.DisplayMetrics;
				int width = ConvertPixelsToDp (metrics.WidthPixels);
				int height = ConvertPixelsToDp (metrics.HeightPixels);
				//Setting font color
				VideosHistory _VideoHistory = this;
				string HeaderTitleFont = _VideoHistory.GetString (Resource.String.HeaderTitleFont);
				string TextFontType = _VideoHistory.GetString (Resource.String.TextFontType);
				string Messagecolor = _VideoHistory.GetString (Resource.String.MessageTextColor);
				string HeaderColor = _VideoHistory.GetString (Resource.String.HeaderTitleFontColor);


				Typeface font = Typeface.CreateFromAsset (Android.App.Application.Context.Assets, HeaderTitleFont);
				Typeface font1 = Typeface.CreateFromAsset (Android.App.Application.Context.Assets, TextFontType);

				// Apps labelled "Bollywood Cinema" skip this block, so their screen has no content
				// until the worker completes and sets a layout.
				if(PackageManager.GetApplicationLabel(ApplicationInfo) != "Bollywood Cinema")
				{


					//code to set main page
					RequestWindowFeature (WindowFeatures.CustomTitle);
					// This layout is only a placeholder; worker_RunWorkerCompleted replaces it
					// with the final view.
					SetContentView (Resource.Layout.RecentShowList);
					Window.SetFeatureInt (WindowFeatures.CustomTitle, Resource.Layout.Detail_title);

					//ad added programtically
					AdView adView = (AdView)this.FindViewById (Resource.Id.adView);
					AdRequest adRequest = new AdRequest.Builder ().Build ();
					adView.LoadAd (adRequest);

					//Adding Title Programtically
					TextView title = (TextView)FindViewById (Resource.Id.Title);
					title.Text = "History";

					if(Common.Library.AppSettings.AppName == "Story Time")
					{
						title.TextSize = 25;
					}


					title.SetTypeface (font, TypefaceStyle.Normal);

					title.SetTextColor (Android.Graphics.Color.ParseColor (HeaderColor));
				}

				// DoWork runs off the UI thread so reading the history file does not block it; the
				// completion event is raised through the SynchronizationContext captured by
				// RunWorkerAsync, which lets its handler touch views.
				BackgroundWorker backgroundWorker = new BackgroundWorker ();
				backgroundWorker.DoWork += new DoWorkEventHandler (Worker_DoWork);
				backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler (worker_RunWorkerCompleted);
				backgroundWorker.RunWorkerAsync ();

				// On a newly created activity the dialog is always null here, so the first branch
				// creates and shows it.
				if (_progressDialog == null) {
					_progressDialog = ProgressDiaLog.createProgressDialog (this);
					_progressDialog.Show ();
				} else {
					_progressDialog.Show ();
				}

			} catch (Exception ex) {
				// Errors are reported to Flurry with the device model appended for context.
				_flurryAgent.onError (ex.Message, ex.StackTrace, "OnCreate method in VideosHistory activity: Device Name:" + Build.Model);
			}
		}

		private void Worker_DoWork(object sender, DoWorkEventArgs e)
		{
			try {


				// Replaces the whole list; an empty result selects the "No videos available" view
				// in the completion handler.
				objVideoHistory = history.GetHistoryList (Common.Library.Constants.VideoHistoryFile);

				_progressDialog.Cancel ();

			} catch (Exception ex) {
				_flurryAgent.onError (ex.Message, ex.StackTrace, "Worker_DoWork method in Video History activity: Device Name:" + Build.Model);
			}
		}

		void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try {
				//Device dimention to fix in screen resolution

				DisplayMetrics metrics = Resources.DisplayMetrics;
				int width = ConvertPixelsToDp (metrics.WidthPixels);
				int height = ConvertPixelsToDp (metrics.HeightPixels);

				//Setting font color
				VideosHistory _VideoHistory = this;
				string HeaderTitleFont = _VideoHistory.GetString (Resource.String.HeaderTitleFont);
				string TextFontType = _VideoHistory.GetString (Resource.String.TextFontType);
				string Messagecolor = _VideoHistory.GetString (Resource.String.MessageTextColor);


				Typeface font = Typeface.CreateFromAsset (Android.App.Application.Context.Assets, HeaderTitleFont);
				Typeface font1 = Typeface.CreateFromAsset (Android.App.Application.Context.Assets, TextFontType);

				// With no history, a different layout is loaded and its text view shows a message
				// in MessageTextColor.
				if (objVideoHistory.Count == 0) {

					SetContentView (Resource.Layout.TopratedShowLists);

					AdView adView = (AdView)this.FindViewById (Resource.Id.adView);
					AdRequest adRequest = new AdRequest.Builder ().Build ();
					adView.LoadAd (adRequest);

					var channelSearchResults = FindViewById<TextView> (Resource.Id.textview);
					channelSearchResults.Text = "No videos available";

					channelSearchResults.SetTextColor (Android.Graphics.Color.ParseColor (Messagecolor));
					channelSearchResults.SetTypeface (font1, TypefaceStyle.Normal);


				} else if (width >= 600) {

					// Width is in dp for the current orientation; for example 1200 px at density
					// 2.0 gives 600 dp and selects this grid.
					SetContentView (Resource.Layout.TabGrid);
					AdView adView = (AdView)this.FindViewById (Resource.Id.adView);
					AdRequest adRequest = new AdRequest.Builder ().Build ();
					adView.LoadAd (adRequest);

					gridview = FindViewById<GridView> (Resource.Id.gridview);
					gridview.Adapter = new VideoHistoryAdapter (this, objVideoHistory);
					gridview.ItemClick += OnListItemClick;
					// Only landscape at 900 dp or more gets three columns; every other grid case
					// uses two.
					if (this.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape) {
						if(width >= 900)
						{
							gridview.SetNumColumns (3);

						}
						else{
							gridview.SetNumColumns (2);

						}

					} else {
						gridview.SetNumColumns (2);

					}

				} else {

					// Narrow screens fall back to the same list layout used as the placeholder,
					// now with the adapter attached.
					SetContentView (Resource.Layout.RecentShowList);

					AdView adView = (AdView)this.FindViewById (Resource.Id.adView);
					AdRequest adRequest = new AdRequest.Builder ().Build ();
					adView.LoadAd (adRequest);

					listview = FindViewById<ListView> (Resource.Id.recent);
					listview.Adapter = new VideoHistoryAdapter (this, objVideoHistory);
					listview.ItemClick += OnListItemClick;
				}

				// The dialog may already have been cancelled in DoWork, so it is cancelled here
				// only if still showing.
				if (_progressDialog.IsShowing) {

					_progressDialog.Cancel ();

				}

			} catch (Exception ex) {
				_flurryAgent.onError (ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in Video History activity: Device Name:" + Build.Model);
			}
		}
		/// <summary>
		/// Same conversion as in the other activity: pixels divided by density, truncated, e.g. 720
		/// px at 2.0 gives 360 dp.
		/// </summary>
		int ConvertPixelsToDp(float pixelValue)
		{
			var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
			return dp;
		}

		protected void OnListItemClick (object sender, AdapterView.ItemClickEventArgs e)
		{
			try {
				LinkHistory _LinkHistory = new LinkHistory ();

				// The click position indexes objVideoHistory directly, which matches because the
				// adapter was built from this same list.
				Common.Library.Constants.histroryselecteditem = objVideoHistory [e.Position];

				// Stops the app-wide player before leaving and resets its shared status to "play".
				if (Common.Library.Constants.mediaPlayer != null) {

					Common.Library.Constants.mediaPlayer.Stop ();

					Common.Library.Constants.mediaPlayerStatus = "play";

				}


				var connectivityManager = (ConnectivityManager)GetSystemService (ConnectivityService);
				var activeConnection = connectivityManager.ActiveNetworkInfo;




				// The device model "MB860" plays through VideoPlayer using a ShowLinks built from
				// the history URL; all other models pass the URL to YoutubePlayer as
				// "HistoryLink".
				if (Build.Model.Equals ("MB860")) {
					// A null ActiveNetworkInfo means no network, so both branches check it before
					// IsConnected.
					if ((activeConnection != null) && activeConnection.IsConnected) {
						Common.Library.Constants.selecteditem = new ShowLinks { LinkUrl = Common.Library.Constants.histroryselecteditem.LinkUrl };
						Intent i = new Intent (this, typeof(VideoPlayer));

						StartActivity (i);

					} else {
						Toast.MakeText (this, "No Internet Connnection Available", ToastLength.Long).Show ();
					}


				} else {
					//code to check the internet is available or not.
					if ((activeConnection != null) && activeConnection.IsConnected) {

						Intent i = new Intent (this, typeof(YoutubePlayer));
						i.PutExtra ("HistoryLink", Common.Library.Constants.histroryselecteditem.LinkUrl.ToString ());
						i.PutExtra ("Id", "3");
						StartActivity (i);

					} else {
						Toast toast = Toast.MakeText (this, "Internet connection not available", ToastLength.Long);
						toast.SetGravity (GravityFlags.Center, 0, 0);
						toast.Show ();
					}



				}

				// For a title "Intro" this produces "History video Intro View", which is used as
				// both event name and property key.
				MovieView = "History video "+ objVideoHistory[e.Position].Title +" View";

				Stopwatch stopWatch = new Stopwatch ();
				stopWatch.Start ();

				double latency = stopWatch.Elapsed.TotalSeconds * 1000;

				// Sends one property whose value is the stopwatch reading in milliseconds, then
				// Save pushes the queued data.
				Insights.Track (MovieView, new Dictionary<string, string> {
					{ MovieView,latency.ToString()}
				});
				Insights.Save();

			} catch (Exception ex) {
				_flurryAgent.onError (ex.Message, ex.StackTrace, "OnListItemClick method in VideosHistory activity: Device Name:" + Build.Model);
			}
		}

		/// <summary>
		/// Starts a service through an implicit intent built from the action string alone.
		/// </summary>
		void SendAudioCommand (string action)
		{
			Intent i = new Intent (action);
			StartService (i);
		}
		/// <summary>
		/// Opens the Flurry session for this activity and starts a timed event named "VideosHistory
		/// activity".
		/// </summary>
		protected override void OnStart()
		{
			base.OnStart ();
			_flurryAgent.OnStartActivity (this);
			_flurryAgent.setLogEnabled (true); 
			_flurryAgent.setReportLocation (true);
			_flurryAgent.OnPageView ();
			_flurryAgent.setLogEvents (true);
			_flurryAgent.LogTimedEvent ("VideosHistory activity", true);
		}
		/// <summary>
		/// Closes the Flurry session opened in OnStart.
		/// </summary>
		protected override void OnStop()
		{
			base.OnStop ();
			_flurryAgent.OnStopActivity (this);

		}
		/// <summary>
		/// Cancels a still-visible progress dialog so it is not left attached to a destroyed
		/// activity's window.
		/// </summary>
		protected override void OnDestroy ()
		{
			base.OnDestroy ();
			if (_progressDialog.IsShowing) {
				_progressDialog.Cancel ();
			}
		}


	}
}
