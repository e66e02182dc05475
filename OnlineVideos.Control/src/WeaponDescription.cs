/*
 * Shows the description of one weapon, chosen by the WeaponID intent extra, under a custom title
 * bar that displays the Title extra. OnCreate sets up the title bar, starts a BackgroundWorker and
 * shows a progress dialog. DoWork loads matching rows from the local database through
 * LoadCheatCode into objHelpList. The completion handler binds them with WeaponAdapter, or shows a
 * message when none qualify. OnRestart reruns OnCreate, and OnStart and OnStop bracket an
 * analytics session.
 */
namespace OnlineVideos.Control{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading.Tasks;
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
	
	using OnlineVideos.Entities;using OnlineVideos.Control;
	using OnlineVideos.Data;using System.ComponentModel;
	using Common.Library;
	
	[Activity (Label = "WeaponDescription",Theme="@style/TitleTheme")]		
	public class WeaponDescription : Activity
	{
		
		OnlineVideos.Entities.GameWeapons objPersonDetail=new OnlineVideos.Entities.GameWeapons();
		ListView listView;
		/// <summary>
		/// LoadCheatCode appends to this same list and returns it, and the adapter is built over
		/// it.
		/// </summary>
		List<GameWeapons> objHelpList=new List<GameWeapons>();
		private flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();		
		ProgressDialog _progressDialog=null;
		
		protected override void OnCreate (Bundle bundle)
		{
			try{		
		base.OnCreate (bundle);
		
		 // The Title extra becomes the header text below.
		 string title = Intent.GetStringExtra("Title");
		 string id = Intent.GetStringExtra("ShowId");
			    string detailHeaderTitleColor = this.GetString(Resource.String.HeaderTitleFontColor);
				string detailHeaderTitleFont=this.GetString(Resource.String.DetailHeaderTitleFont);
			    Typeface detailHeaderTitlefont= Typeface.CreateFromAsset(Android.App.Application.Context.Assets,detailHeaderTitleFont);
				
                    DisplayMetrics metrics = this.Resources.DisplayMetrics;
				 int dpWidth = ConvertPixelsToDp(metrics.WidthPixels);
					int dpHeight = ConvertPixelsToDp (metrics.HeightPixels);
					// The custom title has to be requested before SetContentView and its layout
					// set after it, so these three calls must stay in this order.
					this.RequestWindowFeature(WindowFeatures.CustomTitle);
				SetContentView(Resource.Layout.RecentShowList);
				      Window.SetFeatureInt(WindowFeatures.CustomTitle,Resource.Layout.Detail_title);
				     TextView tv = (TextView)this.FindViewById(Resource.Id.Title);
				     tv.Text=title;
				     tv.SetTypeface(detailHeaderTitlefont,Android.Graphics.TypefaceStyle.Normal);
				     tv.SetTextColor(Color.ParseColor(detailHeaderTitleColor));
				 
				// The list is filled in the background; the completion handler swaps in the final
				// layout.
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
				// Errors are logged with the device model and swallowed.
				_flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in ShowVideo activity: Device Name:" + Android.OS.Build.Model);
			}
			
		}
		
		private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
				// Arrives as a string; LoadCheatCode converts it to an int, and non-numeric text
				// throws there and lands in the catch below.
				string id = Intent.GetStringExtra("WeaponID");
				objHelpList = LoadCheatCode(id);	
				_progressDialog.Cancel(); 
            }
            catch (System.Exception ex)
            {
				 _progressDialog.Cancel();
				_flurryAgent.onError(ex.Message, ex.StackTrace, "Worker_DoWork method in ShowVideo activity: Device Name:" + Android.OS.Build.Model);
            }
        }

		/// <summary>
		/// Called once DoWork returns; it replaces the placeholder list layout with either the
		/// message layout or a bound list.
		/// </summary>
		void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
			try{
			string custom_font_name=this.GetString(Resource.String.TextFontType);
			 string noVideosAvailableTextColor = this.GetString(Resource.String.MessageTextColor);
			 Typeface noVideosAvailable_font_typeface= Typeface.CreateFromAsset(Android.App.Application.Context.Assets,custom_font_name);
			// Empty when no row matched the id or every matching row had a Descriptiontitle.
			if(objHelpList.Count == 0)
			{
				SetContentView(Resource.Layout.TopratedShowLists);
				TextView textView=(TextView)this.FindViewById (Resource.Id.textview);
				 textView.Text="No data available";
				 textView.SetTextColor (Color.ParseColor (noVideosAvailableTextColor));
				textView.SetTypeface (noVideosAvailable_font_typeface,Android.Graphics.TypefaceStyle.Normal);
			}
			else
			{
				SetContentView(Resource.Layout.RecentShowList);
				listView=this.FindViewById<ListView>(Resource.Id.recent);
					listView.Adapter=new WeaponAdapter(this,objHelpList);
			}
           _progressDialog.Cancel();
			}
			catch(System.Exception ex)
			{
				_flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in PersonDescription activity: Device Name:" + Android.OS.Build.Model);
			}
        }
		
	    /// <summary>
	    /// Truncating division by density, e.g. 1080 px at density 2.625 gives 411.
	    /// </summary>
	    private int ConvertPixelsToDp(float pixelValue)
        {
                                        var metrics = Resources.DisplayMetrics;
                                        int dp = (int)((pixelValue) / metrics.Density);
                                        return dp;
         }

		protected override void OnRestart()
        {
		   base.OnRestart();			        
		   // Reruns setup with a null bundle, which rebuilds the title bar and starts another load
		   // into the same objHelpList.
		   OnCreate(null);
		}
		
		/// <summary>
		/// Opens an analytics session with a page view and a timed event each time the screen
		/// becomes visible.
		/// </summary>
		protected override void OnStart()
        {
		   base.OnStart();
		   _flurryAgent.OnStartActivity(this);
		  _flurryAgent.setLogEnabled(true);   
          _flurryAgent.setReportLocation(true);
         _flurryAgent.OnPageView();
         _flurryAgent.setLogEvents(true);
         _flurryAgent.LogTimedEvent("ShowVideos activity", true);
        }

		protected override void OnStop()
        {
		   base.OnStop();
		   _flurryAgent.OnStopActivity(this);
		}
		/// <summary>
		/// Waits on an async query for rows with the given WeaponID. It then copies Name and
		/// Description from each row whose Descriptiontitle is null into a new GameWeapons and
		/// appends it to objHelpList.
		/// </summary>
		private List<GameWeapons> LoadCheatCode(string  pid)
		{
			int id;
			// Convert.ToInt32 returns 0 for a null string and throws FormatException for
			// non-numeric text; "12" selects rows with WeaponID 12.
			id = Convert.ToInt32(pid);
			// Task.Run runs the query on the thread pool and .Result blocks until it finishes, so
			// query errors reach the caller wrapped in an AggregateException.
			foreach(GameWeapons result in Task.Run(async () =>
	               {
	                   var ListOnlineShow = await Constants.connection.Table<GameWeapons>().Where(k => k.WeaponID == id).ToListAsync();
	                   return ListOnlineShow;
	               }).Result)
			{
				GameWeapons game=new GameWeapons();
				game.Name=result.Name;
				// Rows with a Descriptiontitle are skipped. If every match has one, the list stays
				// empty and the message layout is shown.
				if(result.Descriptiontitle == null)
				{
				game.Description=result.Description;
	           	objHelpList.Add(game);
				}	
			}
			
				// Returns the field itself, which Worker_DoWork assigns back to objHelpList.
				return objHelpList;
		}
		
	}
}
