/*
 * Shows one person's social pages as three tabs, Facebook, Twitter and Blog, and each tab hosts
 * its own activity that receives the PersonId passed in from ShowCelebrity. The custom title bar
 * shows the PersonName extra in a font and color read from string resources. changeTextColor
 * restyles every tab so that the current one uses the selected text and background colors. It runs
 * once after the tabs are added and again on each tab change. Any failure during setup or styling
 * is swallowed, leaving whatever was already built.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Android.Media;
using Android.Net;
using SQLite;


using Common.Library;
using OnlineVideos.Entities;
using OnlineVideos.UI;
using OnlineVideos.Data;

namespace OnlineVideos.Control

{
	[Activity(Label = "Celebrity Detail", Theme = "@android:style/Theme.Light")]
	public class CelebrityDetail : TabActivity
	{

		string Personid;
		string PersonName;
		int _sessionStartTime;
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			try
			{
				// Both extras are strings; PersonId is passed on unchanged to each tab's activity,
				// and the Facebook tab parses it as an integer.
				Personid = Intent.GetStringExtra("PersonId");
				PersonName = Intent.GetStringExtra("PersonName");

				Activity activity = this;
				string HeaderTitleFontColor = activity.GetString(Resource.String.HeaderTitleFontColor);
				string AllShowHeaderTitleFont = activity.GetString(Resource.String.DetailHeaderTitleFont);
				Typeface fontType = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, AllShowHeaderTitleFont);

				DisplayMetrics displaymetrics = this.Resources.DisplayMetrics;

				int dpWidth = ConvertPixelsToDp(displaymetrics.WidthPixels);
				int dpHeight = ConvertPixelsToDp(displaymetrics.HeightPixels);
				// RequestWindowFeature has to come before SetContentView, and SetFeatureInt after
				// it, for the custom title layout to take effect.
				RequestWindowFeature(WindowFeatures.CustomTitle);
				this.SetContentView(Resource.Layout.Detail);
				this.Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);

				TextView headerTitle = (TextView)this.FindViewById(Resource.Id.Title);
				headerTitle.Text = (string)PersonName;
				headerTitle.SetTypeface(fontType, TypefaceStyle.Normal);
				headerTitle.SetTextColor(Android.Graphics.Color.ParseColor(HeaderTitleFontColor));

				TabHost.TabSpec spec; // Reusable TabSpec for each tab
				Intent intent;

				// Setup the Facebook tab

				ActivityFlags noHistoryFlag = Android.Content.ActivityFlags.NewTask;
				intent = new Intent(this, typeof(Facebook));
				intent.AddFlags(noHistoryFlag);
				spec = TabHost.NewTabSpec("Facebook");
				spec.SetIndicator("Facebook");
				intent.PutExtra("PersonId", ((object)Personid).ToString());
				spec.SetContent(intent);
				// The order in which tabs are added fixes their indexes, Facebook 0, Twitter 1 and
				// Blog 2, which changeTextColor compares against CurrentTab.
				TabHost.AddTab(spec);

				// Setup the Twitter tab
				intent = new Intent(this, typeof(Twitter));
				intent.AddFlags(noHistoryFlag);
				spec = TabHost.NewTabSpec("Twitter");
				spec.SetIndicator("Twitter");
				intent.PutExtra("PersonId", ((object)Personid).ToString());
				spec.SetContent(intent);
				TabHost.AddTab(spec);

				// Setup the Blog tab
				intent = new Intent(this, typeof(Blogger));
				intent.AddFlags(noHistoryFlag);
				spec = TabHost.NewTabSpec("Blog");
				spec.SetIndicator("Blog");
				intent.PutExtra("PersonId", ((object)Personid).ToString());
				spec.SetContent(intent);
				TabHost.AddTab(spec);

				// Styles the starting tab, since TabChanged only fires on later switches.
				changeTextColor(TabHost.CurrentTab);

				TabHost.TabChanged += new EventHandler<TabHost.TabChangeEventArgs>(LayoutTabHost_TabChanged);
			}
			catch (Exception ex)
			{
			}
		}


		/// <summary>
		/// Divides pixels by the screen density and truncates, for example 1080 px at density 3.0
		/// gives 360 dp.
		/// </summary>
		private int ConvertPixelsToDp(float pixelValue)
		{
			var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
			return dp;
		}




		void LayoutTabHost_TabChanged(object sender, TabHost.TabChangeEventArgs e)
		{

			int tabid = TabHost.CurrentTab;
			changeTextColor(tabid);
		}
		/// <summary>
		/// For each tab index i, the title text gets size 20, bottom padding 6 and the shared font,
		/// with TextSelectedColor when i equals page and TextColor otherwise; with three tabs and
		/// page 1, tab 1 is highlighted and tabs 0 and 2 get the normal color.
		/// </summary>
		void changeTextColor(int page)
		{
			try
			{
				for (int i = 0; i < TabHost.TabWidget.ChildCount; i++)
				{
					Activity activity = this;
					string TextFontType = activity.GetString(Resource.String.TextFontType);
					string TextColor = activity.GetString(Resource.String.TextColor);
					string TextSelectedColor = activity.GetString(Resource.String.TextSelectedColor);
					string TabColor = activity.GetString(Resource.String.TabColor);
					string TabSelectedColor = activity.GetString(Resource.String.TabSelectedColor);
					Typeface fontType = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, TextFontType);

					if (page != i)
					{
						TextView tv = (TextView)TabHost.TabWidget.GetChildAt(i).FindViewById(Android.Resource.Id.Title);
						tv.SetPadding(0, 0, 0, 6);
						tv.TextSize = 20;
						tv.SetTypeface(fontType, TypefaceStyle.Normal);
						tv.SetTextColor(Android.Graphics.Color.ParseColor(TextColor));
					}
					else
					{
						TextView tv = (TextView)TabHost.TabWidget.GetChildAt(page).FindViewById(Android.Resource.Id.Title);
						tv.SetPadding(0, 0, 0, 6);
						tv.TextSize = 20;
						tv.SetTypeface(fontType, TypefaceStyle.Normal);
						tv.SetTextColor(Android.Graphics.Color.ParseColor(TextSelectedColor));

					}



					// Repaints every tab background on each pass of the outer loop, giving the
					// selected tab TabSelectedColor and the rest TabColor; the final colors match
					// a single pass.
					for (int j = 0; j < TabHost.TabWidget.ChildCount; j++)
					{
						if (page != j)
						{
							TabHost.TabWidget.GetChildAt(j).SetBackgroundColor(Android.Graphics.Color.ParseColor(TabColor));
						}
						else
						{
							TabHost.TabWidget.GetChildAt(page).SetBackgroundColor(Android.Graphics.Color.ParseColor(TabSelectedColor));
						}
					}
				}
			}
			catch (Exception ex)
			{
			}
		}
	}

}
