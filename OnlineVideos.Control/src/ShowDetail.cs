/*
 * Hosts a show's detail screen as a tab container. It reads Title and ShowId from the launching
 * intent, sets a custom title bar in the header font, loads a banner ad, and builds child-activity
 * tabs whose set depends on the application label. Each tab intent carries the show id as
 * KEY_SHOWID, which the child activities read. Tab text and background colors are applied once
 * after the tabs are added and again on every tab change. OnStart and OnStop report the page view
 * and the minutes spent in the activity to the Flurry agent.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Gms.Ads;
using Common.Library;
using OnlineVideos.Entities;
using OnlineVideos.Data;

namespace OnlineVideos.Control
{
    [Activity(Label = "Show Detail", Theme = "@style/TitleTheme")]
    public class ShowDetail : TabActivity
    {   //For Session logic
        /// <summary>
        /// Holds minutes since midnight, set in OnStart; OnStop stores the elapsed minutes in
        /// _sessionEndTime rather than an end time.
        /// </summary>
        int _sessionStartTime;
        int _sessionEndTime;
        flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);

                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);

                var context = this;
                string headerFont = context.GetString(Resource.String.HeaderTitleFont);
                string headerFontColor = context.GetString(Resource.String.HeaderTitleFontColor);

                string title = this.Intent.GetStringExtra("Title");
                string showId = this.Intent.GetStringExtra("ShowId");

                DisplayMetrics metrics = Resources.DisplayMetrics;
                var widthInDp = ConvertPixelsToDp(metrics.WidthPixels);
                var heightInDp = ConvertPixelsToDp(metrics.HeightPixels);
                // RequestWindowFeature must come before SetContentView, and SetFeatureInt after
                // it, for the custom title layout to replace the default title bar.
                RequestWindowFeature(WindowFeatures.CustomTitle);
                SetContentView(Resource.Layout.Detail);
                Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);

                // A plain AdRequest with no targeting is loaded into the AdView from the Detail
                // layout.
                AdView mAdView = FindViewById<AdView>(Resource.Id.adView);
               
                AdRequest adRequest = new AdRequest.Builder().Build();

                mAdView.LoadAd(adRequest);
                Typeface typeFace = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, headerFont);

                // The Title extra is shown in the custom title view, in the header font and color.
                TextView type = (TextView)this.FindViewById(Resource.Id.Title);
                type.Text = title;
                type.SetTypeface(typeFace, TypefaceStyle.Normal);
                type.SetTextColor(Color.ParseColor(headerFontColor));

                TabHost.TabSpec tabSpec;
                Intent intent;
               
                // The label is compared against fixed names: one group gets a single video tab,
                // another gets detail and audio tabs, and any other label gets none of these.
                if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Kidz TV" || this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Kids TV")
                {
                    intent = new Intent(this, typeof(ShowVideo));
                    intent.AddFlags(ActivityFlags.NewTask);
                    tabSpec = TabHost.NewTabSpec("Video");
                    tabSpec.SetIndicator("Video");
                    intent.PutExtra("Title", title);
                    // ShowId arrives from the caller under "ShowId" and is forwarded to every tab
                    // under KEY_SHOWID; only this tab also receives the title.
                    intent.PutExtra("KEY_SHOWID", showId);
                    tabSpec.SetContent(intent);
                    TabHost.AddTab(tabSpec);
                }
                else if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Bollywood Music")
                {
                    //For Show Description Detail Tab
                    intent = new Intent(this, typeof(ShowDescription));
                    intent.AddFlags(ActivityFlags.NewTask);
                    tabSpec = TabHost.NewTabSpec("detail");
                    tabSpec.SetIndicator("detail");
                    intent.PutExtra("KEY_SHOWID", showId);
                    tabSpec.SetContent(intent);
                    TabHost.AddTab(tabSpec);
                    //For Show Audio Tab
                    intent = new Intent(this, typeof(ShowAudio));
                    intent.AddFlags(ActivityFlags.NewTask);
                    tabSpec = TabHost.NewTabSpec("audio");
                    tabSpec.SetIndicator("audio");
                    intent.PutExtra("KEY_SHOWID", showId);
                    tabSpec.SetContent(intent);
                    TabHost.AddTab(tabSpec);
                }
                // The cast intent is built for every label but is added as a tab only for the two
                // matching label groups, under a different tag and caption in each. With no
                // matching label, the host has no tabs and changeTextColor loops zero times.
                intent = new Intent(this, typeof(ShowCast));
                intent.AddFlags(ActivityFlags.NewTask);
                if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Kidz TV" || this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Kids TV")
                {
                    tabSpec = TabHost.NewTabSpec("Characters");
                    tabSpec.SetIndicator("Characters");
                    intent.PutExtra("KEY_SHOWID", showId);
                    tabSpec.SetContent(intent);
                    TabHost.AddTab(tabSpec);
                }
                else if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Bollywood Music")
                {
                    //For Show Cast Tab
                    tabSpec = TabHost.NewTabSpec("cast");
                    tabSpec.SetIndicator("cast");
                    intent.PutExtra("KEY_SHOWID", showId);
                    tabSpec.SetContent(intent);
                    TabHost.AddTab(tabSpec);
                }
                // Styles the initial tab before the change handler is attached, so the first tab
                // is colored without waiting for a change event.
                changeTextColor(TabHost.CurrentTab);
                TabHost.TabChanged += new EventHandler<TabHost.TabChangeEventArgs>(LayoutTabHost_TabChanged);
            
                _flurryAgent.LogEvent("OnCreate method completed in MovieDetail activity");
                
            }
            catch (System.Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in MovieDetail activity: Device Name:" + Android.OS.Build.Model);
                var err = ex.Message;
            }
        }

        //properties method to set them accordingly with sizeOFPixels
        private int ConvertPixelsToDp(float pixelValue)
        {
            // Same pixel-to-dp truncation as in ShowDescription: 720 px at density 2.0 gives 360
            // dp.
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }

        void LayoutTabHost_TabChanged(object sender, TabHost.TabChangeEventArgs e)
        {
            // TabChangeEventArgs carries the tab tag, so the index is read from the host instead.
            int currentTab = TabHost.CurrentTab;
            changeTextColor(currentTab);
        }

        void changeTextColor(int currentTab)
        {
            try
            {
                // The outer loop styles each tab's title text with 20 sp text and 6 px bottom
                // padding, using the selected color for currentTab and the normal color for the
                // others. The inner loop sets every tab's background on each pass. With three tabs
                // and currentTab 1, tab 1 ends with the selected text and background colors, and
                // tabs 0 and 2 with the normal ones.
                for (int i = 0; i < TabHost.TabWidget.ChildCount; i++)
                {

                    // Resource strings and the typeface are read inside the loop, once per tab.
                    var context = this;
                    string textfonttype = context.GetString(Resource.String.TextFontType);
                    string textcolor = context.GetString(Resource.String.TextColor);
                    string textselectedcolor = context.GetString(Resource.String.TextSelectedColor);
                    string tabcolor = context.GetString(Resource.String.TabColor);
                    string tabselectedcolor = context.GetString(Resource.String.TabSelectedColor);
                    Typeface typeFace = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, textfonttype);
                    if (currentTab != i)
                    {
                        // Each tab indicator's caption TextView is found by the platform id
                        // android.R.id.title.
                        TextView tv = (TextView)this.TabHost.TabWidget.GetChildAt(i).FindViewById(Android.Resource.Id.Title);//TabHost.TabWidget.GetChildAt ( i ).FindViewById(Android.Resource.Id.Title) for setting tab name aligned to down in each tab
                        tv.SetPadding(0, 0, 0, 6);
                        tv.TextSize = 20f;
                        tv.SetTypeface(typeFace, TypefaceStyle.Normal);
                        tv.SetTextColor(Color.ParseColor(textcolor));

                    }
                    else
                    {
                        TextView tv = (TextView)this.TabHost.TabWidget.GetChildAt(currentTab).FindViewById(Android.Resource.Id.Title);//TabHost.TabWidget.GetChildAt ( i ).FindViewById(Android.Resource.Id.Title) for setting tab name aligned to down in each tab
                        tv.SetPadding(0, 0, 0, 6);
                        tv.TextSize = 20f;
                        tv.SetTypeface(typeFace, TypefaceStyle.Normal);
                        tv.SetTextColor(Color.ParseColor(textselectedcolor));

                    }
                    //To give tabs a uniform gap between them this code is used
                    for (int j = 0; j < TabHost.TabWidget.ChildCount; j++)
                    {
                        if (currentTab != j)
                        {
                            TabHost.TabWidget.GetChildAt(j).SetBackgroundColor(Color.ParseColor(tabcolor));
                        }
                        else
                        {
                            TabHost.TabWidget.GetChildAt(currentTab).SetBackgroundColor(Color.ParseColor(tabselectedcolor));
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "changeTextColor method in MovieDetail activity: Device Name:" + Android.OS.Build.Model);
            }

        }

        protected override void OnStart()
        {
            base.OnStart();
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.setLogEvents(true);
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.OnPageView();
            // Stores whole minutes since midnight; Convert.ToInt32 rounds the fractional minutes,
            // so 10:15:40 (615.67) becomes 616.
            _sessionStartTime = Convert.ToInt32(DateTime.Now.TimeOfDay.TotalMinutes);
        }

        protected override void OnStop()
        {
            base.OnStop();
            //Session End time
            _sessionEndTime = Convert.ToInt32(DateTime.Now.TimeOfDay.TotalMinutes) - _sessionStartTime;
            _flurryAgent.LogTimedEvent(_sessionEndTime + " Minutes In ShowDetail Activity :Device Name: " + Android.OS.Build.Model, true);
            _flurryAgent.OnStopActivity(this);
        }
    }
}
