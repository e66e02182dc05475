/*
 * Builds the settings screen for automatic downloads: a custom title, an ad banner, and two toggle
 * buttons whose fonts and colours come from string resources. The Wi-Fi and mobile network states
 * are read once during OnCreate and are used both to set the first toggle and inside the click
 * handlers. Both toggles write the same shared value, AppSettings.AutomaticallyDownloadShows, so
 * the last handler to run decides the stored setting.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Gms.Ads;
using flurry;
using Android.Net;
using Common.Library;
using OnlineVideos.UI;
using System.Net.NetworkInformation;
using Android.Content.PM;
using Android.Provider;
using Android.Hardware;
using Android.Graphics;
using Android.Util;

namespace OnlineVideos.Control
{
    [Activity(Label = "Settings", Theme = "@style/TitleTheme")]
    public class Settings : Activity
    {
        ConnectivityManager Connectivitymanager;

        FlurryAgent _flurryAgent = new FlurryAgent();
        /// <summary>
        /// OnCreate method in Settings
        /// </summary>
        /// <param name="bundle"></param>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            try
            {
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);

                DisplayMetrics displayMetrics = Resources.DisplayMetrics;
                int _widthInDp = ConvertPixelsToDp(displayMetrics.WidthPixels);
                int _heightInDp = ConvertPixelsToDp(displayMetrics.HeightPixels);

                string headerfontname, messagefontname, titlefontname, messagecolor, maintitlefontcolor;

                headerfontname = GetString(Resource.String.HeaderTitleFont);
                titlefontname = GetString(Resource.String.TitleFont);
                messagecolor = GetString(Resource.String.MessageTextColor);
                maintitlefontcolor = GetString(Resource.String.HeaderTitleFontColor);
              

                Typeface headerface = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, headerfontname);               

                RequestWindowFeature(WindowFeatures.CustomTitle);
                SetContentView(Resource.Layout.Settings);
                                   
                Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);

                // Loads the banner with a default ad request that has no targeting.
                AdView mAdView = FindViewById<AdView>(Resource.Id.adView);
                AdRequest adRequest = new AdRequest.Builder().Build();
                mAdView.LoadAd(adRequest);

                TextView textView = (TextView)FindViewById(Resource.Id.Title);
                textView.Text = "Settings";
                // For one app name, the title and the three labels below use a 25 sp text size.
                if (AppSettings.AppName == "Story Time")
                {
                    textView.TextSize = 25f;
                }
                textView.SetTypeface(headerface, TypefaceStyle.Normal);
                textView.SetTextColor(Color.ParseColor(maintitlefontcolor));

                TextView SunkVideosLinks = (TextView)FindViewById(Resource.Id.SunkVideosLinks);
                SunkVideosLinks.SetTypeface(headerface, TypefaceStyle.Normal);

                TextView Wificonnection = (TextView)FindViewById(Resource.Id.Wificonnection);
                Wificonnection.SetTypeface(headerface, TypefaceStyle.Normal);

                TextView DataPlan = (TextView)FindViewById(Resource.Id.DataPlan);
                DataPlan.SetTypeface(headerface, TypefaceStyle.Normal);

                // This is the same view as togglebutton below, because both are looked up by
                // Resource.Id.togglebutton.
                ToggleButton CB_Yes = (ToggleButton)FindViewById(Resource.Id.togglebutton);
                ((TextView)CB_Yes).SetTypeface(headerface, TypefaceStyle.Normal);

                if (AppSettings.AppName == "Story Time")
                {
                    SunkVideosLinks.TextSize = 25f;
                    Wificonnection.TextSize = 25f;
                    DataPlan.TextSize = 25f;
                }

                ToggleButton CB_No = (ToggleButton)FindViewById(Resource.Id.togglebutton1);
                ((TextView)CB_No).SetTypeface(headerface, TypefaceStyle.Normal);

                SunkVideosLinks.SetTextColor(Color.ParseColor(messagecolor));
                Wificonnection.SetTextColor(Color.ParseColor(messagecolor));
                DataPlan.SetTextColor(Color.ParseColor(messagecolor));

                // Network info is read only at this point, and the click handlers below use these
                // same objects.
                ConnectivityManager mWifiInfo = (ConnectivityManager)GetSystemService(Context.ConnectivityService);
                //obtem as informaçoes da rede móvel
                NetworkInfo mWifi = mWifiInfo.GetNetworkInfo(ConnectivityType.Wifi);
                NetworkInfo mMobile = mWifiInfo.GetNetworkInfo(ConnectivityType.Mobile);

                ToggleButton togglebutton = FindViewById<ToggleButton>(Resource.Id.togglebutton);
                ToggleButton togglebtn = FindViewById<ToggleButton>(Resource.Id.togglebutton1);

                // The saved preference is applied first; the Wi-Fi check below overrides it only
                // without Wi-Fi, or sets it on when nothing is saved yet.
                if (SettingsHelper.Contains("UpdateMovies"))
                {
                    togglebutton.Checked = AppSettings.AutomaticallyDownloadShows;
                }

                // Without Wi-Fi, the first toggle is switched off, the setting is cleared, and a
                // toast is shown.
                if (!mWifi.IsConnected)
                {
                    togglebutton.Checked = false;
                    AppSettings.AutomaticallyDownloadShows = false;
                    Toast toast = Toast.MakeText(this, "wifi not connected", ToastLength.Long);
                    toast.SetGravity(GravityFlags.Center, 0, 0);
                    toast.Duration = (ToastLength)2000;
                    toast.Show();


                    // CB_Yes is the same view as togglebutton, so this handler runs before the one
                    // added below; it turns the toggle off and the later handler then writes false
                    // again, which keeps the toggle off while Wi-Fi is down.
                    CB_Yes.Click += delegate
                    {
                        togglebutton.Checked = false;
                        AppSettings.AutomaticallyDownloadShows = false;
                        Toast toast2 = Toast.MakeText(this, "wifi not connected", ToastLength.Long);
                        toast2.SetGravity(GravityFlags.Center, 0, 0);
                        toast2.Duration = (ToastLength)2000;
                        toast2.Show();
                    };              
                    
                }
                else if (!SettingsHelper.Contains("UpdateMovies"))
                {
                    togglebutton.Checked = true;
                    AppSettings.AutomaticallyDownloadShows = true;
                } 
                
                // The setting follows the toggle's checked state after each click.
                togglebutton.Click += delegate
                {
                    if (togglebutton.Checked == false)
                    {
                        AppSettings.AutomaticallyDownloadShows = false;
                    }
                    else
                    {
                        AppSettings.AutomaticallyDownloadShows = true;
                    }
                };

                // If mobile data is connected, a tap always leaves the toggle checked and the
                // setting on.
                togglebtn.Click += delegate
                    {
                        // mMobile is null on devices without mobile data.
                        if (mMobile != null && mMobile.IsConnected)
                        {
                            togglebtn.Checked = true;
                            AppSettings.AutomaticallyDownloadShows = true;
                        }
                        else if (togglebtn.Checked == false)
                        {
                            AppSettings.AutomaticallyDownloadShows = false;
                        }
                        else if (mMobile != null && mMobile.IsRoaming && mMobile.IsConnected)
                        {
                            AppSettings.AutomaticallyDownloadShows = true;
                        }

                        else if (mMobile != null)
                        {
                            Toast toast2 = Toast.MakeText(this, "Connection problem", ToastLength.Long);
                            toast2.SetGravity(GravityFlags.Center, 0, 0);
                            toast2.Duration = (ToastLength)2000;
                            toast2.Show();

                            togglebtn.Checked = false;
                            AppSettings.AutomaticallyDownloadShows = false;
                        }
                        else
                        {
                            Toast toast1 = Toast.MakeText(this, "Connection problem", ToastLength.Long);
                            toast1.SetGravity(GravityFlags.Center, 0, 0);
                            toast1.Show();
                            togglebtn.Checked = false;
                            AppSettings.AutomaticallyDownloadShows = false;
                        }
                    };
                // Logs an analytics event once the whole setup has run without an exception.
                _flurryAgent.LogEvent("OnCreate method completed in Settings activity");
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in Settings activity: Device Name:" + Android.OS.Build.Model);
            }           
        }
        /// <summary>
        /// Divides pixels by density and truncates the result to whole dp.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
        {
            int dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }
        /// <summary>
        /// OnStart method in Settings
        /// </summary>
        protected override void OnStart()
        {
            // Starts the analytics session for this screen; OnStop ends it.
            base.OnStart();
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
        }

        /// <summary>
        /// OnStop method in Settings
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }
    }
}
