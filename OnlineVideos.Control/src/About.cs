/*
 * Shows a menu screen with a banner ad and sends each tapped entry, chosen by its Id, to another
 * activity, a share chooser, an email chooser, or a popup built in code for naming a new mix.
 * OnCreate loads the menu items once into MainMenuList and binds that same list to the adapter, so
 * list positions in OnListItemClick index straight into it. Handlers report views to Google
 * Analytics, Xamarin Insights and Flurry, and the Flurry session is started and stopped with the
 * activity's OnStart and OnStop. Failures in creation, clicks and sharing are logged with their
 * stack trace and then rethrown as HockeyAppSampleException carrying only the message.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using System.Security.Cryptography;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Xml.Serialization;
using System.Xml.Schema;
using Android.Net;
using Android.Provider;
using Android.Graphics;
using Common.Library;
using Common;
using OnlineVideos.UI;
using Xamarin;
using OnlineVideos.Data;
using Android.Text;
using Android.Gms.Ads;

namespace OnlineVideos.Control
{
	[Activity (Label = "menu")]			
	public class About : Activity
	{
		/// <summary>
		/// Replaced in OnCreate; positions reported by the list view index into this list, so it
		/// must stay the same list the adapter was built from.
		/// </summary>
		List<MenuProperties> MainMenuList = new List<MenuProperties>();
		/// <summary>
		/// Screen-view name sent to Insights, used both as the event name and as the only key of
		/// its property dictionary.
		/// </summary>
		string MovieView;
		ListView listView;
		ProgressDialog _progressDialog;
		/// <summary>
		/// One agent per activity instance; OnStart and OnStop bracket its session.
		/// </summary>
		flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent ();
		LinearLayout layoutOfPopup ;
		/// <summary>
		/// Kept as a field so the close and save click handlers, which run later, can dismiss the
		/// popup that CreateVideoMixPopUp created.
		/// </summary>
		PopupWindow _popupVideoMix;

		protected override void OnCreate (Bundle bundle)
		{
			try
			{
				// The base call must run first, before SetContentView and any FindViewById.
				base.OnCreate (bundle);
				GAService.GetGASInstance ().Track_App_Event (GAEventCategory.Category8, "Menu viewed");
				_flurryAgent.setLogEnabled(true);
				_flurryAgent.setReportLocation(true);
				// Loaded before the adapter is built, since the adapter and the click handler
				// share this list.
				MainMenuList = MenuHelper.GetMainMenuItems();
				SetContentView (Resource.Layout.ShowListView);
				// The layout must contain the adView and menu ids; a missing view gives null, the
				// next call throws, and the catch below reports it.
				AdView mAdView = FindViewById<AdView> (Resource.Id.adView);
				AdRequest adRequest = new AdRequest.Builder().Build();
				mAdView.LoadAd(adRequest);
				listView = FindViewById<ListView> (Resource.Id.menu);
				listView.Adapter = new ShowMenuAdapter (this,MainMenuList);
				listView.ItemClick += OnListItemClick;
				MovieView = "Menu view";
				var timer = new System.Diagnostics.Stopwatch ();
				timer.Start ();
				// Elapsed seconds times 1000 gives milliseconds, e.g. 0.0004 s becomes 0.4, which
				// is sent as text.
				double time1 = timer.Elapsed.TotalSeconds * 1000;
				Insights.Track (MovieView, new Dictionary<string, string>
					{
						{ MovieView, time1.ToString()}
					});
				Insights.Save ();

			}
			catch(Exception ex)
			{
				// The stack trace goes to analytics here because the rethrown exception keeps only
				// the message.
				GAService.GetGASInstance().Track_App_Exception(ex.StackTrace, false);
				throw new HockeyAppSampleException (ex.Message);
			}
        }
        /// <summary>
        /// Divides by the display density and truncates toward zero, e.g. 300 px at density 2.0
        /// gives 150, and 301 px also gives 150.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }
        /// <summary>
        /// Builds the popup tree in code: a header row with title and close icon, a white rule,
        /// title and description labels with input fields, and a row holding the save icon, then
        /// shows it over the activity window.
        /// </summary>
        private void CreateVideoMixPopUp()
        {
            layoutOfPopup = new LinearLayout(this);
            layoutOfPopup.Orientation = Orientation.Vertical;
            layoutOfPopup.SetBackgroundResource(Resource.Drawable.CreateCustomVideoMixPopUp);
            layoutOfPopup.SetHorizontalGravity(GravityFlags.Center);
            layoutOfPopup.SetVerticalGravity(GravityFlags.Center);
            LinearLayout mainLinearLayout = new LinearLayout(this);
            mainLinearLayout.Orientation = Orientation.Horizontal;
            ViewGroup.LayoutParams lParms = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            mainLinearLayout.LayoutParameters = lParms;
            TextView headerTextView = new TextView(this);
            headerTextView.SetText(Resource.String.CreateVideoMixHeaderTitle);
            headerTextView.TextSize = 20;
            headerTextView.SetTextColor(Color.White);
            LinearLayout.LayoutParams headerTextViewLayoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            headerTextView.SetPadding(25, 40, 0, 0);
            headerTextView.LayoutParameters = headerTextViewLayoutParams;
            mainLinearLayout.AddView(headerTextView);
            LinearLayout.LayoutParams closeBtnParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            ImageView closeImge = new ImageView(this);
            closeImge.SetImageResource(Resource.Drawable.PopUpClose);
            closeImge.LayoutParameters = closeBtnParams;
            // Left padding is half the screen width in pixels, e.g. 540 on a 1080 px wide screen,
            // which pushes the close icon to the right of the header text.
            closeImge.SetPadding(Resources.DisplayMetrics.WidthPixels / 2, 6, 6, 0);
            closeImge.Click += delegate
            {
                _popupVideoMix.Dismiss();
            };
            mainLinearLayout.AddView(closeImge);
            layoutOfPopup.AddView(mainLinearLayout);
            View topLine = new View(this);
            // A fixed height of 4 px turns this empty white view into a thin divider line.
            LinearLayout.LayoutParams topLineParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, 4);
            topLineParameters.SetMargins(10, 5, 10, 10);
            topLine.SetBackgroundColor(Color.White);
            topLine.LayoutParameters = topLineParameters;
            layoutOfPopup.AddView(topLine);
            TextView popupHeaderTVew = new TextView(this);
            popupHeaderTVew.SetText(Resource.String.CreateVideoMixeTitle);
            popupHeaderTVew.TextSize = 20;
            popupHeaderTVew.SetTextColor(Color.White);
            popupHeaderTVew.Gravity = GravityFlags.Left;
            LinearLayout.LayoutParams popup = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            popup.SetMargins(-200, 20, 0, 0);
            popupHeaderTVew.LayoutParameters = popup;
            layoutOfPopup.AddView(popupHeaderTVew);
            // Widths of 500 here and 200 below are raw pixels, so the fields cover a different
            // share of the screen on each display density.
            LinearLayout.LayoutParams mixTitleLayoutParams = new LinearLayout.LayoutParams(500, ViewGroup.LayoutParams.WrapContent);
            mixTitleLayoutParams.SetMargins(10, 20, 10, 10);
            // Local to this method; the save handler captures both fields by closure and reads
            // their text only when tapped.
            EditText _editMixTitle = new EditText(this);
            _editMixTitle.TextSize = 20;
            _editMixTitle.SetTextColor(Color.Black);
            _editMixTitle.LayoutParameters = mixTitleLayoutParams;
            layoutOfPopup.AddView(_editMixTitle);
            LinearLayout.LayoutParams descriptionTitleLayoutParams = new LinearLayout.LayoutParams(200, ViewGroup.LayoutParams.WrapContent);
            descriptionTitleLayoutParams.SetMargins(-150, 20, 0, 0);
            TextView descriptionTitleView = new TextView(this);
            descriptionTitleView.Text = "Description";
            descriptionTitleView.SetTextColor(Color.White);
            descriptionTitleView.TextSize = 20;
            descriptionTitleView.Gravity = GravityFlags.Left;
            descriptionTitleView.LayoutParameters = descriptionTitleLayoutParams;
            layoutOfPopup.AddView(descriptionTitleView);
            LinearLayout.LayoutParams descriptionLayoutPrams = new LinearLayout.LayoutParams(500, ViewGroup.LayoutParams.WrapContent);
            descriptionLayoutPrams.SetMargins(10, 20, 10, 10);
            EditText _edtxtDescrption = new EditText(this);
            _edtxtDescrption.TextSize = 20;
            _edtxtDescrption.SetTextColor(Color.Black);
            _edtxtDescrption.LayoutParameters = descriptionLayoutPrams;
            layoutOfPopup.AddView(_edtxtDescrption);
            LinearLayout.LayoutParams hiddenLayoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            LinearLayout hiddenPopupParams = new LinearLayout(this);
            hiddenPopupParams.Orientation = Orientation.Horizontal;
            hiddenPopupParams.LayoutParameters = hiddenLayoutParams;
            LinearLayout.LayoutParams saveButtonLayoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            saveButtonLayoutParams.SetMargins(80, 20, 0, 20);
            ImageView imageViewSave = new ImageView(this);
            imageViewSave.SetImageResource(Resource.Drawable.saveappbar);
            imageViewSave.LayoutParameters = saveButtonLayoutParams;
            hiddenPopupParams.AddView(imageViewSave);
            imageViewSave.Click += delegate
            {
                // Only the title is required and the description may be empty; a title made of
                // spaces is not equal to the empty string and passes.
                if (_editMixTitle.Text != "")
                {
                    // The popup is dismissed first, then the shared Gettileimage flag is cleared,
                    // the title and description are saved, and only after the save does the search
                    // activity start.
                    _popupVideoMix.Dismiss();
                    Common.Library.Constants.Gettileimage = false;
                    OnlineVideos.Data.DownloadManager.SaveShowlistItems(_editMixTitle.Text, _edtxtDescrption.Text);
                    Intent webMediaSearch = new Intent(this, typeof(WebMediaSearch));
                    // AppSettings.ShowID is read after SaveShowlistItems returns, so the search
                    // screen gets whatever ID is current at that point.
                    webMediaSearch.PutExtra("ShowId", AppSettings.ShowID);
                    StartActivity(webMediaSearch);
                }
                else
                {
                    // On an empty title the popup stays open and only this centred toast appears.
                    var toast = Toast.MakeText(this, "Please Enter Title", ToastLength.Short);
                    toast.SetGravity(GravityFlags.Center, 0, 0);
                    toast.Show();
                }
            };
            layoutOfPopup.AddView(hiddenPopupParams);
            _popupVideoMix = new PopupWindow(layoutOfPopup, WindowManagerLayoutParams.WrapContent, WindowManagerLayoutParams.WrapContent);
            // Focusable lets the EditText fields inside the popup take keyboard input.
            _popupVideoMix.Focusable = true;
            _popupVideoMix.ContentView = layoutOfPopup;
            _popupVideoMix.ShowAtLocation(Window.DecorView, GravityFlags.Center, 0, 0);
            _popupVideoMix.ShowAsDropDown(layoutOfPopup, 0, 230);
        }

		/// <summary>
		/// Dispatches on the entry's Id string, not on its position, so reordering MainMenuList
		/// does not change what each entry opens.
		/// </summary>
		protected void OnListItemClick (object sender, AdapterView.ItemClickEventArgs e)
		{
			// Starts empty so the Flurry call after the switch always gets a string, even if no
			// entry name was read.
			string Name=string.Empty;
			try
			{
				MenuProperties Menu = new MenuProperties ();
				Menu = MainMenuList [e.Position];
				Name = Menu.Name;
				switch (Menu.Id) 
				{
				case "1":
                        GAService.GetGASInstance().Track_App_Event(GAEventCategory.Category8, "Favorites page viewed");
					// The target depends on the app's display label from PackageManager: three
					// fixed labels each map to their own favorites activity, any other label falls
					// to FavoriteVideos, and only the first label also sends an Insights view
					// event.
					if (this.PackageManager.GetApplicationLabel (this.ApplicationInfo).ToString () == "Bollywood Cinema") {
						
						Intent favMovies = new Intent (this, typeof(MovieFavorites));
						this.StartActivity (favMovies);
						MovieView = "Favorites page view";
						var timer = new System.Diagnostics.Stopwatch ();
						timer.Start ();
						TimeSpan time = timer.Elapsed;
						double time1 = time.TotalSeconds * 1000;
						Insights.Track (MovieView, new Dictionary<string, string>
					{
						{ MovieView, time1.ToString()}
					});
						Insights.Save ();
					} else if (this.PackageManager.GetApplicationLabel (this.ApplicationInfo).ToString () == "Video Mix") {
						Intent favMovies = new Intent (this, typeof(FavoriteMovies));
						this.StartActivity (favMovies);
					} else if (this.PackageManager.GetApplicationLabel (this.ApplicationInfo).ToString () == "Bollywood Music") {
						Intent favMovies = new Intent (this, typeof(FavoriteAudios));
						this.StartActivity (favMovies);
					} else {
						Intent favMovies = new Intent (this, typeof(FavoriteVideos));
						this.StartActivity (favMovies);
					}
					break;

				case "2":
                        GAService.GetGASInstance().Track_App_Event(GAEventCategory.Category8, "History page viewed");
					// Same label-based choice as the favorites case, here selecting among four
					// history activities, with the Insights event again sent only for the first
					// label.
					if(this.PackageManager.GetApplicationLabel(this.ApplicationInfo).ToString()=="Bollywood Cinema"){

						Intent history = new Intent(this,typeof(MoviesHistory));
						this.StartActivity(history);
						MovieView = "History page view";
						var timer = new System.Diagnostics.Stopwatch ();
						timer.Start ();
						TimeSpan time = timer.Elapsed;
						double time1 = time.TotalSeconds * 1000;
						Insights.Track (MovieView, new Dictionary<string, string>
					{
						{ MovieView, time1.ToString()}
					});
						Insights.Save ();
					}
					else if(this.PackageManager.GetApplicationLabel(this.ApplicationInfo).ToString()=="Video Mix"){
						Intent history = new Intent(this,typeof(MovieHistory));
						this.StartActivity(history);
					}
					else if(this.PackageManager.GetApplicationLabel(this.ApplicationInfo).ToString()=="Bollywood Music"){
						Intent history = new Intent(this,typeof(AudioHistory));
						this.StartActivity(history);
					}
					else
					{
						Intent history = new Intent(this,typeof(VideosHistory));
						this.StartActivity(history);	
					}
					break;

				case "3":
                        GAService.GetGASInstance().Track_App_Event(GAEventCategory.Category8, "Help page viewed");
					
						// Help and Settings open the same activity in every app, whatever the
						// label.
						Intent helpClick = new Intent(this,typeof(HelpMenu));
						this.StartActivity(helpClick);
					MovieView="Help page view";
					var timer3 = new System.Diagnostics.Stopwatch ();
					timer3.Start ();
					TimeSpan time3 = timer3.Elapsed;
					double time4 = time3.TotalSeconds * 1000;
					Insights.Track (MovieView, new Dictionary<string, string>
					{
						{ MovieView, time4.ToString()}
					});
					Insights.Save ();
					break;

				case "4":
                        GAService.GetGASInstance().Track_App_Event(GAEventCategory.Category8, "Settings page viewed");
					Intent settingsClick = new Intent  (this, typeof (Settings));
					this.StartActivity  (settingsClick);
					MovieView="Settings page view";
					var timer4 = new System.Diagnostics.Stopwatch ();
					timer4.Start ();
					TimeSpan time6 = timer4.Elapsed;
					double time7 = time6.TotalSeconds * 1000;
					Insights.Track (MovieView, new Dictionary<string, string>
					{
						{ MovieView, time7.ToString()}
					});
					Insights.Save ();
					break;

				case "5":
                        GAService.GetGASInstance().Track_App_Event(GAEventCategory.Category8, "Share page viewed");
					// ShareData has its own catch, so a failure there is reported and rethrown
					// before the Insights event below is sent.
					ShareData();
					MovieView="Share page view";
					var timer5 = new System.Diagnostics.Stopwatch ();
					timer5.Start ();
					TimeSpan time8 = timer5.Elapsed;
					double time9 = time8.TotalSeconds * 1000;
					Insights.Track (MovieView, new Dictionary<string, string>
					{
						{ MovieView, time9.ToString()}
					});
					Insights.Save ();
					break;

				case "7":
                        // The project name decides between a separate tile-creation activity and
                        // the in-place mix popup.
                        if (AppSettings.ProjectName == "Web Tile")
                        {
                            StartActivity(typeof(CreateWebTile));
                        }
                        else
                        {
                            CreateVideoMixPopUp();
                        }
					break;

				case "8"://Online Share
					// Sets the shared spinner selection to its placeholder text before OnlineShare
					// opens.
					Constants.SpinnerSelectedItem="Select Category";
					var onlineShare=new Intent(this,typeof(OnlineShare));
					StartActivity(onlineShare);
					break;

				// Any Id not matched above, including "6" or an unknown value, opens the feedback
				// email chooser.
				default:
					var email = new Intent (Intent.ActionSend);
					email.PutExtra (Intent.ExtraEmail, new string[] {"feedback@mobileapps.example"});
					// The message/rfc822 type limits the chooser to apps that handle email
					// messages.
					email.SetType ("message/rfc822");
					this.StartActivity (Intent.CreateChooser (email, "Choose an Email client :"));
					MovieView="Feedback page view";
					var timer6 = new System.Diagnostics.Stopwatch ();
					timer6.Start ();
					TimeSpan time10 = timer6.Elapsed;
					double time11 = time10.TotalSeconds * 1000;
					Insights.Track (MovieView, new Dictionary<string, string>
					{
						{ MovieView, time11.ToString()}
					});
					Insights.Save ();
					break;
				}

				// Runs after every case that completes, logging a timed event under the tapped
				// entry's name; an exception earlier in the try skips it.
				_flurryAgent.LogTimedEvent(Name, true);
			}
			catch(Exception ex)
			{
                    GAService.GetGASInstance().Track_App_Exception(ex.StackTrace, false);
				throw new HockeyAppSampleException (ex.Message);
			}
		}

		

		/// <summary>
		/// Carries only the message text; the inner exception and stack are not attached, which is
		/// why each throw site sends the stack trace to analytics first.
		/// </summary>
		public class HockeyAppSampleException : Exception
		{
			public HockeyAppSampleException (string msg)
				:base(msg)
			{
			}
		}

		/// <summary>
		/// Runs each time the activity becomes visible, not only on first creation, so the page
		/// view and timed event are logged again after returning from another screen.
		/// </summary>
		protected override void OnStart ()
		{
			base.OnStart ();
			_flurryAgent.OnStartActivity(this);
			_flurryAgent.setLogEnabled(true);
			_flurryAgent.setLogEvents(true);
			_flurryAgent.setReportLocation(true);
			_flurryAgent.OnPageView();
			_flurryAgent.LogTimedEvent("About activity", true);

		}
		/// <summary>
		/// Builds a plain-text send intent whose subject comes from the app name resource and whose
		/// text includes a store link made from the package name, attaches the bundled icon, and
		/// shows a chooser.
		/// </summary>
		void ShareData()
		{
			try
			{
				var appName=GetString(Resource.String.ApplicationName);
				var link="https://play.google.com/store/apps/details?id=" +this.PackageName;
				var shareIntent = new Intent ();
				shareIntent.SetAction (Intent.ActionSend);
                      shareIntent.PutExtra (Intent.ExtraSubject, appName + " " + "app");
				shareIntent.PutExtra (Intent.ExtraText, "I have recently found a very good entertainment app that I would like to share with you, Get the App at " + link);
				shareIntent.SetType("text/plain");

				// Icon.png is decoded from the app assets and inserted into the MediaStore image
				// collection to get a content URI that receiving apps can open as the attached
				// stream.
				var bitmap = global::Android.Graphics.BitmapFactory.DecodeStream(Assets.Open("Icon.png"));
                      var bitmapPath = Android.Net.Uri.Parse(Android.Provider.MediaStore.Images.Media.InsertImage(this.ContentResolver, bitmap, "title",null));

				// NewTask starts the chosen app in its own task; ClearWhenTaskReset below then
				// lets that activity be cleared when the task is reset from the launcher.
				shareIntent.SetFlags (ActivityFlags.NewTask);
				shareIntent.PutExtra (Intent.ExtraStream, bitmapPath);
				shareIntent.AddFlags(ActivityFlags.ClearWhenTaskReset);
				this.StartActivity(Intent.CreateChooser (shareIntent,"How do you want to share?"));
			}
			catch(Exception ex)
			{
                      GAService.GetGASInstance().Track_App_Exception(ex.StackTrace, false);
				throw new HockeyAppSampleException (ex.Message);
			}
		}

		protected override void OnStop ()
		{
			base.OnStop ();
			// Ends the Flurry session opened in OnStart, keeping the start and stop calls paired
			// for each visible period.
			_flurryAgent.OnStopActivity(this);
		}

    }
}
