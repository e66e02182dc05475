/*
 * Shows one item in a tabbed screen with a custom title bar and an ad banner. OnCreate reads the
 * Title and ShowId extras and sets the title text. It then adds a Video tab hosting ShowVideo and
 * a second tab hosting ShowCast, both given the same KEY_SHOWID. The second tab is labelled Asanas
 * when the app label is Yoga_Health, and Ingredients otherwise. changeTextColor restyles every tab
 * on creation and on each tab change. OnStart and OnStop bracket the visible time, which is logged
 * to the flurry agent in whole minutes.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using OnlineVideos.Library;
using OnlineVideos.UI;
using flurry;
using Common.Library;

namespace OnlineVideos.Control
{
    [Activity(Label = "YogaDetails", Theme = "@style/TitleTheme")]
    public class YogaDetails: TabActivity
    {
        private FlurryAgent _flurryAgent = new FlurryAgent();
        /// <summary>
        /// Minutes since midnight recorded in OnStart; OnStop subtracts this value from the current
        /// minutes.
        /// </summary>
        private int _sessionStartTime;
        private int _sessionEndTime;
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
               
                base.OnCreate(bundle);
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
               
                //Here we are getting the font Face from the strings.xml file
                string headerTitlefont = this.GetString(Resource.String.HeaderTitleFont);
                string headerTitleFontColor = this.GetString(Resource.String.HeaderTitleFontColor);

                string Title = Intent.GetStringExtra("Title");
                // Kept in the static AppSettings.Title as well as shown in the title bar.
                AppSettings.Title = Title;
                string showId = Intent.GetStringExtra("ShowId");

                DisplayMetrics dm = this.Resources.DisplayMetrics;
                
                var height = ConvertPixelsToDp(dm.WidthPixels);
                var width = ConvertPixelsToDp(dm.HeightPixels);
                //Here we are changing the title layout of the activity to customtitle
                RequestWindowFeature(WindowFeatures.CustomTitle);
                
                // RequestWindowFeature above must come before SetContentView, which makes a later
                // request throw. The Detail_title layout can only be attached once the content is
                // set.
                SetContentView(Resource.Layout.Detail);
				Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);
            
                //Here we are declaring the widgets present in the activity
				global::Android.Gms.Ads.AdView adView = FindViewById <global::Android.Gms.Ads.AdView> (Resource.Id.adView);
				var requestbuilder = new global::Android.Gms.Ads.AdRequest.Builder ();
				// The banner is given a plain request built with no targeting options.
				adView.LoadAd (requestbuilder.Build ());

                Typeface face = Typeface.CreateFromAsset(global::Android.App.Application.Context.Assets, headerTitlefont);
                TextView title = (TextView)FindViewById(Resource.Id.Title);
                title.Text = Title;
                title.SetTypeface(face, 0);
                title.SetTextColor(Color.ParseColor(headerTitleFontColor));
                TabHost.TabSpec spec;
                // Each tab hosts a whole activity through an Intent, run inside the tab instead of
                // as a separate screen.
                Intent intent = new Intent(this, typeof(ShowVideo));

                intent.AddFlags(ActivityFlags.NewTask);
                
                spec= TabHost.NewTabSpec("Video");
                spec.SetIndicator("Video");
                // The show id from this activity's extras is passed on unchanged under KEY_SHOWID.
                intent.PutExtra("KEY_SHOWID", showId);
                spec.SetContent(intent);
                TabHost.AddTab(spec);

                // Make Cast tab Content
                if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Yoga_Health")
                {
                    intent = new Intent(this, typeof(ShowCast));

                    intent.AddFlags(ActivityFlags.NewTask);
                    
                    spec = TabHost.NewTabSpec("Asanas");
                    spec.SetIndicator("Asanas");
                    intent.PutExtra("KEY_SHOWID", showId);
                    spec.SetContent(intent);
                    TabHost.AddTab(spec);
                }
                else
                {
                    intent = new Intent(this, typeof(ShowCast));

                    intent.AddFlags(ActivityFlags.NewTask);
                    
                    spec = TabHost.NewTabSpec("Ingredients");
                    spec.SetIndicator("Ingredients");
                    intent.PutExtra("KEY_SHOWID", showId);
                    spec.SetContent(intent);
                    TabHost.AddTab(spec);
                }

                // Styles the tabs once for the starting tab; the TabChanged handler repeats this
                // on every switch.
                changeTextColor(TabHost.CurrentTab);
                TabHost.TabChanged+=new EventHandler<TabHost.TabChangeEventArgs>(
                LayoutTabHost_TabChanged);

                _flurryAgent.LogEvent("OnCreate method completed in MovieDetail activity");
                               
            }
            catch (Exception ex)//Here we are handling exception which comes at run time
            {
                // Errors are sent to the flurry agent and the rest of OnCreate is skipped, so a
                // failure partway through can leave tabs or styling missing.
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in MovieDetail activity: Device Name:" + Android.OS.Build.Model);
                string i = ex.Message;
            }
        }
        // This code is used to convert pixels into device independent pixels(dip)
        int ConvertPixelsToDp(float pixelValue)
        {
            // Divides by the density scale and truncates toward zero. For example, 1080 px at
            // density 3.0 gives 360 dp, and 1000 px gives 333.
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }

        // This is called when the user changes the tab
        private void LayoutTabHost_TabChanged(object sender, Android.Widget.TabHost.TabChangeEventArgs e)
        {
            //To change the selected tab text color when tab is changed
            int i = TabHost.CurrentTab;
            // Restyling every tab means the previously selected tab loses its highlight as the new
            // one gains it.
            changeTextColor(i);
        }
        
        private void changeTextColor(int k)
        {
            try
            {
                // Tab k gets TextSelectedColor and all others get TextColor, each at size 20 with
                // 6 px of bottom padding. For example, with two tabs and k = 1, tab 0 is TextColor
                // on TabColor and tab 1 is TextSelectedColor on TabSelectedColor.
                for (int i = 0; i < TabHost.TabWidget.ChildCount; i++)
                {
                    string fontType = GetString(Resource.String.TextFontType);
                    string fontColor = GetString(Resource.String.TextColor);
                    string fontSelected = GetString(Resource.String.TextSelectedColor);
                    string tabcolor = GetString(Resource.String.TabColor);
                    string tabSelectedColor = GetString(Resource.String.TabSelectedColor);
                    Typeface face = Typeface.CreateFromAsset(global::Android.App.Application.Context.Assets, fontType);

                    if (k != i)
                    {
                        // If the tab indicator has no view with the platform Title id, the null
                        // result fails on the next call and the catch below logs it.
                        TextView tv = (TextView)TabHost.TabWidget.GetChildAt(i).FindViewById(Android.Resource.Id.Title); // Unselected Tabs
                        //To change the position of tab text
                        tv.SetPadding(0, 0, 0, 6);
                        tv.TextSize = 20;
                        tv.SetTypeface(face, 0);
                        tv.SetTextColor(Color.ParseColor(fontColor));
                    }
                    else
                    {
                        TextView tv = (TextView)TabHost.TabWidget.GetChildAt(k).FindViewById(Android.Resource.Id.Title); // Selected Tab
                        //To change the position of tab text
                        tv.SetPadding(0, 0, 0, 6);
                        tv.TextSize = 20;
                        tv.SetTypeface(face, 0);
                        tv.SetTextColor(Color.ParseColor(fontSelected));
                    }

                    // On each outer pass, every tab's background is set: TabSelectedColor for tab
                    // k and TabColor for the rest.
                    for (int j = 0; j < TabHost.TabWidget.ChildCount; j++)
                    {
                        if (k != j)
                        {
                            TabHost.TabWidget.GetChildAt(j).SetBackgroundColor(Color.ParseColor(tabcolor));
                        }
                        else
                        {
                            TabHost.TabWidget.GetChildAt(k).SetBackgroundColor(Color.ParseColor(tabSelectedColor));
                        }
                    }
                }
            }
            catch (Exception ex)//Here we are handling exception which comes at run time
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "changeTextColor method in MovieDetail activity: Device Name:" + Android.OS.Build.Model);
            }
        }
        // This getes called when the activity starts
        protected override void OnStart()
        {
            base.OnStart();
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.setLogEvents(true);

            _flurryAgent.OnStartActivity(this);
            _flurryAgent.OnPageView();

            // Convert.ToInt32 rounds the fractional minutes to the nearest whole number, so 615.6
            // becomes 616.
            _sessionStartTime = Convert.ToInt32(DateTime.Now.TimeOfDay.TotalMinutes);
        }
        protected override void OnStop()
        {
            base.OnStop();
            
            // Elapsed minutes are the difference of the two stamps. For example, 10:15 to 10:40
            // gives 640 - 615 = 25, while a visit spanning midnight gives a negative count.
            _sessionEndTime = Convert.ToInt32(DateTime.Now.TimeOfDay.TotalMinutes) - _sessionStartTime;
           
            // The duration is embedded in the event name itself, and true marks the event as
            // timed.
            _flurryAgent.LogTimedEvent(_sessionEndTime.ToString() + " Minutes In ShowDetail Activity :Device Name: " + Android.OS.Build.Model,true); // logging how long the page was shown

            _flurryAgent.OnStopActivity(this);

        }
    }
}
