/*
 * Builds a tabbed detail screen for one person. OnCreate reads the PersonId and PersonName extras,
 * installs a custom title bar showing the name, loads a banner ad, and adds three tabs. Each tab
 * hosts a child activity that is given the same PersonId. Once the tabs exist, changeTextColor
 * styles every tab title and background from string resources and marks the current tab as
 * selected. LayoutTabHost_TabChanged reruns that styling whenever the tab changes, and any
 * exception during setup is caught and dropped, so the screen keeps whatever was built before it.
 */
using System;
using Android.App;
using Android.Gms.Ads;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.Content;
using Android.Util;
using Common.Library;
using OnlineVideos.Data;

namespace OnlineVideos.Control
{
	[Activity (Label = "AsanasDetail", Theme = "@style/TitleTheme")]
    public class AsanasDetail : TabActivity
    {
        /// <summary>
        /// Person key read from the launching intent in OnCreate and passed on to every tab's
        /// intent.
        /// </summary>
        string Personid;
        string PersonName;
        int _sessionStartTime;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            try
            {
                Personid = this.Intent.GetStringExtra("PersonId");
                PersonName = this.Intent.GetStringExtra("PersonName");

                string fontcolor = this.GetString(Resource.String.HeaderTitleFontColor);
                string fontname = this.GetString(Resource.String.DetailHeaderTitleFont);
                Android.Graphics.Typeface face = Android.Graphics.Typeface.CreateFromAsset(Android.App.Application.Context.Assets, fontname);

                DisplayMetrics metrics = this.Resources.DisplayMetrics;
                int width = this.ConvertPixelsToDp(metrics.WidthPixels);
                int height = this.ConvertPixelsToDp(metrics.HeightPixels);

                // Android requires the custom title feature to be requested before SetContentView.
                // SetFeatureInt then attaches the title layout right after the content is set, so
                // these three calls must stay in this order.
                RequestWindowFeature(WindowFeatures.CustomTitle);

                this.SetContentView(Resource.Layout.Detail);

                Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);

                AdView adView = FindViewById<AdView>(Resource.Id.adView);

                Intent intent;

                TabHost.TabSpec tabSpec;

                AdRequest adRequest = new AdRequest.Builder().Build();
                adView.LoadAd(adRequest);

                // The lookup searches the whole window, which after SetFeatureInt includes the
                // custom title layout.
                TextView Title = (TextView)this.FindViewById(Resource.Id.Title);

                Title.Text = this.PersonName;
                Title.SetTypeface(face, Android.Graphics.TypefaceStyle.Normal);
                Title.SetTextColor(Android.Graphics.Color.ParseColor(fontcolor));

                // Each tab is built the same way: an intent for the child activity carrying
                // PersonId, a spec whose tag and indicator label match, then AddTab. The order
                // here gives the indexes that changeTextColor compares with k. If the PersonId
                // extra was absent, Personid is null, the ToString call throws, and the catch ends
                // setup before this tab is added.
                intent = new Intent(this, typeof(PersonDescription));
                intent.AddFlags(ActivityFlags.NewTask);
                tabSpec = TabHost.NewTabSpec("Biography");
                tabSpec.SetIndicator("Biography");
                intent.PutExtra("PersonId", Personid.ToString());
                tabSpec.SetContent(intent);
                TabHost.AddTab(tabSpec);

                intent = new Intent(this, typeof(PersonGallery));
                intent.AddFlags(ActivityFlags.NewTask);
                tabSpec = TabHost.NewTabSpec("Gallery");
                tabSpec.SetIndicator("Gallery");
                intent.PutExtra("PersonId", Personid.ToString());
                tabSpec.SetContent(intent);
                TabHost.AddTab(tabSpec);

                intent = new Intent(this, typeof(PersonRelatedMovies));
                intent.AddFlags(ActivityFlags.NewTask);
                tabSpec = TabHost.NewTabSpec("Related");
                tabSpec.SetIndicator("Related");
                intent.PutExtra("PersonId", Personid.ToString());
                tabSpec.SetContent(intent);
                TabHost.AddTab(tabSpec);

