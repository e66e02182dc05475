/*
 * Shows a subject screen with a titled header, a banner ad and two tabs, one running ShowVideo and
 * one running ShowQuizList. The subject's title and id arrive as the Title and ShowId extras, and
 * both tabs receive them as Title and KEY_SHOWID. The second tab's label depends on the
 * application label. changeTextColor styles the tab strip once on creation and again on each tab
 * change.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using OnlineVideos.Data;
using OnlineVideos.Entities;
using System.Diagnostics;
using System;
using Android.Gms.Ads;
using Android.Graphics;

namespace OnlineVideos.Control
{
    [Activity(Label = "SubjectDetail", Theme = "@style/TitleTheme")]
    public class SubjectDetail : TabActivity
    {
        /// <summary>
        /// The custom title must be requested before SetContentView, and SetFeatureInt must follow
        /// it to install Detail_title. The Title view found below belongs to that title layout.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
              
              
                string strHeader = Intent.GetStringExtra("Title");
                string strID = Intent.GetStringExtra("ShowId");
                var ch = this;
                string titleFont = ch.GetString(Resource.String.TitleFont);
                string titleTextColor = ch.GetString (Resource.String.HeaderTitleFontColor);
                DisplayMetrics displayMetrics = Resources.DisplayMetrics;
                ConvertPixelsToDp(displayMetrics.WidthPixels);
                ConvertPixelsToDp(displayMetrics.HeightPixels);
                RequestWindowFeature(Android.Views.WindowFeatures.CustomTitle);
                SetContentView(Resource.Layout.Detail);

					this.Window.SetFeatureInt(Android.Views.WindowFeatures.CustomTitle, Resource.Layout.Detail_title);
                AdView mAdView = FindViewById<AdView>(Resource.Id.adView);

                AdRequest adRequest = new AdRequest.Builder().Build();

                mAdView.LoadAd(adRequest);

                var typefce = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, titleFont);
                TextView title = (TextView)FindViewById(Resource.Id.Title);
                title.Text = strHeader;
                title.SetTypeface(typefce, TypefaceStyle.Normal);
                title.SetTextColor(Color.ParseColor(titleTextColor));
                TabHost.TabSpec spec;

                // The ShowVideo tab is added first, so it is index 0 and is the selected tab when
                // changeTextColor runs below.
                Intent i_video = new Intent(this, typeof(ShowVideo));
                i_video.AddFlags(ActivityFlags.NewTask);
                spec = TabHost.NewTabSpec("Video");
                spec.SetIndicator("Video");
                i_video.PutExtra("Title", strHeader);
                i_video.PutExtra("KEY_SHOWID", strID);
                spec.SetContent(i_video);
                TabHost.AddTab(spec);

                Intent i_movie = new Intent(this, typeof(ShowQuizList));
                i_movie.AddFlags(ActivityFlags.NewTask);

                // One label names the second tab Quiz list and every other label names it Practice
                // Test. Both versions start ShowQuizList with the same extras.
                if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Online Courses")
                {
                    spec = TabHost.NewTabSpec("Quiz list");
                    spec.SetIndicator("Quiz list");
                }

                else
                {
                    spec = TabHost.NewTabSpec("Practice Test");
                    spec.SetIndicator("Practice Test");
                }


                i_movie.PutExtra("Title", strHeader);
                i_movie.PutExtra("KEY_SHOWID", strID);
                spec.SetContent(i_movie);
                TabHost.AddTab(spec);

                // Styles the strip for the first selected tab, then subscribes so later switches
                // restyle through LayoutTabHost_TabChanged.
                changeTextColor(TabHost.CurrentTab);
                TabHost.TabChanged += LayoutTabHost_TabChanged;

            }
            catch (Exception ex)
            {
                // Any failure is rethrown with only its message and, unlike the quiz list screen,
                // nothing is reported to GAService.
                throw new HockeyAppSampleException(ex.Message);
            }


        }

		/// <summary>
		/// Divides pixels by the display density and truncates; for example, 720 px at density 2.0
		/// gives 360.
		/// </summary>
		int ConvertPixelsToDp(float pixelValue)
		{
			return (int)((pixelValue) / Resources.DisplayMetrics.Density);
		}


        /// <summary>
        /// Reads the new index straight from the tab host rather than keeping it in a field.
        /// </summary>
        void LayoutTabHost_TabChanged(object sender, TabHost.TabChangeEventArgs e)
        {

            var tabid = TabHost.CurrentTab;
            changeTextColor(tabid);

        }
        /// <summary>
        /// Gives the tab at index k the selected text and background colors and the rest the normal
        /// ones, at a fixed 20 sp. There is no exception handling, so a color string that
        /// ParseColor rejects throws out to OnCreate or the tab change event.
        /// </summary>
        private void changeTextColor(int k)
        {

            for (int i = 0; i < TabHost.TabWidget.ChildCount; i++)
            {

                var ch = this;
                string fonttype = ch.GetString(Resource.String.TextFontType);
                string textcolor = ch.GetString(Resource.String.TextColor);
                string textcolorselected = ch.GetString(Resource.String.TextSelectedColor);
                string tabcolor = ch.GetString(Resource.String.TabColor);
                string tabcolorselected = ch.GetString(Resource.String.TabSelectedColor);
                Typeface tf = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, fonttype);


                if (k != i)
                {

                    TextView tv = (TextView)(TabHost.TabWidget.GetChildAt(i).FindViewById(Android.Resource.Id.Title));
                    tv.SetPadding(0, 0, 0, 6);
					tv.TextSize = 20;
                    tv.SetTypeface(tf, TypefaceStyle.Normal);
                    tv.SetTextColor(Color.ParseColor(textcolor));
                }
                else
                {
                    TextView tv = (TextView)(TabHost.TabWidget.GetChildAt(k).FindViewById(Android.Resource.Id.Title));
                    tv.SetPadding(0, 0, 0, 6);
					tv.TextSize = 20;
                    tv.SetTypeface(tf, TypefaceStyle.Normal);
                    tv.SetTextColor(Color.ParseColor(textcolorselected));
                }
                for (int j = 0; j < TabHost.TabWidget.ChildCount; j++)
                {
                    if (k != j)
                    {
                        TabHost.TabWidget.GetChildAt(j).SetBackgroundColor(Color.ParseColor(tabcolor));
                    }
                    else
                    {
                        TabHost.TabWidget.GetChildAt(k).SetBackgroundColor(Color.ParseColor(tabcolorselected));

                    }
                }
            }
        }


        protected override void OnStart()
        {
            base.OnStart();

        }
        protected override void OnStop()
        {
            base.OnStop();

        }
        /// <summary>
        /// Wraps failures rethrown from OnCreate, keeping only the original message.
        /// </summary>
        public class HockeyAppSampleException : System.Exception
        {
            public HockeyAppSampleException(string msg) : base(msg)
            {
            }
        }

    }
}
