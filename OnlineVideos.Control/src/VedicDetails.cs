/*
 * Builds a two-tab detail screen with a custom title bar showing the intent's "Title" and an ad
 * banner above a TabHost. The "Video" tab hosts ShowVideo and the "Read" tab hosts StoryDetails,
 * and both receive the same show id. After adding the tabs, OnCreate styles them once through
 * changeTextColor for the current tab. It then subscribes LayoutTabHost_TabChanged so every later
 * switch restyles them the same way. Fonts and colors come from string resources that are parsed
 * at run time.
 */
using System;
using System.Text;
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
using Android.Views.Animations;
using Android.Net;
using Android.Media;
using Android.Database;
using Android.InputMethodServices;
using flurry=Com.Flurry.Android;

namespace OnlineVideos.Control
{
	[Activity(Label = "Vedic Prayers", Theme ="@style/TitleTheme")]
	public class VedicDetails : TabActivity
	{
		protected override void OnCreate(Bundle bundle)
		{
			try {	

				// The base call must come first so the activity is initialised before any window
				// or view work.
				base.OnCreate (bundle);

				//Setting font color
				VedicDetails _Vediclayout = this;
				string TitleFont = _Vediclayout.GetString (Resource.String.TitleFont);
				string HeaderTitleFontColor = _Vediclayout.GetString (Resource.String.HeaderTitleFontColor);

				String Title = this.Intent.GetStringExtra("Title");
				string showid = this.Intent.GetStringExtra ("ShowId");
				string SubTitle = this.Intent.GetStringExtra ("SubTitle");


				// Stores the title in shared static settings, where code outside this activity can
				// read it.
				Common.Library.AppSettings.Title = Title;
				//Device dimention to fix in screen resolution

				DisplayMetrics metrics = Resources.DisplayMetrics;
				int width = ConvertPixelsToDp (metrics.WidthPixels);
				int height = ConvertPixelsToDp (metrics.HeightPixels);


				//code to set main page
				RequestWindowFeature (WindowFeatures.CustomTitle);
				// The custom-title feature requested just above must precede this call, because
				// Android rejects window feature requests once content has been set; SetFeatureInt
				// then attaches the title layout.
				this.SetContentView (Resource.Layout.Detail); 
				this.Window.SetFeatureInt (WindowFeatures.CustomTitle, Resource.Layout.Detail_title);

				// The ad view lives in the Detail layout, so it can only be found after
				// SetContentView.
				AdView adView = (AdView)this.FindViewById (Resource.Id.adView);
				AdRequest adRequest = new AdRequest.Builder ().Build ();
				adView.LoadAd (adRequest);


				// TitleFont holds an asset path, so a missing font file throws and lands in the
				// catch below.
				Typeface font = Typeface.CreateFromAsset (Android.App.Application.Context.Assets, TitleFont);

				//Adding Title Programtically
				TextView title = (TextView)this.FindViewById (Resource.Id.Title);
				title.Text =Title;

				// Only the app named "Story Time" enlarges the header to 25; other apps keep the
				// layout's size.
				if(Common.Library.AppSettings.AppName == "Story Time")
				{
					title.TextSize = 25;
				}

				title.SetTypeface (font, TypefaceStyle.Normal);


				// ParseColor accepts forms such as "#RRGGBB" or "#AARRGGBB"; a malformed resource
				// value throws and is swallowed by the catch.
				title.SetTextColor (Android.Graphics.Color.ParseColor (HeaderTitleFontColor));

				TabHost.TabSpec tSpec;
				Intent intent;
				intent = new Intent(this, typeof(ShowVideo));

				// NewTask is added to each tab's intent before it becomes tab content.
				intent.AddFlags(ActivityFlags.NewTask);


				tSpec = TabHost.NewTabSpec("Video");

				tSpec.SetIndicator("Video");

				// Both tabs get the same KEY_SHOWID, but only the Video tab receives Title, while
				// the Read tab receives SubTitle.
				intent.PutExtra("KEY_SHOWID",showid);
				intent.PutExtra("Title",Title);

				tSpec.SetContent(intent);

				TabHost.AddTab(tSpec);

				// A fresh Intent is created so that extras placed on the Video intent do not carry
				// over into the Read tab.
				intent = new Intent(this, typeof(StoryDetails));

				intent.AddFlags(ActivityFlags.NewTask);

				tSpec = TabHost.NewTabSpec("Read");

				tSpec.SetIndicator("Read");

				intent.PutExtra("KEY_SHOWID",showid);

				intent.PutExtra("SubTitle",SubTitle);

				tSpec.SetContent(intent);

				TabHost.AddTab(tSpec);


				// TabChanged fires only on later switches, so the tab selected after adding must
				// be styled explicitly here.
				changeTextColor(TabHost.CurrentTab);
				TabHost.TabChanged += LayoutTabHost_TabChanged;
			} catch (Exception ex) {
				string msg = ex.Message;
			}



		}

