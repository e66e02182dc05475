/*
 * Shows the intro of one story in the language named by the "SubTitle" intent extra, with Read and
 * Listen buttons that both open StoryReading. OnCreate maps the subtitle to a language id (English
 * 1, Hindi 2, Telugu 3) and stores it in AppSettings.LanguageID. It places the buttons by screen
 * width in dp and by project name, then fills the story text from StoryManager or switches to a
 * "No story available" layout. The button handlers pass the chosen mode through the static
 * Constants.mode before starting StoryReading, and OnStart/OnStop open and close the analytics
 * session.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using flurry;
using Java.Util;
using Java.Lang;
using System;
using Android.Graphics;
using OnlineVideos.Data;
using Common.Library;
using Android.Text.Method;


namespace OnlineVideos.Control
{
	[Activity (Label = "Vedic Prayers", Icon = "@drawable/Icon")]			
	public class StoryDetails : Activity
	{
		/// <summary>
		/// Analytics agent whose session is started in OnStart and stopped in OnStop.
		/// </summary>
		FlurryAgent _flurryAgent = new FlurryAgent ();

		/// <summary>
		/// Stays 0 when the subtitle matches none of the three names, and that 0 is still written
		/// to AppSettings.LanguageID and passed to StoryManager.
		/// </summary>
		int LanguageID;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			string titleTypeFace = this.GetString (Resource.String.TitleFont);

			string textTypeFace = this.GetString (Resource.String.TextFontType);

			string textColor = this.GetString (Resource.String.MessageTextColor);

			Android.Graphics.Typeface mykeyboardfont = Android.Graphics.Typeface.CreateFromAsset (Android.App.Application.Context.Assets, textTypeFace);

			Android.Graphics.Typeface TelluguFonts = Android.Graphics.Typeface.CreateFromAsset (Android.App.Application.Context.Assets, "telugufont.ttf");

			Android.Graphics.Typeface HindiFonts = Android.Graphics.Typeface.CreateFromAsset (Android.App.Application.Context.Assets, "SHREE-DV0726-OT.TTF");

			// Requires the SubTitle extra to be present; the Replace chain strips the prefix, so
			// "Subtitle: Hindi" becomes "Hindi".
			string languageName=Intent.GetStringExtra ("SubTitle").Replace ("Subtitle: English", "English").Replace ("Subtitle: Telugu", "Telugu").Replace ("Subtitle: Hindi", "Hindi");


			if (languageName.Equals ("English")) {
				LanguageID = 1;
			} else if (languageName.Equals ("Hindi")) {
				LanguageID = 2;
			} else if (languageName.Equals ("Telugu")) {
				LanguageID = 3;
			}
			Common.Library.AppSettings.LanguageID = LanguageID;

			// Width in density-independent pixels decides the layout: below 600 takes the
			// small-screen branches, 600 and up the large ones.
			int intDp = ConvertPixelsToDp (this.Resources.DisplayMetrics.WidthPixels);

			// The buttons are looked up only after this layout is set, since FindViewById searches
			// the current content view.
			SetContentView (Resource.Layout.StoryDetails);

			Button btnRead = FindViewById<Button> (Resource.Id._ReadTextId);
			Button btnListen = FindViewById<Button> (Resource.Id._ListenAudioId);




			// The "Story Time" project hides the Listen button. Its left margin for the Read
			// button is a seventh of the width on small screens and a quarter on large ones, e.g.
			// 1080 px gives 154 or 270.
			if (Common.Library.AppSettings.ProjectName == "Story Time") {

				if (intDp < 600) {
					// -2 is WrapContent for both width and height.
					LinearLayout.LayoutParams p = new LinearLayout.LayoutParams (-2, -2);
					p.SetMargins (this.Resources.DisplayMetrics.WidthPixels / 7, 25, 0, 0);
					btnRead.LayoutParameters = p;
					btnListen.Visibility = ViewStates.Invisible;


				} else {

					LinearLayout.LayoutParams p = new LinearLayout.LayoutParams (-2, -2);
					p.SetMargins (this.Resources.DisplayMetrics.WidthPixels / 4, 50, 0, 0);
					btnRead.LayoutParameters = p;
					btnListen.Visibility = ViewStates.Invisible;
				}
			} else {



				if (intDp < 600) {
					LinearLayout.LayoutParams p = new LinearLayout.LayoutParams (-2, -2);
					p.SetMargins (this.Resources.DisplayMetrics.WidthPixels / 7, 25, 0, 0);
					btnRead.LayoutParameters = p;
					btnListen.Visibility = ViewStates.Visible;
					// The same LayoutParams instance is shared by both buttons, so they get
					// identical margins.
					btnListen.LayoutParameters = p;

				} else {

					LinearLayout.LayoutParams p = new LinearLayout.LayoutParams (-2, -2);
					p.SetMargins (this.Resources.DisplayMetrics.WidthPixels / 7, 30, 0, 0);
					btnRead.LayoutParameters = p;
					btnListen.Visibility = ViewStates.Visible;
					btnListen.LayoutParameters = p;
				}

			}
			TextView textStory = FindViewById<TextView> (Resource.Id._StoryTextId);
			Typeface enColorType = Android.Graphics.Typeface.CreateFromAsset (Android.App.Application.Context.Assets, "COM4NRG_.TTF");
			// The small- and large-screen branches differ only in text size, 25 sp versus 26 sp.
			if (intDp < 600) {
				// The call with 300 only checks whether any intro exists. The shown text is
				// fetched again with a height-based argument: height/6 for "Vedic Prayers",
				// height/3 otherwise. For example, 1920 px gives 320 or 640.
				if (!string.IsNullOrEmpty (StoryManager.GetStoryIntroForAndroid(Intent.GetStringExtra ("KEY_SHOWID"),LanguageID,(300)))) {

					if (Common.Library.AppSettings.ProjectName == "Vedic Prayers") {

						textStory.Text = StoryManager.GetStoryIntroForAndroid (Intent.GetStringExtra ("KEY_SHOWID"), LanguageID, this.Resources.DisplayMetrics.HeightPixels / 6);
						// Reads AppSettings.LanguageID, which was set above from the subtitle.
						if (Common.Library.AppSettings.LanguageID == 3) {
							textStory.SetTypeface (TelluguFonts, TypefaceStyle.Normal);
						} else {
							textStory.SetTypeface (enColorType, Android.Graphics.TypefaceStyle.Normal);
						}
						textStory.SetTextSize (Android.Util.ComplexUnitType.Sp, 25);
					} else {



						textStory.Text = StoryManager.GetStoryIntroForAndroid (Intent.GetStringExtra ("KEY_SHOWID"), LanguageID, this.Resources.DisplayMetrics.HeightPixels / 3);
						textStory.SetTypeface(enColorType, Android.Graphics.TypefaceStyle.Normal);
						textStory.SetTextSize (Android.Util.ComplexUnitType.Sp, 25);
					}
					btnRead.Visibility = ViewStates.Visible;

					if (Common.Library.AppSettings.ProjectName == "Vedic Prayers") {
						btnRead.Visibility = ViewStates.Visible;
					}
				} else {
					// With no intro, the screen is replaced by the list layout, which is used only
					// to show the message.
					SetContentView (Resource.Layout.TopratedShowLists);
					TextView textView1 = FindViewById<TextView> (Resource.Id.textview);
					textView1.Text = "No story available";
					textView1.SetTextColor (Android.Graphics.Color.ParseColor (textColor));
					textView1.SetTypeface (mykeyboardfont, TypefaceStyle.Normal);
					btnRead.Visibility = ViewStates.Invisible;
					btnRead.Visibility = ViewStates.Invisible;
				}
			} else {

				if (intDp >= 600) {
					if (!string.IsNullOrEmpty (StoryManager.GetStoryIntroForAndroid(Intent.GetStringExtra ("KEY_SHOWID"),LanguageID,(300)))) {

						if (Common.Library.AppSettings.ProjectName == "Vedic Prayers") {

							textStory.Text = StoryManager.GetStoryIntroForAndroid (Intent.GetStringExtra ("KEY_SHOWID"), LanguageID, this.Resources.DisplayMetrics.HeightPixels / 6);
							if (Common.Library.AppSettings.LanguageID == 3) {
								textStory.SetTypeface (TelluguFonts, TypefaceStyle.Normal);
							} else {
								textStory.SetTypeface (enColorType, Android.Graphics.TypefaceStyle.Normal);
							}
							textStory.SetTextSize (Android.Util.ComplexUnitType.Sp, 26);
						} else {



							textStory.Text = StoryManager.GetStoryIntroForAndroid (Intent.GetStringExtra ("KEY_SHOWID"), LanguageID, this.Resources.DisplayMetrics.HeightPixels / 3);
							textStory.SetTypeface(enColorType, Android.Graphics.TypefaceStyle.Normal);
							textStory.SetTextSize (Android.Util.ComplexUnitType.Sp, 26);
						}
						btnRead.Visibility = ViewStates.Visible;

						if (Common.Library.AppSettings.ProjectName == "Vedic Prayers") {
							btnRead.Visibility = ViewStates.Visible;
						}
					} else {
						SetContentView (Resource.Layout.TopratedShowLists);
						TextView textView1 = FindViewById<TextView> (Resource.Id.textview);
						textView1.Text = "No story available";
						textView1.SetTextColor (Android.Graphics.Color.ParseColor (textColor));
						textView1.SetTypeface (mykeyboardfont, TypefaceStyle.Normal);
						btnRead.Visibility = ViewStates.Invisible;
						btnRead.Visibility = ViewStates.Invisible;
					}
				}



			}
			// These checks read Constants.LanguageID, not AppSettings.LanguageID, and override any
			// typeface chosen above: 2 selects the Hindi font and 3 the Telugu font.
			if (Common.Library.Constants.LanguageID == 2) {

				textStory.SetTypeface (HindiFonts, TypefaceStyle.Normal);
			}
			if (Common.Library.Constants.LanguageID == 3) {
				textStory.SetTypeface (TelluguFonts, TypefaceStyle.Normal);
			}
			// White text and the button backgrounds and handlers are applied on every path,
			// including the no-story one.
			textStory.SetTextColor (Android.Content.Res.ColorStateList.ValueOf (Android.Graphics.Color.White));
			btnRead.SetBackgroundResource (Resource.Drawable.readtext);
			btnListen.SetBackgroundResource (Resource.Drawable.listen);
			btnRead.Click += btnReadText_click;
			btnListen.Click += btnListenAudio_click;
		}

		/// <summary>
		/// The cast truncates toward zero, e.g. 1080 px at density 2.625 gives 411.4, then 411.
		/// </summary>
		int ConvertPixelsToDp (float pixelValue)
		{
			int dp =(int) ((pixelValue) / Resources.DisplayMetrics.Density);
			return dp;

		}

		protected override void OnStart()
		{

			base.OnStart();
			// Runs each time the activity becomes visible, starting the session and a timed page
			// event.
			_flurryAgent.OnStartActivity(this);
			_flurryAgent.setLogEnabled(true);
			_flurryAgent.setLogEvents(true);
			_flurryAgent.setReportLocation(true);
			_flurryAgent.OnPageView();
			_flurryAgent.LogTimedEvent("StoryDetails activity",true);

		}

		protected override void OnStop()
		{
			base.OnStop();
			_flurryAgent.OnStopActivity(this);
		}

		/// <summary>
		/// Sets the shared mode before StoryReading starts. The read event is logged after the
		/// start request, while the listen handler logs before it.
		/// </summary>
		void btnReadText_click (object sender, EventArgs e)
		{
			Constants.mode = "Read";
			StartActivity (typeof(StoryReading));
			_flurryAgent.LogTimedEvent(AppSettings.MovieTitle + " _Read Story",true);


		}

		void btnListenAudio_click (object sender, EventArgs e)
		{
			Constants.mode = "Listen";
			_flurryAgent.LogTimedEvent(AppSettings.MovieTitle + "_Listen Story",true);
			StartActivity (typeof(StoryReading));
		}

		/// <summary>
		/// Same pattern as the other handlers, with mode "Record".
		/// </summary>
		void btnRecordNarration_click (object sender, EventArgs e)
		{
			Constants.mode = "Record";
			StartActivity (typeof(StoryReading));

		}


	}
}
