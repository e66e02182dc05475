/*
 * Builds a tabbed detail screen for one show. OnCreate reads the Title and ShowId extras, installs
 * the VideoGameDetail title layout with the title text, and adds four tabs for details, cheats,
 * achievements and controls. Each tab hosts a child activity given the show id under KEY_SHOWID.
 * changeTextColor paints tab titles and backgrounds from string resources with the current tab
 * marked selected, and LayoutTabHost_TabChanged repeats that on every switch, then opens the
 * options menu. Exceptions during setup are caught, so a failure leaves only the tabs added before
 * it.
 */
using System;
using Android.App;
using Android.Gms.Ads;
using Android.Content;
using Android.Util;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Common.Library;
using OnlineVideos.Data;

namespace OnlineVideos.Control
{
    [Activity(Label = "GameDetails", Theme = "@style/TitleTheme")]
    public class GameDetails : TabActivity
    {
        /// <summary>
        /// Index of the tab last switched to, set in LayoutTabHost_TabChanged.
        /// </summary>
        int tabid;

        LinearLayout layoutOfPopup;
        PopupWindow _popupVideoMix;

        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);

                string Title = Intent.GetStringExtra("Title");
                string id = Intent.GetStringExtra("ShowId");

                DisplayMetrics metrics = this.Resources.DisplayMetrics;
                int width = this.ConvertPixelsToDp(metrics.WidthPixels);
                int height = this.ConvertPixelsToDp(metrics.HeightPixels);

                // Android requires the custom title feature to be requested before SetContentView.
                // SetFeatureInt then attaches VideoGameDetail as the title bar, and the lookups
                // that follow search the whole window, title included.
                RequestWindowFeature(WindowFeatures.CustomTitle);

                this.SetContentView(Resource.Layout.Detail);

                Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.VideoGameDetail);
                  
                string fontcolor = this.GetString(Resource.String.HeaderTitleFontColor);
                string fontname = this.GetString(Resource.String.DetailHeaderTitleFont);
                Android.Graphics.Typeface face = Android.Graphics.Typeface.CreateFromAsset(Android.App.Application.Context.Assets, fontname);

                TextView titlebar = (TextView)FindViewById(Resource.Id.Title);
                titlebar.Text = Title;
                titlebar.SetTypeface(face, Android.Graphics.TypefaceStyle.Normal);
                titlebar.SetTextColor(Android.Graphics.Color.ParseColor(fontcolor));
                titlebar.TextSize = 20;

                ImageView imagview = (ImageView)FindViewById(Resource.Id.search);
                imagview.Click += delegate
                {
                };

                TabHost.TabSpec tabSpec;

                // All four tabs share one pattern: an intent for the child activity with
                // KEY_SHOWID set to the show id, a spec whose tag and label are the same lowercase
                // word, then AddTab. Their order here gives the indexes 0 to 3 that
                // changeTextColor compares with k. A null ShowId is passed on as is, since no
                // ToString is called on it.
                Intent intent = new Intent(this, typeof(ShowDescription));
                intent.AddFlags(ActivityFlags.NewTask);
                tabSpec = TabHost.NewTabSpec("detail");
                tabSpec.SetIndicator("detail");
                intent.PutExtra("KEY_SHOWID", id);
                tabSpec.SetContent(intent);
                TabHost.AddTab(tabSpec);

                // ShowCheats does not read KEY_SHOWID; it loads its list through
                // OnlineShow.GetGameCheats.
                intent = new Intent(this, typeof(ShowCheats));
                intent.AddFlags(ActivityFlags.NewTask);
                tabSpec = TabHost.NewTabSpec("cheats");
                tabSpec.SetIndicator("cheats");
                intent.PutExtra("KEY_SHOWID", id);
                tabSpec.SetContent(intent);
                TabHost.AddTab(tabSpec);

                intent = new Intent(this, typeof(DisplayGameAchievements));
                intent.AddFlags(ActivityFlags.NewTask);
                tabSpec = TabHost.NewTabSpec("achievements");
                tabSpec.SetIndicator("achievements");
                intent.PutExtra("KEY_SHOWID", id);
                tabSpec.SetContent(intent);
                TabHost.AddTab(tabSpec);

                intent = new Intent(this, typeof(DisplayGameControls));
                intent.AddFlags(ActivityFlags.NewTask);
                tabSpec = TabHost.NewTabSpec("controls");
                tabSpec.SetIndicator("controls");
                intent.PutExtra("KEY_SHOWID", id);
                tabSpec.SetContent(intent);
                TabHost.AddTab(tabSpec);

                // Once the tabs have been added, the first tab, index 0, is current, so it starts
                // highlighted. The TabChanged handler is attached only after this call.
                this.changeTextColor(TabHost.CurrentTab);

                TabHost.TabChanged +=new EventHandler<TabHost.TabChangeEventArgs>(LayoutTabHost_TabChanged);
            }
            catch (System.Exception ex)
            {
                var x = ex.Message;
            }
        }

        private int ConvertPixelsToDp(float pixelValue)
        {
            // Truncating division by density: 720 pixels at density 2.0 gives 360, and 800 at 1.5
            // gives 533.
            var dp = (int)((pixelValue) / this.Resources.DisplayMetrics.Density);
            return dp;
        }

        private void LayoutTabHost_TabChanged(object sender, TabHost.TabChangeEventArgs e)
        {
            // The new index is stored in tabid before the tabs are restyled.
            tabid = TabHost.CurrentTab;

            //For Change Tab Text Color
            this.changeTextColor(tabid);
            // The options menu is opened after every switch. Any exception from that call is
            // caught and ignored, so the restyling above is kept.
            try
            {
                OpenOptionsMenu();
            }
            catch (System.Exception ex)
            {

            }
        }
        /// <summary>
        /// Marks tab k as selected and every other tab as unselected. All titles get padding
        /// 0,0,0,6, text size 20 and the resource font, and differ only in color. An index outside
        /// the tabs leaves every tab unselected, and a color string that ParseColor rejects throws,
        /// stopping the styling at that tab.
        /// </summary>
        private void changeTextColor(int k)
        {
            try
            {
                for (int i = 0; i < TabHost.TabWidget.ChildCount; i++)
                {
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

                    // Runs in full on each outer pass, so with four tabs every background is set
                    // four times; only tab k ends in the selected color.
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
            catch (System.Exception ex)
            {
                
            }
        }
    }
}