		/// <summary>
		/// Divides by density and truncates toward zero; for example 1080 px at density 3.0 gives
		/// 360 dp.
		/// </summary>
		int ConvertPixelsToDp(float pixelValue)
		{
			var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
			return dp;
		}


		/// <summary>
		/// Reads TabHost.CurrentTab rather than the event's tab id, so the index passed on is the
		/// position that changeTextColor compares against.
		/// </summary>
		void LayoutTabHost_TabChanged (object sender, TabHost.TabChangeEventArgs e)
		{
			int CurrentPosition = TabHost.CurrentTab;
			changeTextColor (CurrentPosition);
		}

		//changedTab color
		private void changeTextColor(int k)
		{
			// Gives tab k TextSelectedColor and TabSelectedColor, and every other tab TextColor
			// and TabColor; any exception, such as a bad color string, is swallowed and leaves the
			// tabs partly styled.
			try {
				// Resources and the font are looked up again on each pass, once per tab.
				for (int n = 0; n < TabHost.TabWidget.ChildCount; ++n) {



					VedicDetails _vedicDetails = this;
					string TextFontType = _vedicDetails.GetString (Resource.String.TextFontType);
					string TextColor = _vedicDetails.GetString (Resource.String.TextColor);
					string TextSelectedColor = _vedicDetails.GetString (Resource.String.TextSelectedColor);
					string TabColor = _vedicDetails.GetString (Resource.String.TabColor);
					string TabSelectedColor = _vedicDetails.GetString (Resource.String.TabSelectedColor);


					Typeface font = Typeface.CreateFromAsset (Android.App.Application.Context.Assets, TextFontType);

					// Non-selected and selected titles differ only in text color; padding, size
					// and font are the same.
					if (k != n) {
						TextView textview = ((TextView)TabHost.TabWidget.GetChildAt (n).FindViewById (Android.Resource.Id.Title));
						textview.SetPadding (0, 0, 0, 6);
						if (Common.Library.AppSettings.AppName == "Story Time") {
							textview.TextSize = 25;
						} else {
							textview.TextSize = 20;
						}
						textview.SetTypeface (font, TypefaceStyle.Normal);

						textview.SetTextColor (Android.Graphics.Color.ParseColor (TextColor));
					} else {

						TextView textview = ((TextView)TabHost.TabWidget.GetChildAt (k).FindViewById (Android.Resource.Id.Title));
						textview.SetPadding (0, 0, 0, 6);
						if (Common.Library.AppSettings.AppName == "Story Time") {
							textview.TextSize = 25;
						} else {
							textview.TextSize = 20;
						}
						textview.SetTypeface (font, TypefaceStyle.Normal);

						textview.SetTextColor (Android.Graphics.Color.ParseColor (TextSelectedColor));
					}
					//changed tab color


					for (int i = 0; i < TabHost.TabWidget.ChildCount; ++i) {
						// Because this loop sits inside the outer one, all backgrounds are
						// repainted once per tab, and each pass gives the same colors.
						if (k != i) {
							TabHost.TabWidget.GetChildAt (i).SetBackgroundColor (Android.Graphics.Color.ParseColor (TabColor));

						} else {
							TabHost.TabWidget.GetChildAt (k).SetBackgroundColor (Android.Graphics.Color.ParseColor (TabSelectedColor));

						}
					}
				}
			} catch (Exception) {
			}
		}

		/// <summary>
		/// Only delegates to the base lifecycle call.
		/// </summary>
		protected override void OnStart()
		{
			base.OnStart ();

		}
		/// <summary>
		/// Only delegates to the base lifecycle call.
		/// </summary>
		protected override void OnStop()
		{
			base.OnStop ();

		}
	}
}
