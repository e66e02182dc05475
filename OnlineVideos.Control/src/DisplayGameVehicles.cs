/*
 * Shows the vehicles for one show, chosen by the KEY_SHOWID intent extra: a grid on wide screens,
 * a list on narrow ones, and a message when there are none. OnCreate starts a BackgroundWorker and
 * shows a progress dialog. The worker's DoWork fills objMovieList away from the UI thread. Its
 * completion handler then picks the layout, binds ShowVehicleAdapter and cancels the dialog. A tap
 * stores the item's name in AppSettings.MovieTitle and, for one particular app label, opens
 * VehicleDescription. OnStart and OnStop bracket an analytics session, and OnRestart runs OnCreate
 * again so the data is fetched anew.
 */
namespace OnlineVideos.Control
{
	using System;
	using System.Collections.Generic;
	using Android.App;
	using Android.Content;
	using Android.Graphics;
	using Android.Graphics.Drawables;
	using Android.Media;
	using Android.OS;
	using Android.Runtime;
	using Android.Views;
	using Android.Widget;
	using Android.Net;
	using Android.Util;
	using Android.Locations;
	using OnlineVideos.Entities;using System.ComponentModel;
	using OnlineVideos.Data;
	using Common.Library;

	[Activity (Label = "DisplayGameVehicles")]			
	public class DisplayGameVehicles : Activity
	{
		private ListView listView;
		private GridView gridview;
		/// <summary>
		/// Written by Worker_DoWork and read by the completion handler and OnListItemClick. The tap
		/// position indexes straight into it, so it must keep the order the adapter was given.
		/// </summary>
		List<GameVehicles> objMovieList=new List<GameVehicles>();		
		private flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();
		/// <summary>
		/// Created on the first OnCreate and shown again by later calls that come through
		/// OnRestart; the handlers cancel it when loading ends.
		/// </summary>
		ProgressDialog _progressDialog=null;
			
		protected override  void OnCreate (Bundle bundle)
		{
			try
			{
				base.OnCreate (bundle);
				_flurryAgent.setLogEnabled(true);   
    			_flurryAgent.setReportLocation(true);

				 // The work starts before the dialog exists. RunWorkerCompleted is raised through
				 // the context captured here, and that handler touches views and cancels the
				 // dialog.
				 System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
	           	 worker.DoWork +=new System.ComponentModel.DoWorkEventHandler(Worker_DoWork);
	            worker.RunWorkerCompleted +=new System.ComponentModel.RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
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
			catch(System.Exception ex)
			{
				// Failures are reported with the device model appended and are not rethrown.
				_flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in ShowVideo activity: Device Name:" + Android.OS.Build.Model);
			}
		}

		 private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
				// The show id the caller put on the intent, passed on as a string.
				string showId = Intent.GetStringExtra("KEY_SHOWID");
				 // Replaces the field rather than filling it, so the adapter built later wraps
				 // this new list.
				 objMovieList = OnlineShow.GetGameVehicle(showId);
				 _progressDialog.Cancel(); 
            }
            catch (System.Exception ex)
            {
				 _progressDialog.Cancel();
				_flurryAgent.onError(ex.Message, ex.StackTrace, "Worker_DoWork method in ShowVideo activity: Device Name:" + Android.OS.Build.Model);
            }
        }

