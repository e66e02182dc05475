/*
 * Shows a story as swipeable pages, one per data group, and in Listen mode plays the matching
 * slice of an audio file for the page on screen. OnCreate sets the title bar and starts a
 * background worker that fills a HorizontalPager from stored story data, using one of two page
 * builders chosen by the app label, and then swaps the pager in as the content view. In Listen
 * mode each builder calls PlayingAudio for the first page. PlayingAudio reads the page's start and
 * end times from an XML file, finds or downloads the mp3, then seeks and plays, and a one-second
 * timer turns to the next page once the end time is reached. The timer's page turn, a swipe and
 * Back all work on the shared mp player, _timer and _audioIndex, stopping and releasing the
 * current player.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Threading.Tasks;
using Android.OS;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Android.Media;
using Common.Library;
using System.Xml.Linq;
using Android.Content.PM;
using OnlineVideos.Entities;
using OnlineVideos.UI;
using SQLite;
using Cheesebaron.HorizontalPager;
using OnlineVideos.Library;
using Path = System.IO.Path;

namespace OnlineVideos.Control
{
	[Activity (Label = "Story Reading",ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/TitleTheme")]			
	public class StoryReading : Android.App.Activity 
	{
		/// <summary>
		/// The player for the current page's audio. PlayingAudio replaces it on each call; run and
		/// the page-change handler release it and set it to null.
		/// </summary>
		MediaPlayer mp;
		/// <summary>
		/// Playback positions in milliseconds for the current story, used by SeekTo and compared
		/// with CurrentPosition. On phones they are the XML values times 3000; on tablets they are
		/// the values as read.
		/// </summary>
		int _starTime;
		int _endTime;
		int _differnceTime;
		/// <summary>
		/// Zero-based pager index of the page whose audio plays. PlayingAudio looks up story id
		/// _audioIndex+1, so index 0 reads the entry with id "1".
		/// </summary>
		int _audioIndex;
		System.IO.Stream _fileStream;
		/// <summary>
		/// Holds one page per DataGroup, in the order of _items. The worker fills it and then shows
		/// it through SetContentView.
		/// </summary>
		HorizontalPager horiPager;
		ProgressDialog _progressDialog;
		/// <summary>
		/// Screen width in dp, truncated. Below 600 selects the phone sizes and StoryReading.xml;
		/// 600 and above selects the tablet sizes and StoryReadingForTab.xml.
		/// </summary>
		int widthInDp;
		int LanguageID;
		/// <summary>
		/// A new timer is created for each story in PlayingAudio, so only the latest one is
		/// reachable for stopping.
		/// </summary>
		System.Timers.Timer _timer;
		/// <summary>
		/// The pager, its ScreenChanged handler and widthInDp are set before the worker starts,
		/// because the worker reads widthInDp and adds pages to horiPager.
		/// </summary>
		protected override void OnCreate(Bundle bundle)
		{

			base.OnCreate(bundle);
			Typeface.CreateFromAsset (Android.App.Application.Context.Assets,"telugufont.ttf");			
			Typeface.CreateFromAsset (Android.App.Application.Context.Assets, "SHREE-DV0726-OT.TTF");
			Android.Views.Display _displayDevice = WindowManager.DefaultDisplay;
			horiPager = new HorizontalPager(ApplicationContext, _displayDevice);
			horiPager.ScreenChanged += horiPager_ScreenChanged;
			_items = new ObservableCollection<DataGroup>();
			// For example, 1080 px at density 3.0 gives 360 dp and the phone branch; 1600 px at
			// density 2.0 gives 800 dp and the tablet branch.
			widthInDp = ConvertPixelsToDp((float)(Resources.DisplayMetrics.WidthPixels));			
			string _titleFont = GetString (Resource.String.TitleFont);
			// A custom title must be requested before SetContentView, or the SetFeatureInt call
			// below cannot apply Detail_title.
			RequestWindowFeature(Android.Views.WindowFeatures.CustomTitle);
			SetContentView (Resource.Layout.StoryReading);
			Window.SetFeatureInt(Android.Views.WindowFeatures.CustomTitle, Resource.Layout.Detail_title);
			LinearLayout _linearLayout = (LinearLayout)FindViewById (Resource.Id.Buttons);
			// The title bar background depends on AppName. Only "Story Time" gets the panorama
			// image and the larger title text.
			if (AppSettings.AppName == "Story Time") {				
				_linearLayout.SetBackgroundResource (Resource.Drawable.panoramabackground);
			} else {
				_linearLayout.SetBackgroundResource (Resource.Drawable.background);
			}
			Typeface face = Typeface.CreateFromAsset (Android.App.Application.Context.Assets,_titleFont);
			TextView _txtMovieTitle = (TextView)FindViewById(Resource.Id.Title);
			_txtMovieTitle.Text = AppSettings.Title;
			if (AppSettings.AppName == "Story Time") {                
				_txtMovieTitle.TextSize = 25;
			}
			_txtMovieTitle.SetTypeface (face, TypefaceStyle.Normal);
			_txtMovieTitle.SetTextColor (Android.Graphics.Color.ParseColor ("#ffffff"));
			var worker=new BackgroundWorker();    
			// The app label picks the page builder. "Vedic Prayers" gets text-only pages whose
			// font depends on LanguageID; any other label gets pages with images on the panorama
			// background.
			if(PackageManager.GetApplicationLabel(ApplicationInfo) == "Vedic Prayers")      
			{
	            worker.DoWork += (StoryReadForVedicLibrary);  
			}
			else
			{
	            worker.DoWork += (StoryReadForStoryTime);
			}
            // The progress dialog is created below, after the worker starts. The completion
            // handler expects _progressDialog to be set by the time it runs.
            worker.RunWorkerCompleted += (worker_RunWorkerCompleted);                             
            worker.RunWorkerAsync();   
			if(_progressDialog==null)
			{
				_progressDialog=ProgressDiaLog.createProgressDialog (this);
				_progressDialog.Show ();
			}
			else
			{
				_progressDialog.Show ();
			}
		}
		/// <summary>
		/// Runs on the worker thread. It loads the story data and builds one page per DataGroup: a
		/// title line, the first story's description and, when the group has more, the second's
		/// description. It then puts the pager on screen through the UI thread. The phone and
		/// tablet branches differ only in text sizes and padding.
		/// </summary>
		private void StoryReadForVedicLibrary(object sender, DoWorkEventArgs e)   
		{			
			Typeface face = Typeface.CreateFromAsset (Android.App.Application.Context.Assets,"telugufont.ttf");
			Typeface statictitleface = Typeface.CreateFromAsset (Android.App.Application.Context.Assets, "SHREE-DV0726-OT.TTF");
			Typeface titleface = Typeface.CreateFromAsset (Android.App.Application.Context.Assets, "COM4NRG_.TTF");
			Typeface titleForLayout = Typeface.CreateFromAsset (Android.App.Application.Context.Assets, "Harngton.ttf");

			if (widthInDp < 600) 
			{
				StoryReadingExperienceForStoryTimeTab.StartRetriving (ApplicationContext);                    
				var storage = StoryReadingExperienceForStoryTimeTab.RetriveFromStorage();  
				// _items is replaced by the retrieved groups. Pager page order follows this
				// collection, and that page index is what _audioIndex and the XML story id follow.
				_items = storage.Items;
				foreach (DataGroup _itemsHeader in _items) 
				{
					View view = new View (ApplicationContext);
					// Each page starts from a fresh inflation of the StoryReading layout and uses
					// its Buttons layout as the page root, so pages share no view instances.
					LinearLayout _pageLayout = LayoutInflater.Inflate (Resource.Layout.StoryReading, null).FindViewById<LinearLayout> (Resource.Id.Buttons);
					_pageLayout.SetBackgroundResource (Resource.Drawable.background);
					TextView _txtClassTitle = new TextView (this);
					// The title line is the movie title, a run of spaces, then the group's Menu
					// text.
					_txtClassTitle.Text = AppSettings.MovieTitle + "      " + _itemsHeader.Menu;
					_txtClassTitle.SetTypeface (titleForLayout, TypefaceStyle.Normal);
					_txtClassTitle.SetTextColor (Android.Graphics.Color.White);
					_txtClassTitle.SetPadding (20, 10, 10, 10);
					_txtClassTitle.SetTextSize (Android.Util.ComplexUnitType.Sp, 25);
					_txtClassTitle.LayoutParameters = new ViewGroup.LayoutParams (LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
					_pageLayout.AddView (_txtClassTitle);
					LinearLayout _linearHeader = new LinearLayout (this);
					LinearLayout.LayoutParams _headerParams = new LinearLayout.LayoutParams (LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
					_linearHeader.Orientation = Android.Widget.Orientation.Vertical;//we can change the vertical
					TextView _txtHeader1 = new TextView (this);

					// Each group must hold at least one item. The first item is cast to Stories
					// and its Description is read without a null check.
					_txtHeader1.Text = _itemsHeader.Items.Cast<Stories> ().FirstOrDefault ().Description;
					// LanguageID 3 uses the face from telugufont.ttf for the description; every
					// other value uses the face from COM4NRG_.TTF.
					if (AppSettings.LanguageID == 3) {
						_txtHeader1.SetTypeface (face, TypefaceStyle.Normal);
					}
					else
					{
						_txtHeader1.SetTypeface (titleface, TypefaceStyle.Normal);
					}
					_txtHeader1.SetTextColor (Android.Graphics.Color.White);
					_txtHeader1.SetTextSize (Android.Util.ComplexUnitType.Sp, 25);
					_txtHeader1.SetPadding (20, 3, 10, 2);
					_txtHeader1.LayoutParameters = new ViewGroup.LayoutParams (LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
					_linearHeader.AddView (_txtHeader1);
					LinearLayout _linearHeader1 = new LinearLayout (this);
					LinearLayout.LayoutParams _headerParams1 = new LinearLayout.LayoutParams (LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
					_linearHeader1.Orientation = Android.Widget.Orientation.Vertical;//we can change the vertical
					TextView _txtHeader3 = new TextView (this);
					// Only the first two items are shown. The second goes into its own nested
					// layout, which stays empty for a group with a single item.
					if (_itemsHeader.Items.Count > 1) {
						_txtHeader3.Text = _itemsHeader.Items [1].Description;
						if (AppSettings.LanguageID == 3) {
							_txtHeader3.SetTypeface (face, TypefaceStyle.Normal);
						}
						else
						{
							_txtHeader3.SetTypeface (titleface, TypefaceStyle.Normal);
						}
						_txtHeader3.SetTextSize (Android.Util.ComplexUnitType.Sp, 25);		
						_txtHeader3.SetTextColor (Android.Graphics.Color.White);
						_txtHeader3.LayoutParameters = new ViewGroup.LayoutParams (LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
						_txtHeader3.SetPadding (20, 3, 10, 2);
						_linearHeader1.AddView (_txtHeader3);
					}
					_linearHeader.AddView (_linearHeader1);
					_pageLayout.AddView (_linearHeader, _headerParams);
					horiPager.AddView (_pageLayout);
				}
				// The views were built off the UI thread; only the SetContentView swap is
				// marshalled to it. This replaces the layout set in OnCreate with the pager.
				RunOnUiThread(() =>
					{		
						SetContentView(horiPager);
					});
				// Audio for the first page starts here, still on the worker thread, with
				// _audioIndex at 0.
				if (Constants.mode == "Listen") 
				{
					PlayingAudio();
				}
			}
			else if(widthInDp>=600)
			{
				// Same steps as the phone branch, with title text at 28 sp, descriptions at 26 sp
				// and wider vertical padding.
				StoryReadingExperienceForStoryTimeTab.StartRetriving (ApplicationContext);                    
				var storage = StoryReadingExperienceForStoryTimeTab.RetriveFromStorage();  
				_items = storage.Items;
				foreach (DataGroup _itemsHeader in _items) 
				{					
					View view = new View (ApplicationContext);
					LinearLayout _pageLayout = LayoutInflater.Inflate (Resource.Layout.StoryReading, null).FindViewById<LinearLayout> (Resource.Id.Buttons);
					_pageLayout.SetBackgroundResource (Resource.Drawable.background);
					TextView _txtClassTitle = new TextView (this);
					_txtClassTitle.Text = AppSettings.MovieTitle + "       " + _itemsHeader.Menu;
					_txtClassTitle.SetTypeface (titleForLayout, TypefaceStyle.Normal);
					_txtClassTitle.SetTextColor (Android.Graphics.Color.White);
					_txtClassTitle.SetPadding (20, 10, 10, 10);
					_txtClassTitle.SetTextSize (Android.Util.ComplexUnitType.Sp, 28);
					_txtClassTitle.LayoutParameters = new ViewGroup.LayoutParams (LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
					_pageLayout.AddView (_txtClassTitle);
					LinearLayout _linearHeader = new LinearLayout (this);
					LinearLayout.LayoutParams _headerParams = new LinearLayout.LayoutParams (LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
					_linearHeader.Orientation = Android.Widget.Orientation.Vertical;//we can change the vertical
					TextView _txtHeader1 = new TextView (this);
					_txtHeader1.Text = _itemsHeader.Items.Cast<Stories> ().FirstOrDefault ().Description;
					if (AppSettings.LanguageID == 3) {
						_txtHeader1.SetTypeface (face, TypefaceStyle.Normal);
					}
					else
					{
						_txtHeader1.SetTypeface (titleface, TypefaceStyle.Normal);
					}
					_txtHeader1.SetTextColor (Android.Graphics.Color.White);
					_txtHeader1.SetTextSize (Android.Util.ComplexUnitType.Sp, 26);
					_txtHeader1.SetPadding (20, 10, 10, 10);
					_txtHeader1.LayoutParameters = new ViewGroup.LayoutParams (LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
					_linearHeader.AddView (_txtHeader1);
					LinearLayout _linearHeader1 = new LinearLayout (this);
					LinearLayout.LayoutParams _headerParams1 = new LinearLayout.LayoutParams (LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
					_linearHeader1.Orientation = Android.Widget.Orientation.Vertical;//we can change the vertical
					TextView _txtHeader3 = new TextView (this);
					if (_itemsHeader.Items.Count > 1) {
						_txtHeader3.Text = _itemsHeader.Items [1].Description;
						if (AppSettings.LanguageID == 3) {
							_txtHeader3.SetTypeface (face, TypefaceStyle.Normal);
						}
						else
						{
							_txtHeader3.SetTypeface (titleface, TypefaceStyle.Normal);
						}
						_txtHeader3.SetTextSize (Android.Util.ComplexUnitType.Sp, 26);		
						_txtHeader3.SetTextColor (Android.Graphics.Color.White);
						_txtHeader3.LayoutParameters = new ViewGroup.LayoutParams (LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
						_txtHeader3.SetPadding (20, 10, 10, 10);
						_linearHeader1.AddView (_txtHeader3);
					}	
					_linearHeader.AddView (_linearHeader1);
					_pageLayout.AddView (_linearHeader, _headerParams);
					horiPager.AddView (_pageLayout);
				}
				RunOnUiThread(() =>
					{                        
						SetContentView(horiPager);
					});
				if (Constants.mode == "Listen") 
				{
					PlayingAudio();
				}
			}	
		}
		/// <summary>
		/// BackgroundWorker raises this when DoWork ends, whether it returned or threw. It only
		/// dismisses the dialog shown in OnCreate.
		/// </summary>
		void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
              
            _progressDialog.Cancel();
        }
        /// <summary>
        /// Divides by the display density and truncates toward zero; 1000 px at density 1.5 gives
        /// 666 dp.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
		{
			var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);        
			return dp;
		}
		/// <summary>
		/// Called from the timer tick once the end time is reached; it only forwards to run.
		/// </summary>
		private void stopPlayerTask()
		{	
			run ();
		}
		System.Collections.ObjectModel.ObservableCollection<DataGroup> _items;
		/// <summary>
		/// Ends the current story. It stops the timer so no further tick repeats the turn, moves
		/// the pager one page forward with animation, then stops and releases the player. If the
		/// pager raises ScreenChanged for this move in Listen mode, that handler starts audio for
		/// the new page.
		/// </summary>
		public void run()
		{			
			_timer.Stop ();            
			// The caller is already on the UI thread, so RunOnUiThread runs this block at once
			// instead of queueing it.
			RunOnUiThread (() => {			    
				// From page index 2 this moves to index 3, whose audio uses story id "4".
				horiPager.SetCurrentScreen (_audioIndex+1,true);				        
			});		
            try
            {
                // Stop and Release can throw if the player is already released or never prepared.
                // That is ignored so the page turn still happens. The released player is dropped,
                // so Back does not stop it again.
                mp.Stop();
                mp.Release();
                mp = null;
            }
			catch (Exception)
            {
                
            }
		}
		/// <summary>
		/// Starts the audio for the page at _audioIndex. A failure in the lookup, the player setup
		/// or playback start lands in the outer catch, and no new timer is started, so the page
		/// stays silent.
		/// </summary>
		private void PlayingAudio()
		{
			try
			{
				// Story ids in the XML are one-based page numbers: page 0 looks up id "1".
				string _storyId = (_audioIndex+1).ToString ();
				string pathForStoryId = "";
				// Phones (below 600 dp, as for page building) read StoryReading.xml.
				if (widthInDp < 600) {
					pathForStoryId = Path.Combine (System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal), "StoryReading.xml");
				}
				else
				{
					pathForStoryId = Path.Combine (System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal), "StoryReadingForTab.xml");
				}
				var storyIdDocument = new System.Xml.Linq.XDocument ();
				storyIdDocument = System.Xml.Linq.XDocument.Load (pathForStoryId);
				// Takes the children of each show element whose id equals AppSettings.ShowID and
				// keeps the first child with the story id. Each element checked must carry an id
				// attribute, since .Value is read directly. If nothing matches, ElementAt throws
				// into the outer catch.
				var _startEndTime = (from _showTime in storyIdDocument.Descendants ("show")
				                    where _showTime.Attribute ("id").Value == AppSettings.ShowID										
				                    select _showTime).Elements ().Where (i => i.Attribute ("id").Value == _storyId).ElementAt (0);
				if (widthInDp < 600) {
					// Phone times are scaled by 3000, so a begintime of 4 seeks to 12000 ms.
					// Tablet times are used as milliseconds unchanged.
					_starTime = Convert.ToInt32 (_startEndTime.Element ("begintime").Value)*3000;
					_endTime = Convert.ToInt32 (_startEndTime.Element ("endtime").Value)*3000;
				}
				else
				{
					_starTime = Convert.ToInt32 (_startEndTime.Element ("begintime").Value);
					_endTime = Convert.ToInt32 (_startEndTime.Element ("endtime").Value);
				}
				int showId = Convert.ToInt32 (AppSettings.ShowID);
				// The SQLite query is awaited inside Task.Run while this thread blocks on Result.
				// If there is no audio link row, the result is null and reading Title throws into
				// the outer catch.
				Task<ShowLinks> getingLinkTask = Task.Run(async () => {return await Constants.connection.Table<ShowLinks>().Where(i=>i.ShowID==showId&& i.LinkType=="Audio").FirstOrDefaultAsync();});		                                
				ShowLinks audioFile = getingLinkTask.Result;
				// The mp3 is kept in the personal folder under the link's title. If the file
				// already exists, it is reused without a download.
				string _storyPath = Path.Combine (System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal), audioFile.Title + ".mp3");
				if (!File.Exists(_storyPath)) 
				{	
					try{

						// Download failures are caught and ignored here, and control still goes on
						// to create a player for _storyPath.
						var request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(audioFile.LinkUrl);
						request.Method = HttpMethod.Get;
						// Blocks until the response arrives. CopyAudioFile then takes over the
						// response stream and disposes it.
						var streamResult = (System.Net.HttpWebResponse)Task.Run(async () =>{return await request.GetResponseAsync();}).Result;									
						CopyAudioFile(streamResult.GetResponseStream(),audioFile.Title + ".mp3");
					}
					catch(Exception ex1)
					{
						
					}
				}
				// Each call makes a new player. The previous one must already be released by the
				// caller, as the page-change handler does before calling.
				mp = new MediaPlayer ();
				mp.SetDataSource (_storyPath);
				try
				{
					// A failure to prepare is ignored here, and the method goes on to seek and
					// start.
					mp.Prepare ();
				}
				catch(Exception ex)
				{
				}
				mp.SeekTo (_starTime);
				mp.Start ();
				_differnceTime = _endTime - _starTime;
				// Every second the tick checks the position on the UI thread and calls
				// stopPlayerTask once CurrentPosition reaches or passes _endTime. With start 12000
				// and end 30000, the story plays about 18 seconds and can run up to one tick past
				// the end.
				_timer = new System.Timers.Timer();
				_timer.Interval = 1000;
				_timer.Elapsed += (sender, e) => RunOnUiThread(() => 
					{
						try
						{
							
							// A tick queued before the timer stopped may find mp already null or
							// released; the catch absorbs that.
							if(mp.CurrentPosition==_endTime||mp.CurrentPosition>_endTime)
							{	
								stopPlayerTask();					
							}		 		  
						}
						catch(Exception)
						{
							
						}
					});	
				_timer.Start();			
			}
			catch(Exception ex)
			{
				
			}
		}
		public override void OnBackPressed()		
		{
			// The player is released and its timer stopped on back so audio does not keep playing
			// after the screen closes.
			_timer?.Stop();
			if(mp!=null)
			{
				mp.Stop ();			
				mp.Release ();
			}			
			base.OnBackPressed ();
		}
		/// <summary>
		/// Only in Listen mode does a page change restart audio. _audioIndex takes the pager's
		/// current screen, the old timer and player are dropped, and PlayingAudio starts the new
		/// page's slice. In any other mode a swipe only changes the page.
		/// </summary>
		void horiPager_ScreenChanged (object sender, EventArgs e)
		{
			if (Constants.mode == "Listen") 
			{
				var _horiPager = (HorizontalPager)sender;
				_audioIndex=_horiPager.CurrentScreen;
				try
				{
					
					// The running part's timer and player are stopped and the player released
					// before a new MediaPlayer is created for the new page. mp is null before the
					// first playback and after run released it, and that throw is ignored.
					_timer?.Stop();
					if(mp.IsPlaying)
					{
						mp.Stop();
					}
					mp.Release();
					mp = null;
				}
				catch(Exception)
				{
					
				}
				// This runs even when the stop step above threw, so the new page still gets its
				// audio.
				PlayingAudio ();
			}
		}
		/// <summary>
		/// Same flow as the Vedic builder, with three differences: panorama backgrounds, the
		/// COM4NRG_.TTF face for all descriptions regardless of LanguageID, and an image under each
		/// of the first two descriptions when that story has one.
		/// </summary>
		private void StoryReadForStoryTime(object sender, DoWorkEventArgs e)   
		{			
			Typeface face = Typeface.CreateFromAsset (Android.App.Application.Context.Assets,"telugufont.ttf");
			Typeface statictitleface = Typeface.CreateFromAsset (Android.App.Application.Context.Assets, "SHREE-DV0726-OT.TTF");
			Typeface titleface = Typeface.CreateFromAsset (Android.App.Application.Context.Assets, "COM4NRG_.TTF");
			Typeface titleForLayout = Typeface.CreateFromAsset (Android.App.Application.Context.Assets, "Harngton.ttf");
			                
            if (widthInDp < 600) 
			{
				StoryReadingExperienceForStoryTimeTab.StartRetriving (ApplicationContext);                    
				var storage = StoryReadingExperienceForStoryTimeTab.RetriveFromStorage();  
				_items = storage.Items;
				foreach (DataGroup _itemsHeader in _items) 
				{
					View view = new View (ApplicationContext);
					LinearLayout _pageLayout = LayoutInflater.Inflate (Resource.Layout.StoryReading, null).FindViewById<LinearLayout> (Resource.Id.Buttons);
					_pageLayout.SetBackgroundResource (Resource.Drawable.panoramabackground);
					TextView _txtClassTitle = new TextView (this);
					// The title uses a wider run of spaces than the Vedic pages; the tablet branch
					// below uses the same text.
					_txtClassTitle.Text = AppSettings.MovieTitle + "              " + _itemsHeader.Menu;
					_txtClassTitle.SetTypeface (titleForLayout, TypefaceStyle.Normal);
					_txtClassTitle.SetTextColor (Android.Graphics.Color.White);
					_txtClassTitle.SetPadding (20, 10, 10, 10);
					_txtClassTitle.SetTextSize (Android.Util.ComplexUnitType.Sp, 25);
					_txtClassTitle.LayoutParameters = new ViewGroup.LayoutParams (LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
					_pageLayout.AddView (_txtClassTitle);
					LinearLayout _linearHeader = new LinearLayout (this);
					LinearLayout.LayoutParams _headerParams = new LinearLayout.LayoutParams (LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
					_linearHeader.Orientation = Android.Widget.Orientation.Vertical;//we can change the vertical
					TextView _txtHeader1 = new TextView (this);
					_txtHeader1.Text = _itemsHeader.Items.Cast<Stories> ().FirstOrDefault ().Description;
					_txtHeader1.SetTypeface (titleface, TypefaceStyle.Normal);
					_txtHeader1.SetTextColor (Android.Graphics.Color.White);
					_txtHeader1.SetTextSize (Android.Util.ComplexUnitType.Sp, 25);
					_txtHeader1.SetPadding (20, 5, 10, 5);
					_txtHeader1.LayoutParameters = new ViewGroup.LayoutParams (LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
					_linearHeader.AddView (_txtHeader1);
					// Items[0] is indexed directly, so this also needs at least one item in the
					// group. A null StoryImageForAndroid means no image view is added.
					if (_itemsHeader.Items [0].StoryImageForAndroid != null) 
					{
						ImageView _imgHeader = new ImageView (this);
						_imgHeader.SetImageBitmap (_itemsHeader.Items [0].StoryImageForAndroid);
						_imgHeader.SetPadding (30, 10, 10, 10);
						_linearHeader.AddView (_imgHeader);
					}
					LinearLayout _linearHeader1 = new LinearLayout (this);
					LinearLayout.LayoutParams _headerParams1 = new LinearLayout.LayoutParams (LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
					_linearHeader1.Orientation = Android.Widget.Orientation.Vertical;//we can change the vertical
					TextView _txtHeader3 = new TextView (this);
					if (_itemsHeader.Items.Count > 1) {
						_txtHeader3.Text = _itemsHeader.Items [1].Description;
						_txtHeader3.SetTypeface (titleface, TypefaceStyle.Normal);
						_txtHeader3.SetTextSize (Android.Util.ComplexUnitType.Sp, 25);		
						_txtHeader3.SetTextColor (Android.Graphics.Color.White);
						_txtHeader3.LayoutParameters = new ViewGroup.LayoutParams (LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
						_txtHeader3.SetPadding (20, 5, 10, 5);
						_linearHeader1.AddView (_txtHeader3);
					}
					// Count is checked again because Items[1] would be out of range for a group
					// with a single item.
					if (_itemsHeader.Items.Count > 1 && _itemsHeader.Items [1].StoryImageForAndroid != null) 
					{
						ImageView _imgHeader = new ImageView (this);
						_imgHeader.SetImageBitmap (_itemsHeader.Items [1].StoryImageForAndroid);
						_imgHeader.SetPadding (30, 10, 10, 10);
						_linearHeader1.AddView (_imgHeader);
					}
					_linearHeader.AddView (_linearHeader1);
					_pageLayout.AddView (_linearHeader, _headerParams);
					horiPager.AddView (_pageLayout);
				}
				RunOnUiThread(() =>
					{		
						SetContentView(horiPager);
					});
				if (Constants.mode == "Listen") 
				{
					PlayingAudio();
				}
			}
			else if(widthInDp>=600)
			{
				// Same steps as the phone branch, with 26 sp text and more padding around the
				// images.
				StoryReadingExperienceForStoryTimeTab.StartRetriving (ApplicationContext);                    
				var storage = StoryReadingExperienceForStoryTimeTab.RetriveFromStorage();  
				_items = storage.Items;
				foreach (DataGroup _itemsHeader in _items) 
				{
					View view = new View (ApplicationContext);
					LinearLayout _pageLayout = LayoutInflater.Inflate (Resource.Layout.StoryReading, null).FindViewById<LinearLayout> (Resource.Id.Buttons);
					_pageLayout.SetBackgroundResource (Resource.Drawable.panoramabackground);
					TextView _txtClassTitle = new TextView (this);
					_txtClassTitle.Text = AppSettings.MovieTitle + "              " + _itemsHeader.Menu;
					_txtClassTitle.SetTypeface (titleForLayout, TypefaceStyle.Normal);
					_txtClassTitle.SetTextColor (Android.Graphics.Color.White);
					_txtClassTitle.SetPadding (20, 10, 10, 10);
					_txtClassTitle.SetTextSize (Android.Util.ComplexUnitType.Sp, 26);
					_txtClassTitle.LayoutParameters = new ViewGroup.LayoutParams (LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
					_pageLayout.AddView (_txtClassTitle);
					LinearLayout _linearHeader = new LinearLayout (this);
					LinearLayout.LayoutParams _headerParams = new LinearLayout.LayoutParams (LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
					_linearHeader.Orientation = Android.Widget.Orientation.Vertical;//we can change the vertical
					TextView _txtHeader1 = new TextView (this);
					_txtHeader1.Text = _itemsHeader.Items.Cast<Stories> ().FirstOrDefault ().Description;
					_txtHeader1.SetTypeface (titleface, TypefaceStyle.Normal);
					_txtHeader1.SetTextColor (Android.Graphics.Color.White);
					_txtHeader1.SetTextSize (Android.Util.ComplexUnitType.Sp, 26);
					_txtHeader1.SetPadding (20, 5, 10, 5);
					_txtHeader1.LayoutParameters = new ViewGroup.LayoutParams (LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
					_linearHeader.AddView (_txtHeader1);
					if (_itemsHeader.Items [0].StoryImageForAndroid != null) 
					{
						ImageView _imgHeader = new ImageView (this);
						_imgHeader.SetImageBitmap (_itemsHeader.Items [0].StoryImageForAndroid);
						_imgHeader.SetPadding (60, 50, 20, 10);
						_linearHeader.AddView (_imgHeader);
					}
					LinearLayout _linearHeader1 = new LinearLayout (this);
					LinearLayout.LayoutParams _headerParams1 = new LinearLayout.LayoutParams (LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
					_linearHeader1.Orientation = Android.Widget.Orientation.Vertical;//we can change the vertical
					TextView _txtHeader3 = new TextView (this);
					if (_itemsHeader.Items.Count > 1) {
						_txtHeader3.Text = _itemsHeader.Items [1].Description;
						_txtHeader3.SetTypeface (titleface, TypefaceStyle.Normal);
						_txtHeader3.SetTextSize (Android.Util.ComplexUnitType.Sp, 26);		
						_txtHeader3.SetTextColor (Android.Graphics.Color.White);
						_txtHeader3.LayoutParameters = new ViewGroup.LayoutParams (LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
						_txtHeader3.SetPadding (20, 5, 10, 5);
						_linearHeader1.AddView (_txtHeader3);
					}
					if (_itemsHeader.Items.Count > 1 && _itemsHeader.Items [1].StoryImageForAndroid != null) 
					{
						ImageView _imgHeader = new ImageView (this);
						_imgHeader.SetImageBitmap (_itemsHeader.Items [1].StoryImageForAndroid);
						_imgHeader.SetPadding (60, 50, 20, 10);
						_linearHeader1.AddView (_imgHeader);
					}
					_linearHeader.AddView (_linearHeader1);
					_pageLayout.AddView (_linearHeader, _headerParams);
					horiPager.AddView (_pageLayout);
				}
				RunOnUiThread(() =>
					{                        
						SetContentView(horiPager);
					});
				if (Constants.mode == "Listen") 
				{
					PlayingAudio();
				}
			}
		}
		/// <summary>
		/// Streams the input to a file of that name in the personal folder, in 4096-byte chunks;
		/// File.Create overwrites any existing file. The using block also disposes the input
		/// stream, so the caller must not reuse it. Returns true when the copy completes; on any
		/// exception it reports through Exceptions.SaveOrSendExceptions and returns false.
		/// </summary>
		public bool CopyAudioFile(System.IO.Stream stream, string fileName)
		{
			var success = false;
			try
			{
				var documentsPath = Path.Combine (System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal), fileName);
				using (var inputStream = stream)
				{
					using (var streamWriter = File.Create(documentsPath))
					{
						byte[] dataBuffer = new byte[4096];
						int bytesRead;
						// Read returns 0 at the end of the stream, which ends the loop. Only the
						// bytes actually read are written, so a last chunk of 1000 bytes writes
						// 1000, not 4096.
						while ((bytesRead = inputStream.Read(dataBuffer, 0, dataBuffer.Length)) > 0)
						{
							streamWriter.Write(dataBuffer, 0, bytesRead);
						}
					}
				}
				success = true;
			}
			catch (Exception ex)
			{
				Exceptions.SaveOrSendExceptions("Exception in CopyAudioFile Method In DataHelper.cs file", ex);
				success = false;
			}
			return success;
		}
	}
}
