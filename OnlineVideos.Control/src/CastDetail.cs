/*
 * Shows one person's detail screen as a two-tab host. The person's ID and name arrive as intent
 * extras, and the name goes into a custom title bar. Each tab launches a child activity, one for
 * the biography and one for related movies, and each receives the same PersonId extra. Once the
 * tabs exist, the selected tab's title and background are painted in the "selected" resource
 * colors and every other tab in the normal colors. The same restyling runs again on every
 * TabChanged event. Setup failures are caught and dropped, so the screen stays as far as setup
 * got.
 */
using System;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Util;
using OnlineVideos.Data;
using Android.Content.Res;

namespace OnlineVideos.Control
{
    [Activity(Label = "Person Detail", Theme = "@style/CustomTheme")]
    public class CastDetail : TabActivity
    {
        #region Global ref
        /// <summary>
        /// Both values come from the launching intent. Personid is passed on unchanged to each
        /// tab's child activity.
        /// </summary>
        private string Personid;
        private string PersonName;
        int _sessionStartTime;
       
        #endregion

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            try
            {
                // If the PersonId extra is missing, Personid is null and the first PutExtra below
                // throws, so no tab is added and the exception ends in the empty catch.
                Personid = this.Intent.GetStringExtra("PersonId");
                PersonName = this.Intent.GetStringExtra("PersonName");

                #region Read file from Assets to get Title font and color

                CastDetail active = this;
                string TitleFontColor = active.GetString(Resource.String.HeaderTitleFontColor);
                string TitleFont = active.GetString(Resource.String.DetailHeaderTitleFont);

                #endregion

                #region Set Title font, sroif , size
                Typeface Title_Sroif = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, TitleFont);
                #endregion

                #region Get Activity wideth & height
                DisplayMetrics metrices = this.Resources.DisplayMetrics;
                int screen_width = ConvertPixelsToDp(metrices.WidthPixels);
                int screen_height = ConvertPixelsToDp(metrices.HeightPixels);
                #endregion

                // The custom title feature must be requested before SetContentView, or Android
                // throws. The title layout is then installed with SetFeatureInt.
                this.RequestWindowFeature(WindowFeatures.CustomTitle);
                // Set Layout & Title.
                this.SetContentView(Resource.Layout.Detail);
                this.Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.BollywoodDetail_title);

                TextView _title = (TextView)this.FindViewById(Resource.Id.Title);

                // The font and color strings read earlier are applied here. Color.ParseColor
                // throws on a string it cannot parse, and that exception also lands in the empty
                // catch.
                _title.Text = PersonName;
                _title.SetTypeface(Title_Sroif, TypefaceStyle.Normal);
                _title.SetTextColor(Color.ParseColor(TitleFontColor));

                var _linearLayout = FindViewById<ImageView>(Resource.Id.home);
                _linearLayout.Click += delegate
                {
                };

                TabHost.TabSpec spec;
                Intent intent;

                // Biography tab
                intent = new Intent(this, typeof(PersonDescription));
                intent.AddFlags(ActivityFlags.NewTask);
                spec = TabHost.NewTabSpec("Biography");
                spec.SetIndicator("Biography");
                intent.PutExtra("PersonId", Personid.ToString());
                spec.SetContent(intent);
                TabHost.AddTab(spec);

                // Movies tab
                intent = new Intent(this, typeof(PersonRelatedMovies));
                intent.AddFlags(ActivityFlags.NewTask);
                spec = TabHost.NewTabSpec("Movies");
                spec.SetIndicator("Movies");
                intent.PutExtra("PersonId", Personid.ToString());
                spec.SetContent(intent);
                TabHost.AddTab(spec);

                // This runs once, after both tabs are added, because changeTextColor walks
                // TabWidget's children. The handler is attached afterwards, so it covers only
                // later selection changes.
                changeTextColor(TabHost.CurrentTab);
                TabHost.TabChanged += LayoutTabHost_TabChanged;

            }
            catch (Exception)
            {
            }
        }

        #region Function to convert pixels to Dp for screen Resoltion
        /// <summary>
        /// Divides a pixel count by the display density and truncates the result, e.g. 1080 px at
        /// density 3.0 gives 360.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
        {
            return (int)((pixelValue) / this.Resources.DisplayMetrics.Density);
        }
        #endregion
     
        #region Event to handle TabChanged event

        /// <summary>
        /// Reads the new current index from TabHost rather than from the event args, then restyles
        /// every tab around it.
        /// </summary>
        void LayoutTabHost_TabChanged(object sender, TabHost.TabChangeEventArgs e)
        {
            int _tabid = TabHost.CurrentTab;
            changeTextColor(_tabid);
        }
        #endregion
        
        #region  change color of selected tab
        /// <summary>
        /// Styles every tab for the selected index k. Each tab's title gets bottom padding 6, size
        /// 20 and the TextFontType typeface, with TextSelectedColor for tab k and TextColor
        /// otherwise. Backgrounds get TabSelectedColor for k and TabColor otherwise. With two tabs
        /// and k = 1, tab 0 is drawn normal and tab 1 selected, while a k outside 0..ChildCount-1
        /// leaves every tab normal. A bad color string or font asset throws and is swallowed, so
        /// tabs after the failing one keep their previous look.
        /// </summary>
        private void changeTextColor(int k)
        {
            try
            {

                for (int i = 0; i < TabHost.TabWidget.ChildCount; i++)
                {
                    #region To read font & text color

                    CastDetail active = this;

                    #endregion

                    string TextFontType = active.GetString(Resource.String.TextFontType);
                    string TextColor = active.GetString(Resource.String.TextColor);
                    string TextSelectedColor = active.GetString(Resource.String.TextSelectedColor);
                    string TabColor = active.GetString(Resource.String.TabColor);
                    string TabSelectedColor = active.GetString(Resource.String.TabSelectedColor);

                    Typeface Navigator_Sroif = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, TextFontType);

                    if (k != i)
                    {
                        TextView textone = (TextView)TabHost.TabWidget.GetChildAt(i).FindViewById(Android.Resource.Id.Title);
                        textone.SetPadding(0, 0, 0, 6);
                        textone.TextSize = 20;
                        textone.SetTypeface(Navigator_Sroif, TypefaceStyle.Normal);
                        textone.SetTextColor(Color.ParseColor(TextColor));
                    }
                    else
                    {
                        TextView textone = (TextView)TabHost.TabWidget.GetChildAt(k).FindViewById(Android.Resource.Id.Title);
                        textone.SetPadding(0, 0, 0, 6);
                        textone.TextSize = 20;
                        textone.SetTypeface(Navigator_Sroif, TypefaceStyle.Normal);
                        textone.SetTextColor(Color.ParseColor(TextSelectedColor));
                    }

                    for (int j = 0; j < TabHost.TabWidget.ChildCount; j++)
                    {
                        if (k != j)
                            TabHost.TabWidget.GetChildAt(j).SetBackgroundColor(Color.ParseColor(TabColor));
                        else
                            TabHost.TabWidget.GetChildAt(k).SetBackgroundColor(Color.ParseColor(TabSelectedColor));
                    }
                }                
            }
            catch (Exception)
            {

            }
        }
        #endregion

    }
}