                // Once the tabs have been added, the current tab is the first one, index 0, so it
                // starts out highlighted. The TabChanged handler is attached only after this call.
                this.changeTextColor(TabHost.CurrentTab);

                TabHost.TabChanged += new EventHandler<TabHost.TabChangeEventArgs>(LayoutTabHost_TabChanged);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// This method used to convert pixel value to dp.
        /// </summary>
        /// <param name="pixelValue"> float value </param>
        /// <returns> integer value </returns>
        private int ConvertPixelsToDp(float pixelValue)
        {
            // Divides by the display density and truncates toward zero: 1080 pixels at density 3.0
            // gives 360, and 1080 at 2.625 gives 411.
            var dp = (int)((pixelValue) / this.Resources.DisplayMetrics.Density);
            return dp;
        }

        /// <summary>
        /// This method is used to update tabview.
        /// </summary>
        private void LayoutTabHost_TabChanged(object sender, TabHost.TabChangeEventArgs e)
        {
            // Index of the tab now shown; the event's tag is not used.
            int current = TabHost.CurrentTab;

            //For Change Tab Text Color
            this.changeTextColor(current);
        }

        /// <summary>
        /// This method is used to change tab text color.
        /// </summary>
        private void changeTextColor(int k)
        {
            // Styles tab k as selected and every other tab as unselected, with the same padding,
            // size and font for all and only the colors differing. An index that matches no tab,
            // such as -1, leaves every tab unselected. A color string that ParseColor rejects
            // throws, and the catch then leaves the remaining tabs as they were.
            try
            {
                for (int i = 0; i < TabHost.TabWidget.ChildCount; i++)
                {
                    // All five resources and the typeface are fetched again for each tab, with the
                    // same values on every pass.
                    string fontname = this.GetString(Resource.String.TextFontType);
                    string nonselectedfontcolor = this.GetString(Resource.String.TextColor);
                    string selectedfontcolor = this.GetString(Resource.String.TextSelectedColor);
                    string nonselectedcolor = this.GetString(Resource.String.TabColor);
                    string selectedcolor = this.GetString(Resource.String.TabSelectedColor);

                    Android.Graphics.Typeface face = Android.Graphics.Typeface.CreateFromAsset(Android.App.Application.Context.Assets, fontname);

                    if (k != i)
                    {
                        TextView tv = (TextView)TabHost.TabWidget.GetChildAt(i).FindViewById(Android.Resource.Id.Title);

                        tv.SetPadding(0, 0, 0, 6);
                        tv.TextSize = 20;
                        tv.SetTypeface(face, Android.Graphics.TypefaceStyle.Normal);
                        tv.SetTextColor(Android.Graphics.Color.ParseColor(nonselectedfontcolor));
                    }
                    else
                    {
                        TextView tv = (TextView)TabHost.TabWidget.GetChildAt(k).FindViewById(Android.Resource.Id.Title);
                        tv.SetPadding(0, 0, 0, 6);
                        tv.TextSize = 20;
                        tv.SetTypeface(face, Android.Graphics.TypefaceStyle.Normal);
                        tv.SetTextColor(Android.Graphics.Color.ParseColor(selectedfontcolor));
                    }

                    // This inner loop repaints every tab background on each pass of the outer
                    // loop, so with three tabs the backgrounds are set nine times. The end state
                    // matches a single pass, with only tab k in the selected color.
                    for (int i1 = 0; i1 < TabHost.TabWidget.ChildCount; i1++)
                    {
                        if (k != i1)
                        {
                            TabHost.TabWidget.GetChildAt(i1).SetBackgroundColor(Android.Graphics.Color.ParseColor(nonselectedcolor));
                        }
                        else
                        {
                            TabHost.TabWidget.GetChildAt(k).SetBackgroundColor(Android.Graphics.Color.ParseColor(selectedcolor));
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
