/*
 * Hosts the history screen as a tab container with three tabs: Movies, Songs and Audios. Each tab
 * runs its own activity: MovieHistory, VideosHistory and AudioHistory. OnCreate sets a custom
 * title bar reading "History", stores that text in AppSettings.Title and adds the tabs. It then
 * styles the tab labels and backgrounds, and restyles them on every tab change so that only the
 * current tab uses the selected colours.
 */
using System;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Util;
using OnlineVideos.Entities;
using OnlineVideos.Data;
using System.IO;
using System.Text;
using Common.Library;
using Android.Text;
using Android.Graphics.Drawables;
using Java.Util.Zip;
using Path = System.IO.Path;
using Android.Telephony;
using Android.Animation;
using OnlineVideos.UI;
using Android.Graphics.Drawables.Shapes;
using flurry;
using System.Diagnostics;

namespace OnlineVideos.Control
{
    [Activity(Label = "History", Theme = "@style/TitleTheme")]
    public class MoviesHistory : TabActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            try {
                string Title = this.Intent.GetStringExtra("Title");
                
                DisplayMetrics metrics = Resources.DisplayMetrics;
                int width = ConvertPixelsToDp(metrics.WidthPixels);
                int height = ConvertPixelsToDp(metrics.HeightPixels);

                var context = this;
                string textColorHeader = context.GetString(Resource.String.HeaderTitleFontColor);
                var titleFont = context.GetString(Resource.String.HeaderTitleFont);
                // The custom title must be requested before SetContentView, and SetFeatureInt must
                // follow it. The Detail_title layout supplies the Title view found below.
                RequestWindowFeature(WindowFeatures.CustomTitle);
                this.SetContentView(Resource.Layout.Detail);
                this.Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);
                Typeface font = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, titleFont);
                TextView Title1 = (TextView)this.FindViewById(Resource.Id.Title);
                Title1.Text = "History";
                // Publishes the header text through the shared AppSettings.Title property.
                AppSettings.Title = Title1.Text;
                Title1.SetTypeface(font, TypefaceStyle.Normal);
                Title1.SetTextColor(Color.ParseColor(textColorHeader));
                TabHost.TabSpec spec;

                // Each tab's content is an intent, so the TabHost starts that activity inside the
                // tab. Each tab uses the same string as its tag and its indicator label.
                var Movies = new Intent(this, typeof(MovieHistory));                                
                Movies.AddFlags(ActivityFlags.NewTask);
                spec = TabHost.NewTabSpec("Movies");
                spec.SetIndicator("Movies");
                spec.SetContent(Movies);
                TabHost.AddTab(spec);

                var Songs = new Intent(this, typeof(VideosHistory));                
                Songs.AddFlags(ActivityFlags.NewTask);
                spec = TabHost.NewTabSpec("Songs");
                spec.SetIndicator("Songs");
                spec.SetContent(Songs);
                TabHost.AddTab(spec);

                var Audios = new Intent(this, typeof(AudioHistory));
                Audios.AddFlags(ActivityFlags.NewTask);
                spec = TabHost.NewTabSpec("Audios");
                spec.SetIndicator("Audios");
                spec.SetContent(Audios);
                TabHost.AddTab(spec);

                // Styling is applied once for the initially selected tab before subscribing,
                // because TabChanged only fires on later changes.
                changeTextColor(TabHost.CurrentTab);
                TabHost.TabChanged += LayoutTabHost_TabChanged;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Divides the pixel count by the display density and truncates toward zero, for example
        /// 1440 px at density 3.0 gives 480 dp.
        /// </summary>
        int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / this.Resources.DisplayMetrics.Density);
            return dp;
        }

        void LayoutTabHost_TabChanged(object sender, TabHost.TabChangeEventArgs e)
        {
            int k = TabHost.CurrentTab;
            changeTextColor(k);
        }
        /// <summary>
        /// Styles every tab title with bottom padding 6, text size 20 and the TextFontType font.
        /// The tab at index k gets the selected text colour, and all others get the normal one. For
        /// example, with three tabs and k = 1, tabs 0 and 2 get TextColor and TabColor, while tab 1
        /// gets TextSelectedColor and TabSelectedColor.
        /// </summary>
        private void changeTextColor(int k)
        {
            try
            {
                for (int i = 0; i < TabHost.TabWidget.ChildCount; i++)
                {
                    var context = this;
                    var fontType = context.GetString(Resource.String.TextFontType);
                    string textColor = context.GetString(Resource.String.TextColor);
                    string textColorSelected = context.GetString(Resource.String.TextSelectedColor);
                    string tabColor = context.GetString(Resource.String.TabColor);
                    string tabSelectedColor = context.GetString(Resource.String.TabSelectedColor);
                    Typeface font = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, fontType);
                    if (k != i)
                    {
                        // Uses the platform's own title view ID inside each tab indicator, not the
                        // app's Title ID.
                        var tvre = (TextView)TabHost.TabWidget.GetChildAt(i).FindViewById(Android.Resource.Id.Title);
                        tvre.SetPadding(0, 0, 0, 6);
                        tvre.TextSize = 20;
                        tvre.SetTypeface(font, TypefaceStyle.Normal);
                        tvre.SetTextColor(Color.ParseColor(textColor));
                    }
                    else
                    {
                        var tvre = (TextView)TabHost.TabWidget.GetChildAt(k).FindViewById(Android.Resource.Id.Title);
                        tvre.SetPadding(0, 0, 0, 6);
                        tvre.TextSize = 20;
                        tvre.SetTypeface(font, TypefaceStyle.Normal);
                        tvre.SetTextColor(Color.ParseColor(textColorSelected));
                    }
                    // This background pass covers every tab and sits inside the outer loop, so it
                    // repeats once per tab. The final colours are the same as after a single pass.
                    for (int j = 0; j < TabHost.TabWidget.ChildCount; j++)
                    {
                        if (k != j)
                        {
                            TabHost.TabWidget.GetChildAt(j).SetBackgroundColor(Color.ParseColor(tabColor));
                        }
                        else
                        {
                            TabHost.TabWidget.GetChildAt(k).SetBackgroundColor(Color.ParseColor(tabSelectedColor));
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
