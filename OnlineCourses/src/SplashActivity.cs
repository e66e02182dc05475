/*
 * Runs once at launch to set up app-wide state, then hands off to MainActivity and closes itself.
 * OnCreate sets the app name and starts the analytics services. Only while
 * AppSettings.DataBaseFlag is false, it also loads the embedded database and help XML streams and
 * has DataHelper install them. It then schedules background downloading: a 30-second timer starts
 * a BackgroundWorker, which calls ShowDownloader and arms a second 30-second timer that posts a
 * notification once Constants.MovieCount turns positive. Both timers are held in Constants, so
 * they keep running after this activity finishes.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

using System.Threading.Tasks;
using flurry;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Common.Library;
using Android.Graphics;
using Android.Media;
using Android.Net;
using System.Timers;
using OnlineVideos;
using OnlineVideos.Library;
using Xamarin;
using Android.Content.PM;
using Android.Telephony;
using Android.Locations;
using Android.Support.V4.App;
using OnlineVideos.Control;
using OnlineCourses;
using System.Reflection;
using OnlineVideos.UI;
namespace OnlineCourses
{
    /// <summary>
    /// NoHistory keeps the splash screen out of the back stack, so pressing Back from MainActivity
    /// does not return here.
    /// </summary>
    [Activity(Theme = "@style/Theme.Splash", MainLauncher = true, NoHistory = true)] 
    public class SplashActivity : Activity
    {
        private FlurryAgent _flurryAgent = new FlurryAgent();
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
                AppSettings.AppName = "Online Courses";
                GAService.GetGASInstance().Initialize(this);
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
              
                Insights.Initialize("YOUR_INSIGHTS_API_KEY", ApplicationContext);
                // Sessions are reported under the guest identifier, with no user details attached.
                Insights.Identify(Insights.Identifier.Guest, null);
               
                AppInitialize initAppInitializeObj = new AppInitialize();
                initAppInitializeObj.CheckElementSection();

                if (!AppSettings.DataBaseFlag)
                {
                    SaveFilesStream();
                    DataHelper dataHelper = new DataHelper();
                    dataHelper.MoveReferenceDatabase();
                    dataHelper.CopyXml();
                    dataHelper.Deletexml();
                    // Set only after every setup call above returns; if one throws, the flag stays
                    // false here and the setup is attempted again on the next launch.
                    AppSettings.DataBaseFlag = true;
                }
               
                   
                // MainActivity is started before the timers are armed and before Finish, so the
                // splash screen closes right after handing over.
                StartActivity(typeof(MainActivity));
               

                StartDownloadingShows();
             
                

                _flurryAgent.LogEvent("OnCreate method completed in SplashActivity class");
                Finish();
                 
             

        }
        System.Timers.Timer timer = new System.Timers.Timer();       
       
        void StartDownloadingShows()
        {
            // A new timer replaces whatever Constants.Timer held; its Elapsed event fires on a
            // thread-pool thread 30000 ms (30 s) after Start.
            Constants.Timer = new System.Timers.Timer();
            Constants.Timer.Interval = 30000;
            Constants.Timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
            Constants.Timer.Start();

        }
        void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Stopping before the worker starts keeps the next 30-second tick from launching a
                // second download while this one runs; nothing here restarts it.
                Constants.Timer.Stop();
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(StartBackgroundDownload);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                worker.RunWorkerAsync();
                
               
                Constants.Timer.Stop();
             }
            catch (System.Exception)
            {
              
            }
            
        }

        /// <summary>
        /// Runs on the worker's background thread: the download call completes first, and only then
        /// is the polling timer armed, ticking every 30 seconds until a notification stops it.
        /// </summary>
        private void StartBackgroundDownload(object sender, DoWorkEventArgs e)
        {
            ShowDownloader.StartBackgroundDownload();
            Constants.Timernew = new System.Timers.Timer();
            Constants.Timernew.Interval = 30000;
            Constants.Timernew.Elapsed += new ElapsedEventHandler(CheckMovieUpdate);
            Constants.Timernew.Start();
        }

        private void CheckMovieUpdate(object sender, ElapsedEventArgs e)
        {
            // Nothing happens while the count is zero, and the timer keeps ticking until a
            // positive count is seen.
            if (Constants.MovieCount > 0)
            {
                // Tapping the notification reopens this splash activity, which runs the whole
                // launch sequence again.
                Intent intent = new Intent(this, typeof(SplashActivity));
                intent.SetFlags(ActivityFlags.ClearTop);

                NotificationManager notificationManager = (NotificationManager)GetSystemService(Context.NotificationService);
                Bitmap bitmap = BitmapFactory.DecodeResource(Resources, Resource.Drawable.icon);
                NotificationCompat.BigTextStyle style = new NotificationCompat.BigTextStyle();
                // UpdateCurrent with request code 0 makes a repeated notification update the
                // existing pending intent rather than create another.
                var pendingIntent = PendingIntent.GetActivity(ApplicationContext, 0, intent, PendingIntentFlags.UpdateCurrent);
                Notification notification = new NotificationCompat.Builder(this)
                  .SetContentIntent(pendingIntent)
                  .SetSmallIcon(Resource.Drawable.icon)
                  .SetContentTitle("Online Courses")
                  .SetContentText(string.Format("{0} new movies updated", Constants.MovieCount))
                  .SetStyle(style)
                  .SetWhen(JavaSystem.CurrentTimeMillis())
                  .SetAutoCancel(true)
                  .SetSound(RingtoneManager.GetDefaultUri(RingtoneType.Notification))
                  .Build();
                // Notification id 0 makes a later notification replace this one instead of adding
                // another; for example, a count of 3 shows "3 new movies updated".
                notificationManager.Notify(0, notification);
                // Resetting the count and stopping the polling timer means each batch notifies
                // only once.
                Constants.MovieCount = 0;
                Constants.Timernew.Stop();
            }
        }
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // StopTimer is a string flag compared against "True"; when it matches, the first timer
            // is stopped and the flag is set back to "False".
            if (AppSettings.StopTimer == "True")
            {
                Constants.Timer.Stop();
                AppSettings.StopTimer = "False";
            }

        }

        private static void SaveFilesStream()
        {
            // A manifest resource name is the default namespace plus the folder path joined with
            // dots; if a name does not match, GetManifestResourceStream returns null instead of
            // throwing.
            Constants.DataBaseStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("OnlineCourses.OnlineMoviesDb.sqlite");
            Constants.HelpMenuStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("OnlineCourses.Assets.HelpMenu.xml");
            Constants.HelpStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("OnlineCourses.Assets.Help.xml");
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Analytics session tracking starts and stops with the activity's visible lifetime.
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);

        }
        protected override void OnStop()
        {
            base.OnStop();
           _flurryAgent.OnStopActivity(this);
        }
        /// <summary>
        /// Sends the elapsed time as a string property of a "Total time" event; nothing is awaited,
        /// so the task completes synchronously with true.
        /// </summary>
        async Task<bool> StoreReactionTime(int time)
        {
            string _event = "Total time";
            Dictionary<string, string> properties = new Dictionary<string, string>();
              properties.Add("Time taken", time.ToString());
              Insights.Track(_event, properties);
            return true;
        }
    }
}
