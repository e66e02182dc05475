/*
 * Lists the weapons of one show, chosen by the KEY_SHOWID intent extra, in a grid or list
 * depending on screen width, or shows a message when none come back. OnCreate launches a
 * BackgroundWorker and shows a progress dialog. DoWork fetches the weapons through
 * OnlineShow.GetGameWeapons into objMovieList, and the completion handler chooses the layout and
 * binds ShowWeaponAdapter. Tapping a row records its name and, for one particular app label, opens
 * WeaponDescription with the WeaponID that screen loads from. Analytics sessions follow OnStart
 * and OnStop, and OnRestart reruns OnCreate to reload.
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

	[Activity (Label = "DisplayGameWeapons")]			
	public class DisplayGameWeapons : Activity
	{
		private ListView listView;
		private GridView gridview;
		List<VideoGameProperties> ShowWeaponList = new List<VideoGameProperties>();
		/// <summary>
		/// Set by the worker and then shared with the adapter and the click handler. Row positions
		/// map one to one onto this list's indexes.
		/// </summary>
		List<GameWeapons> objMovieList=new List<GameWeapons>();		
		private flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();
		/// <summary>
		/// Kept across OnCreate calls, so a rerun from OnRestart shows the same dialog instead of
		/// creating another.
		/// </summary>
		ProgressDialog _progressDialog=null;
			
		protected override  void OnCreate (Bundle bundle)
		{
			try
			{
				base.OnCreate (bundle);
				_flurryAgent.setLogEnabled(true);   
    			_flurryAgent.setReportLocation(true);

				 // The worker's completion handler sets the layout; the dialog shown after
				 // starting it stays up until that handler cancels it.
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
				// The exception is logged with the device model and swallowed, so OnCreate returns
				// normally.
				_flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in ShowVideo activity: Device Name:" + Android.OS.Build.Model);
			}
		}

		 private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
				// The show id placed on the intent by the caller; GetGameWeapons receives it
				// unchanged.
				string showId = Intent.GetStringExtra("KEY_SHOWID");
				 // Assigns a new list, so nothing from an earlier load survives a successful
				 // fetch.
				 objMovieList = OnlineShow.GetGameWeapons(showId);
				 _progressDialog.Cancel(); 
            }
            catch (System.Exception ex)
            {
				 _progressDialog.Cancel();
				_flurryAgent.onError(ex.Message, ex.StackTrace, "Worker_DoWork method in ShowVideo activity: Device Name:" + Android.OS.Build.Model);
            }
        }

		/// <summary>
		/// Runs after DoWork finishes and only now sets a content view, choosing among message,
		/// grid and list.
		/// </summary>
		void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
			try{
	            string custom_font_name=this.GetString(Resource.String.TextFontType);
				 string noVideosAvailableTextColor = this.GetString(Resource.String.MessageTextColor);
				 Typeface noVideosAvailable_font_typeface= Typeface.CreateFromAsset(Android.App.Application.Context.Assets,custom_font_name);
	            DisplayMetrics metrics = this.Resources.DisplayMetrics;
				// The dp conversion lets one threshold serve all densities: 1536 px at density 2.0
				// is 768 dp and gets a grid, while 720 px at density 2.0 is 360 dp and gets a
				// list.
				int dpWidth = ConvertPixelsToDp(metrics.WidthPixels);
				int dheight=ConvertPixelsToDp(metrics.HeightPixels);
				// When the fetch threw, the old list stays in place; on first creation it is empty
				// and this message branch is taken.
				if (objMovieList.Count == 0)
				{
					SetContentView(Resource.Layout.TopratedShowLists);
					TextView textView=(TextView)this.FindViewById (Resource.Id.textview);
					 textView.Text="No weapons available";
					 textView.SetTextColor (Color.ParseColor (noVideosAvailableTextColor));
					textView.SetTypeface (noVideosAvailable_font_typeface,Android.Graphics.TypefaceStyle.Normal);
				}
				else if(dpWidth >=600)
				{
									SetContentView(Resource.Layout.TabGrid);
									gridview=this.FindViewById<GridView>(Resource.Id.gridview);
									 gridview.Adapter = new ShowWeaponAdapter(this, objMovieList);
									gridview.ItemClick += OnListItemClick;
										// The orientation at completion time decides the column
										// count.
										int videoType =(int)this.Resources.Configuration.Orientation;
									   if(videoType == (int)Android.Content.Res.Orientation.Landscape)
									   {
									        // For example, 1800 px at density 2.0 in landscape is
									        // 900 dp and gets 3 columns. 1600 px gives 800 dp and
									        // 2 columns, and any portrait width gets 2.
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
					   // The app label is compared against one particular value; in that case the
					   // list is bound without an ItemClick handler, so rows cannot be tapped.
					   string callingActivity=this.PackageManager.GetApplicationLabel(this.ApplicationInfo);
					   if(callingActivity == "Animation Planet")
					   {
						 SetContentView(Resource.Layout.RecentShowList);
					 listView = (ListView)this.FindViewById<ListView>(Resource.Id.recent);
					 listView.Adapter = new ShowWeaponAdapter (this,objMovieList);	
					   }
					   else
					   {
						 SetContentView(Resource.Layout.RecentShowList);
					 listView = (ListView)this.FindViewById<ListView>(Resource.Id.recent);
					  listView.Adapter = new ShowWeaponAdapter (this,objMovieList);
					  listView.ItemClick += OnListItemClick;
					   }							                   
				}
				 // Only reached on success; the catch covers cancelling on failure.
				 _progressDialog.Cancel();
			}
			catch(System.Exception ex)
			{
				 _progressDialog.Cancel();
				_flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in ShowCast activity:Device Name:" + Android.OS.Build.Model);
			}
               
        }

		 /// <summary>
		 /// Pixels divided by density, truncated: 1440 px at density 3.5 is 411.43, returned as
		 /// 411.
		 /// </summary>
		 private int ConvertPixelsToDp(float pixelValue)
        {
                                        var metrics = Resources.DisplayMetrics;
                                        int dp = (int)((pixelValue) / metrics.Density);
                                        return dp;
         }

		/// <summary>
		/// Grid and list both route here. The tapped position indexes objMovieList, the same list
		/// the adapter was built on.
		/// </summary>
		protected void OnListItemClick (object sender, AdapterView.ItemClickEventArgs e)
		{
					string title = string.Empty;
					try
	                  {	
	                       GameWeapons objShow = new GameWeapons();
	                        objShow = objMovieList[e.Position];
	                       title = objShow.Name;				
						   // Stored on every tap regardless of whether a detail screen opens.
						   AppSettings.MovieTitle=title;
string callingActivity=this.PackageManager.GetApplicationLabel(this.ApplicationInfo);
					   // For one particular app label only, WeaponDescription is started. It gets
					   // Title, ShowId and WeaponID as strings and later converts WeaponID to an
					   // int.
					   if(callingActivity == "Video Games")
					   {
						   Intent intent = new Intent(this,typeof(WeaponDescription));
					       intent.PutExtra("Title", objShow.Name.ToString());
					       intent.PutExtra("ShowId", objShow.ShowID.ToString());		   
					       intent.PutExtra("WeaponID", objShow.WeaponID.ToString());
					       StartActivity(intent);
					   }
	                          
	                    }
	           catch (System.Exception ex)
	           {
					// Logs the item title and exception message so the failing row can be
					// identified.
					_flurryAgent.onError(title, ex.Message, "OnListItemClick in TopratedShows activity :Device Name:" + Android.OS.Build.Model);
	            }
		}
		


		
		/// <summary>
		/// Starts an analytics session, a page view and a timed event whenever the activity becomes
		/// visible; OnStop ends the session.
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
		   // Calls OnCreate again with a null bundle, which refetches the weapons and rebuilds the
		   // screen.
		   OnCreate(null);
		}
	}
}
