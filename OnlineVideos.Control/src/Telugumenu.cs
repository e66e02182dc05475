/*
 * Shows the main menu as a list and opens a different screen for each entry picked. OnCreate loads
 * the entries from MenuHelper, binds them through ShowMenuAdapter and hooks OnListItemClick, which
 * looks up the clicked entry in MainMenuList by position. The list and the adapter must therefore
 * hold the same entries in the same order. Flurry logs the activity's start, stop, page view and
 * timed events, and errors in OnCreate and in clicks are reported to it rather than thrown.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Common;
using loader = Android.Media;
using Java.Lang;
using OnlineVideos.Entities;
using OnlineVideos.UI;
using OnlineVideos.Library;
using Common.Library;
using System.Diagnostics;

namespace OnlineVideos.Control
{
    [Activity(Label = "menu")]
    public class Telugumenu : Android.App.Activity
    {
        /// <summary>
        /// Filled in OnCreate and read by the click handler, so it must not be replaced without
        /// also rebinding the adapter.
        /// </summary>
        List<MenuProperties> MainMenuList = new List<MenuProperties>();
        flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();
        ListView listView;

        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);

                MainMenuList = MenuHelper.GetMainMenuItems();
                SetContentView(Resource.Layout.ShowListView);
                listView = FindViewById<ListView>(Resource.Id.menu);
                listView.Adapter = new ShowMenuAdapter(this, MainMenuList);
                listView.ItemClick += OnListItemClick;
                const string EventNameConstant = "Menu view";
                // Only the span between Start and the read on the next line is measured. For
                // example, 0.002 seconds times 1000 is sent to Insights as "2".
                System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
                stopwatch.Start();
                var timeTakenMilliseconds = stopwatch.Elapsed.TotalSeconds * 1000;
                Xamarin.Insights.Track(EventNameConstant, new Dictionary<string, string> { { EventNameConstant, timeTakenMilliseconds.ToString() } });
                Xamarin.Insights.Save();
            }
            catch (System.Exception exception)
            {
                // The error is reported with the device model and not rethrown. A failure before
                // the adapter is bound leaves the screen without a menu.
                _flurryAgent.onError(exception.Message, exception.StackTrace, "OnCreate method in About activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// Divides by the screen density and truncates. For example, 90 px at density 1.5 gives 60,
        /// and 100 px at density 3.0 gives 33.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }

        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Declared outside the try so the catch can include the clicked entry's name. It stays
            // empty if the lookup by position fails first.
            string Evantname = string.Empty;
            try
            {
                MenuProperties objMenuProperties = new MenuProperties();
                var listItem = MainMenuList[e.Position];
                Evantname = listItem.Name;
                // Ids are compared as strings. "1" opens favorites, "2" history, "3" help and "4"
                // settings. Any other id, including null, opens Feedback.
                switch (listItem.Id)
                {
                    case "1":
                        // The app's displayed label picks the screen. Only the exact label
                        // "Bollywood Cinema" opens the movie screens; any other label opens the
                        // video screens.
                        if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Bollywood Cinema")
                        {
                            var activity2 = new Intent(this, typeof(MovieFavorites));
                            StartActivity(activity2);
                        }
                        else
                        {
                            var activity2 = new Intent(this, typeof(FavoriteVideos));
                            StartActivity(activity2);
                        }
                        break;
                    case "2":
                        if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Bollywood Cinema")
                        {
                            var activity2 = new Intent(this, typeof(MoviesHistory));
                            StartActivity(activity2);
                        }
                        else
                        {
                            var activity2 = new Intent(this, typeof(VideosHistory));
                            StartActivity(activity2);
                        }
                        break;
                    case "3":
                        var activity3 = new Intent(this, typeof(HelpMenu));
                        StartActivity(activity3);
                        break;
                    case "4":
                        var activity4 = new Intent(this, typeof(Settings));
                        StartActivity(activity4);
                        break;
                    default:
                        var activity5 = new Intent(this, typeof(Feedback));
                        StartActivity(activity5);
                        break;
                }
                // Runs after the new screen is started. If StartActivity throws, the catch reports
                // the error and this event is not logged.
                _flurryAgent.LogTimedEvent(Evantname, true);
            }
            catch (System.Exception exception)
            {
                _flurryAgent.onError(exception.Message, exception.StackTrace, Evantname + "OnListItemClick event in About activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        protected override void OnStart()
        {
            base.OnStart();
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("About activity", true);
        }

        protected override void OnStop()
        {
            base.OnStop();
            // Pairs with OnStartActivity in OnStart, which runs each time the activity becomes
            // visible.
            _flurryAgent.OnStopActivity(this);
        }
    }
}