		/// <summary>
		/// Builds the whole screen once data is ready, which is why no content view is set in
		/// OnCreate.
		/// </summary>
		void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
			try{
	            string custom_font_name=this.GetString(Resource.String.TextFontType);
				 string noVideosAvailableTextColor = this.GetString(Resource.String.MessageTextColor);
				 Typeface noVideosAvailable_font_typeface= Typeface.CreateFromAsset(Android.App.Application.Context.Assets,custom_font_name);
	            DisplayMetrics metrics = this.Resources.DisplayMetrics;
				// Widths are compared in dp so the choice does not depend on density: 1920 px at
				// density 2.0 is 960 dp and gets a grid, while 1080 px at density 3.0 is 360 dp
				// and gets a list.
				int dpWidth = ConvertPixelsToDp(metrics.WidthPixels);
				int dheight=ConvertPixelsToDp(metrics.HeightPixels);
				// A fetch that threw leaves the earlier list in place, which on first creation is
				// empty, so the message layout is shown.
				if (objMovieList.Count == 0)
				{
					SetContentView(Resource.Layout.TopratedShowLists);
					TextView textView=(TextView)this.FindViewById (Resource.Id.textview);
					 textView.Text="No vehicles available";
					 textView.SetTextColor (Color.ParseColor (noVideosAvailableTextColor));
					textView.SetTypeface (noVideosAvailable_font_typeface,Android.Graphics.TypefaceStyle.Normal);
				}
				else if(dpWidth >=600)
				{
									SetContentView(Resource.Layout.TabGrid);
									gridview=this.FindViewById<GridView>(Resource.Id.gridview);
									 gridview.Adapter = new ShowVehicleAdapter(this, objMovieList);
									gridview.ItemClick += OnListItemClick;
										// Read from the current configuration, so the column count
										// follows how the device is held when loading finishes.
										int videoType =(int)this.Resources.Configuration.Orientation;
									   if(videoType == (int)Android.Content.Res.Orientation.Landscape)
									   {
									        // Three columns need landscape and at least 900 dp.
									        // With the 960 dp example, landscape gives 3 columns;
									        // a 720 dp landscape width gives 2, and portrait
									        // always gives 2.
									        if(dpWidth >= 900)
											{                                   
									        gridview.SetNumColumns(3);
											}
											else
											{
												 gridview.SetNumColumns(2);
											}
									   }
									   else
									   gridview.SetNumColumns(2);
				}
                else
                   {
					   // The app's own label decides the list's behaviour: for one particular
					   // label no click handler is attached, so taps do nothing.
					   string callingActivity=this.PackageManager.GetApplicationLabel(this.ApplicationInfo);
					   if(callingActivity == "Animation Planet")
					   {
						 SetContentView(Resource.Layout.RecentShowList);
					 listView = (ListView)this.FindViewById<ListView>(Resource.Id.recent);
					 listView.Adapter = new ShowVehicleAdapter (this,objMovieList);	
					   }
					   else
					   {
						 SetContentView(Resource.Layout.RecentShowList);
					 listView = (ListView)this.FindViewById<ListView>(Resource.Id.recent);
					  listView.Adapter = new ShowVehicleAdapter (this,objMovieList);
					  listView.ItemClick += OnListItemClick;
					   }
	              	}
				 // Reached only when every step above succeeded; the catch cancels the dialog on
				 // the failure path.
				 _progressDialog.Cancel();
			}
			catch(System.Exception ex)
			{
				 _progressDialog.Cancel();
				_flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in ShowCast activity:Device Name:" + Android.OS.Build.Model);
			}
               
        }

		 /// <summary>
		 /// Divides by DisplayMetrics.Density and truncates toward zero, e.g. 1080 px at density
		 /// 2.625 is 411.43, returned as 411.
		 /// </summary>
		 private int ConvertPixelsToDp(float pixelValue)
        {
                                        var metrics = Resources.DisplayMetrics;
                                        int dp = (int)((pixelValue) / metrics.Density);
                                        return dp;
         }

		/// <summary>
		/// Serves both the grid and the list. e.Position indexes objMovieList directly, which works
		/// because the adapter binds the same list by position.
		/// </summary>
		protected void OnListItemClick (object sender, AdapterView.ItemClickEventArgs e)
		{
					string title = string.Empty;
					try
	                  {	
	                       GameVehicles objShow = new GameVehicles();
	                        objShow = objMovieList[e.Position];
	                       title = objShow.Name;				
						   // Set on every tap, even when no activity is started below.
						   AppSettings.MovieTitle=title;
						   string callingActivity=this.PackageManager.GetApplicationLabel(this.ApplicationInfo);
						   // Only one particular app label opens the detail screen. It receives
						   // the name and both ids as strings under Title, ShowId and VehicleID.
						   if(callingActivity == "Video Games")
						   {
							   Intent intent = new Intent(this,typeof(VehicleDescription));
							   intent.PutExtra("Title", objShow.Name.ToString());
							   intent.PutExtra("ShowId", objShow.ShowID.ToString());		   
							   intent.PutExtra("VehicleID", objShow.VehicleID.ToString());
						       StartActivity(intent);
						   }
						   
	                          
	                    }
	           catch (System.Exception ex)
	           {
					// Reports the clicked title and the exception message, with no stack trace.
					_flurryAgent.onError(title, ex.Message, "OnListItemClick in TopratedShows activity :Device Name:" + Android.OS.Build.Model);
	            }
		}
		


		
		/// <summary>
		/// Each time the activity becomes visible this opens an analytics session with a page view
		/// and a timed event; OnStop closes the session.
		/// </summary>
		protected override void OnStart()
        {
		   base.OnStart();
           _flurryAgent.OnStartActivity(this);
		  _flurryAgent.setLogEnabled(true);   
          _flurryAgent.setReportLocation(true);
         _flurryAgent.OnPageView();
         _flurryAgent.setLogEvents(true);
         _flurryAgent.LogTimedEvent("ShowCast activity", true);
        }

		protected override void OnStop()
        {
		   base.OnStop();
		   _flurryAgent.OnStopActivity(this);
		}
		
		protected override void OnRestart()
        {
		   base.OnRestart();			        
		   // Repeats the creation path with a null bundle. That starts a new fetch, reshows the
		   // kept dialog and later replaces the content with fresh data.
		   OnCreate(null);
		}
	}
}
