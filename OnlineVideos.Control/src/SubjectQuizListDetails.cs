/*
 * Hosts two tabs for a show under a custom title taken from the Title extra: a video tab running
 * ShowVideo and a quiz tab running ShowQuizList. Both tab intents carry the ShowId extra as
 * KEY_SHOWID, while Title is passed only to the video tab. The quiz tab is labelled by the
 * application label, is selected on start, and changeTextColor restyles every tab label and
 * background whenever the selection changes. Failures in OnCreate and changeTextColor are rethrown
 * as HockeyAppSampleException with only the message kept.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using System.Text;
using Android.Graphics;
using OnlineVideos.Data;
using OnlineVideos.Entities;
using Android.Preferences;
using Android.Gms.Ads;
using Android.Util;
using Android.Gms.Common.Apis;
using Xamarin;
using Android.Gms;
using flurry;
using Common.Library;

namespace OnlineVideos.Control
{
    /// <summary>
    /// Subject Quiz List Details.
    /// </summary>
    [Activity(Label = "SubjectDetail", Theme = "@style/TitleTheme")]
    public class SubjectQuizListDetails : TabActivity
    {
        // Initialize the flurryAgent
        FlurryAgent _flurryAgent = new FlurryAgent();
        /// <summary>
        /// Handling HockeyAppSampleException
        /// </summary>
        public class HockeyAppSampleException : Exception
        {
            /// <summary>
            /// Built from the message alone, so the replaced exception's stack trace is not carried
            /// along.
            /// </summary>
            public HockeyAppSampleException(string msg)
                : base(msg)
            {

            }

        }
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
                // GetStringExtra returns null when an extra is missing; ShowQuizDetail's Cancel
                // button supplies both of these.
                var Title = this.Intent.GetStringExtra("Title");
                var ShowId = this.Intent.GetStringExtra("ShowId");

                var activity = this;
                string titleFont = activity.GetString(Resource.String.TitleFont);
                string headerTitleFontColor = activity.GetString(Resource.String.HeaderTitleFontColor);
                DisplayMetrics metrics = Resources.DisplayMetrics;
                int widthInDp = ConvertPixelsToDp((float)metrics.WidthPixels);
                int heightInDp = ConvertPixelsToDp((float)metrics.HeightPixels);

                // The window feature must be requested before SetContentView and the custom title
                // layout set after it; the Title view used below is in Detail_title.
                RequestWindowFeature(WindowFeatures.CustomTitle);
                this.SetContentView(Resource.Layout.Detail);

                this.Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);
                AdView mAdView = FindViewById<AdView>(Resource.Id.adView);
                Android.Gms.Ads.AdRequest adRequest = new Android.Gms.Ads.AdRequest.Builder().Build();
                mAdView.LoadAd(adRequest);

                var mResource1 = Android.Graphics.Typeface.CreateFromAsset(Android.App.Application.Context.Assets, titleFont);
                TextView mTitle = (TextView)this.FindViewById(Resource.Id.Title);
                mTitle.Text = Title;
                mTitle.SetTypeface(mResource1, TypefaceStyle.Normal);
                mTitle.SetTextColor(Color.ParseColor(headerTitleFontColor));
                {
                    TabHost.TabSpec spec;
                    // Each TabSpec gets an intent as its content, so the tab runs that activity
                    // inside this TabActivity; the tag passed to NewTabSpec is also used as the
                    // indicator text.
                    Intent intent = new Intent(this, typeof(ShowVideo));
                    intent.AddFlags(ActivityFlags.NewTask);
                    spec = TabHost.NewTabSpec("video");
                    spec.SetIndicator("video");
                    intent.PutExtra("KEY_SHOWID", ShowId);
                    intent.PutExtra("Title", Title);
                    spec.SetContent(intent);
                    TabHost.AddTab(spec);

                    // A new Intent is created for the second tab, so the Title extra put on the
                    // first one is not carried over.
                    intent = new Intent(this, typeof(ShowQuizList));
                    intent.AddFlags(ActivityFlags.NewTask);
                    // Compares the application label: "Online Courses" gets a "quiz list" tab, any
                    // other label gets "practice tests", and both open ShowQuizList.
                    if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Online Courses")
                    {
                        spec = TabHost.NewTabSpec("quiz list");
                        spec.SetIndicator("quiz list");
                    }
                    else
                    {
                        spec = TabHost.NewTabSpec("practice tests");
                        spec.SetIndicator("practice tests");
                    }
                    intent.PutExtra("KEY_SHOWID", ShowId);
                    spec.SetContent(intent);
                    TabHost.AddTab(spec);
                    // Index 1 is the quiz tab, added second, so the screen opens on it rather than
                    // on videos.
                    TabHost.CurrentTab = 1;
                    // Called directly because TabChanged is subscribed only on the next line, so
                    // setting CurrentTab above triggers no handler.
                    changeTextColor(TabHost.CurrentTab);
                    TabHost.TabChanged += LayoutTabHost_TabChanged;
                }

                _flurryAgent.LogEvent("OnCreate method completed in SubjectQuizListDetails activity");

            }
            catch (Exception exc)
            {
                // Unlike ShowQuizDetail, nothing is sent to GAService before rethrowing here.
                throw new HockeyAppSampleException(exc.Message);
            }
        }

        /// <summary>
        /// Event for Layout Tab Host changed.
        /// </summary>
        void LayoutTabHost_TabChanged(object sender, TabHost.TabChangeEventArgs e)
        {
            // Reads the index from TabHost, so changeTextColor styles tabs by position rather than
            // by tag.
            int index = TabHost.CurrentTab;
            changeTextColor(index);
        }
        private int ConvertPixelsToDp(float pixelValue)
        {
            // Same truncating conversion as elsewhere: a 1920 px wide screen at density 2.0 gives
            // 960 dp.
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }

        /// <summary>
        /// Function for changing tab text color.
        /// </summary>
        /// <param name="currentTab">tabs index</param>
        private void changeTextColor(int currentTab)
        {
            try
            {
                // Each pass styles tab i's label with text size 20, bottom padding of 6 px and the
                // TextFontType font: the current tab gets TextSelectedColor and the others
                // TextColor. With two tabs and currentTab 1, tab 0 ends with TextColor on TabColor
                // and tab 1 with TextSelectedColor on TabSelectedColor.
                for (int i = 0; i < TabHost.TabWidget.ChildCount; i++)
                {
                    var activity = this;
                    string textFontType = activity.GetString(Resource.String.TextFontType);
                    string textColor = activity.GetString(Resource.String.TextColor);
                    string textSelectedColor = activity.GetString(Resource.String.TextSelectedColor);
                    string tabColor = activity.GetString(Resource.String.TabColor);
                    string tabSelectedColor = activity.GetString(Resource.String.TabSelectedColor);
                    var textfont = Android.Graphics.Typeface.CreateFromAsset(Android.App.Application.Context.Assets, textFontType);
                    if (currentTab != i)
                    {
                        // Android.Resource.Id.Title is the label inside the default indicator that
                        // SetIndicator builds from a string.
                        TextView _textView = (TextView)TabHost.TabWidget.GetChildAt(i).FindViewById(Android.Resource.Id.Title);
                        _textView.SetPadding(0, 0, 0, 6);
                        _textView.TextSize = 20;
                        _textView.SetTypeface(textfont, TypefaceStyle.Normal);
                        _textView.SetTextColor(Color.ParseColor(textColor));
                    }

                    else
                    {
                        TextView _textView = (TextView)TabHost.TabWidget.GetChildAt(currentTab).FindViewById(Android.Resource.Id.Title);
                        _textView.SetPadding(0, 0, 0, 6);
                        _textView.TextSize = 20;
                        _textView.SetTypeface(textfont, TypefaceStyle.Normal);
                        _textView.SetTextColor(Color.ParseColor(textSelectedColor));
                    }
                    // This inner loop repaints every tab background on each outer pass, so the
                    // final colours do not depend on how many passes run.
                    for (int count = 0; count < TabHost.TabWidget.ChildCount; count++)
                    {

                        if (currentTab != count)
                        {
                            TabHost.TabWidget.GetChildAt(count).SetBackgroundColor(Color.ParseColor(tabColor));

                        }
                        else
                        {
                            TabHost.TabWidget.GetChildAt(currentTab).SetBackgroundColor(Color.ParseColor(tabSelectedColor));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                throw new HockeyAppSampleException(exc.Message);
            }

        }
        protected override void OnStart()
        {
            // Unlike ShowQuizDetail, no page view or timed event is logged here; only
            // OnStartActivity and OnStopActivity pair up across OnStart and OnStop.
            base.OnStart();
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
        }
        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }
    }
}
