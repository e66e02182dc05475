/*
 * Hosts the app's two top-level screens as tabs, one launching TopratedShows and one launching
 * About, and offers a search entry in the options menu. OnCreate builds each tab from a custom
 * label view made by CreateTabView, then subscribes to tab changes. Each tab change, and the first
 * menu creation, calls changeTextColor, which restyles every tab's label and background from
 * string resources so the current tab stands out. Exceptions in menu handling and restyling are
 * reported through _flurryAgent with the device model rather than thrown. OnStart and OnStop both
 * clear AppSettings.SearchText.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Telephony;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System;
using flurry;
using OnlineVideos.Control;
using Android.Graphics;
using OnlineVideos.Library;
using Common.Library;
using Android.Support.V4.Widget;
using Android.Support.V4.App;
using OnlineVideos.UI;

namespace OnlineCourses
{
    [Activity(Label = "Online Courses", Icon = "@drawable/Icon", Theme = "@style/TitleTheme")]
    public class MainActivity : TabActivity 
    {
        /// <summary>
        /// Holds the menu passed to OnCreateOptionsMenu; within this class it is only assigned.
        /// </summary>
        private IMenu ItemMenus;
       /// <summary>
       /// Every catch block in this activity reports its exception through this one instance.
       /// </summary>
       FlurryAgent _flurryAgent = new FlurryAgent();
        public MainActivity()
        {
         
         
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Tab order fixes the indices that changeTextColor compares against: Courses is index
            // 0 and Menu is index 1, so changeTextColor(0) marks Courses as selected.
            TabHost.AddTab(TabHost.NewTabSpec("Courses").SetIndicator(CreateTabView("Courses")).SetContent(new Intent(this, typeof(TopratedShows))));
            TabHost.AddTab(TabHost.NewTabSpec("Menu").SetIndicator(CreateTabView("Menu")).SetContent(new Intent(this, typeof(About))));
            // Later tab switches restyle the labels here; the first styling comes from
            // OnCreateOptionsMenu calling changeTextColor(0).
            TabHost.TabChanged += LayoutTabHost_TabChanged;
        }

        private View CreateTabView(string tag)
        {
            // Inflated with no parent so it can be handed to SetIndicator; the TabCell layout must
            // contain a TextView with id label, which changeTextColor also looks up.
            var view = LayoutInflater.Inflate(Resource.Layout.TabCell, null);
            var tv = view.FindViewById<TextView>(Resource.Id.label);
            tv.Text = tag;
            return view;
        }

        int ConvertPixelsToDp(float pixelValue)
        {
            // Divides by screen density and truncates toward zero: 301 px at density 2.0 gives
            // 150.5, returned as 150.
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }

     
        void LayoutTabHost_TabChanged(object sender, TabHost.TabChangeEventArgs e)
        {
           
            // CurrentTab already holds the newly chosen tab's index, which is passed on as the
            // selected position.
            int activeTabPos = TabHost.CurrentTab;
            changeTextColor(activeTabPos);
        }

    
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            try
            {
                DisplayMetrics metrics = Resources.DisplayMetrics;

                int id = item.ItemId;

                // Only the search item is handled here; returning true marks the selection as
                // consumed, and every other item falls through to the base class.
                if (id == Resource.Id.mnuSearchMain)
                {
                 

                        Intent intent = new Intent(this, typeof(ShowSearch));
                        StartActivity(intent);
                        return true;
                }
                return base.OnOptionsItemSelected(item);
             
            }
            catch (System.Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnOptionsItemSelected Method in MainActivity activity : Device Name:" + Android.OS.Build.Model);
                

            }
            // Reached only after an exception, so the base class still decides the result once the
            // error is logged.
            return base.OnOptionsItemSelected(item);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            try
            {
                
                ItemMenus = menu;
                MenuInflater.Inflate(Resource.Menu.MenuChannels, menu);

               // Marks the first tab, Courses, as selected for the initial display.
               changeTextColor(0);
            }
            catch (System.Exception ex)
            {
          
                _flurryAgent.onError(ex.Message,ex.StackTrace  , " OnCreateOptionsMenu Method in MainActivity activity: Device Name:" + Android.OS.Build.Model);
            }
            return base.OnCreateOptionsMenu(menu);

           
        }
     
  /// <summary>
  /// Sets every tab's label font, size, padding and text color, and every tab's background, using
  /// the selected style for index k and the unselected style otherwise. For example, with two tabs
  /// and k = 1, tab 0 gets the not-selected colors and tab 1 the selected ones. The color strings
  /// must be in a format Color.ParseColor accepts and the font path must name an asset; a failure
  /// leaves the remaining tabs unstyled and is logged instead of thrown.
  /// </summary>
  private void changeTextColor(int k)
        {
            try
            {
                for (int i = 0; i < TabHost.TabWidget.ChildCount; i++)
                {
                    string fontPath = GetString(Resource.String.mainTabviewFontPath);
                    string TabNotSelectedText = GetString(Resource.String.mainTabviewNotSelectedText);
                    string TabSelectedText = GetString(Resource.String.mainTabviewSelectedText);
                    string TabNotSelectedBackground = GetString(Resource.String.mainTabviewViewNotSelected);
                    string TabSelectedBackground = GetString(Resource.String.mainTabviewViewSelected);
                    var tf = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, fontPath);
                    // A k outside the tab range, such as -1, leaves every tab with the
                    // not-selected text and background colors.
                    if (k != i)
                    {

                        TextView tv = (TextView)TabHost.TabWidget.GetChildAt(i).FindViewById(Resource.Id.label);
                        // Padding, size and font are the same in both states; only the text color
                        // differs.
                        tv.SetPadding(0, 0, 0, 6);
                        tv.TextSize = 20;
                        tv.SetTypeface(tf, TypefaceStyle.Normal);
                        tv.SetTextColor(Color.ParseColor(TabNotSelectedText));
                    }
                    else
                    {

                        TextView tv = (TextView)TabHost.TabWidget.GetChildAt(k).FindViewById(Resource.Id.label);
                        tv.SetPadding(0, 0, 0, 6);
                        tv.TextSize = 20;
                        tv.SetTypeface(tf, TypefaceStyle.Normal);
                        tv.SetTextColor(Color.ParseColor(TabSelectedText));
                    }


                    for (int j = 0; j < TabHost.TabWidget.ChildCount; j++)
                    {
                        if (k != j)
                        {
                            TabHost.TabWidget.GetChildAt(j).SetBackgroundColor(Color.ParseColor(TabNotSelectedBackground));
                        }
                        else
                        {
                            TabHost.TabWidget.GetChildAt(k).SetBackgroundColor(Color.ParseColor(TabSelectedBackground));
                        }
                    }

                }

            }
            catch (System.Exception ex)
            {                
                _flurryAgent.onError(ex.Message, ex.StackTrace, " changeTextColor Method  in MainActivity activity :Device Name:" + Android.OS.Build.Model);
            }
        }
     
        protected override void OnStart()
        {

            base.OnStart();
            // Clearing the shared search text both here and in OnStop keeps an earlier search term
            // from carrying over when the activity becomes visible again.
            AppSettings.SearchText = "";
           
        }
        protected override void OnStop()
        {
            base.OnStop();

            AppSettings.SearchText = "";
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            
        }

        void OpenSearch(object sender, EventArgs e)
        {
            
            Intent intent = new Intent(this, typeof(ShowSearch));
            // ClearTop closes activities above an existing ShowSearch in the task and reuses it
            // instead of stacking a second copy.
            intent.SetFlags(ActivityFlags.ClearTop);
            StartActivity(intent);
        }
    }
}
