/*
 * Shows the cheats stored under one cheat id. OnCreate sets a custom title from the Title extra,
 * starts a BackgroundWorker and shows a progress dialog. Worker_DoWork reads the CheatId extra and
 * fills objHelpList through LoadCheatCode, which queries the local GameCheats table.
 * worker_RunWorkerCompleted then swaps in either a "No data available" message or a list bound to
 * ShowCheatAdapter. Errors in each stage are reported to the analytics agent with the device
 * model, and OnRestart runs OnCreate again, so returning to the screen reloads the data.
 */
using System;
using Android.App;
using Android.Net;
using Android.Webkit;
using System.ComponentModel;
using OnlineVideos.Entities;
using OnlineVideos.Data;
using Common.Library;
using System.Collections.Generic;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using System.Threading.Tasks;

namespace OnlineVideos.Control
{
    [Activity(Label = "Cheatdescription", Theme = "@style/TitleTheme")]
    public class Cheatdescription : Activity
    {
        /// <summary>
        /// Analytics agent used for session start and stop in OnStart and OnStop, and for error
        /// reports from the catch blocks.
        /// </summary>
        flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();
        ListView listView;
        ProgressDialog _progressDialog;
        GameCheats objPersonDetail = new GameCheats();
        /// <summary>
        /// Written by the worker and read by the completion handler. It starts empty, so a first
        /// load that fails before assignment shows the no-data message.
        /// </summary>
        List<GameCheats> objHelpList = new List<GameCheats>();
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);

                // The Title extra becomes the header text; ShowCheats sends the cheat name here.
                string Titleid = this.Intent.GetStringExtra("Title");
                string Showid = this.Intent.GetStringExtra("ShowId");

                string fontcolor = this.GetString(Resource.String.HeaderTitleFontColor);
                string fontname = this.GetString(Resource.String.DetailHeaderTitleFont);
                Android.Graphics.Typeface face = Android.Graphics.Typeface.CreateFromAsset(Android.App.Application.Context.Assets, fontname);

                DisplayMetrics metrics = this.Resources.DisplayMetrics;
                int width = this.ConvertPixelsToDp(metrics.WidthPixels);
                int height = this.ConvertPixelsToDp(metrics.HeightPixels);

                RequestWindowFeature(WindowFeatures.CustomTitle);

                SetContentView(Resource.Layout.RecentShowList);

                Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);

                TextView titlebar = (TextView)FindViewById(Resource.Id.Title);
                titlebar.Text = Titleid;
                titlebar.SetTypeface(face, Android.Graphics.TypefaceStyle.Normal);
                titlebar.SetTextColor(Android.Graphics.Color.ParseColor(fontcolor));

                // The worker does the database read in DoWork, and the list is built in
                // RunWorkerCompleted only after DoWork has set objHelpList.
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                worker.RunWorkerAsync();

                if (this._progressDialog == null)
                {
                    this._progressDialog = ProgressDiaLog.createProgressDialog(this);
                    this._progressDialog.Show();
                }
                else
                {
                    this._progressDialog.Show();
                }
            }
            catch (System.Exception ex)
            {
                this._flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in ShowVideo activity: Device Name:" + Android.OS.Build.Model);
            }
        }

        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string personid = this.Intent.GetStringExtra("CheatId");
                // A missing CheatId converts to 0, and a non-numeric one throws. In that case the
                // catch cancels the dialog and logs the error, leaving objHelpList as it was.
                this.objHelpList = this.LoadCheatCode(personid);
                this._progressDialog.Cancel();
            }
            catch (System.Exception ex)
            {
                this._progressDialog.Cancel();
                this._flurryAgent.onError(ex.Message, ex.StackTrace, "Worker_DoWork method in ShowVideo activity: Device Name:" + Android.OS.Build.Model);
            }
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                string face = this.GetString(Resource.String.TextFontType);
                string messagecolor = this.GetString(Resource.String.MessageTextColor);
                Android.Graphics.Typeface _face = Android.Graphics.Typeface.CreateFromAsset(Android.App.Application.Context.Assets, face);

                // An empty result replaces the whole content with the TopratedShowLists layout and
                // a fixed message. Otherwise RecentShowList is set again, so the ListView found
                // below belongs to the fresh layout.
                if (this.objHelpList.Count == 0)
                {
                    this.SetContentView(Resource.Layout.TopratedShowLists);
                    TextView tv = (TextView)this.FindViewById(Resource.Id.textview);
                    tv.Text = "No data available";
                    tv.SetTextColor(Android.Graphics.Color.ParseColor(messagecolor));
                    tv.SetTypeface(_face, Android.Graphics.TypefaceStyle.Normal);
                }
                else
                {
                    this.SetContentView(Resource.Layout.RecentShowList);
                    this.listView = FindViewById<ListView>(Resource.Id.recent);
                    this.listView.Adapter = new ShowCheatAdapter(this, this.objHelpList);
                }

                // Cancelled here as well as in Worker_DoWork, so the dialog also closes when the
                // worker's own call did not run.
                this._progressDialog.Cancel();
            }
            catch (System.Exception ex)
            {
                this._flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in PersonDescription activity: Device Name:" + Android.OS.Build.Model);
            }
        }

        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / this.Resources.DisplayMetrics.Density);
            return dp;
        }

        /// <summary>
        /// Calls OnCreate with no bundle after the base restart. Coming back from a stopped state
        /// therefore redoes the title, starts a new worker, shows the dialog and loads the cheat
        /// list again.
        /// </summary>
        protected override void OnRestart()
        {
            base.OnRestart();
            this.OnCreate(null);
        }

        /// <summary>
        /// Opens the analytics session and a timed event each time the activity becomes visible;
        /// OnStop ends the session.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            this._flurryAgent.OnStartActivity(this);
            this._flurryAgent.setLogEnabled(true);
            this._flurryAgent.setReportLocation(true);
            this._flurryAgent.OnPageView();
            this._flurryAgent.setLogEvents(true);
            this._flurryAgent.LogTimedEvent("ShowVideos activity", true);
        }

        protected override void OnStop()
        {
            base.OnStop();
            this._flurryAgent.OnStopActivity(this);
        }

        private List<GameCheats> LoadCheatCode(string pid)
        {
            // Convert.ToInt32 returns 0 for a null string and throws FormatException for text that
            // is not a number.
            int cheatid = Convert.ToInt32(pid);
            // Task.Run(...).Result blocks the worker thread until the query finishes. A failed
            // query surfaces as an AggregateException, which Worker_DoWork catches.
            var values = Task.Run(async () => await Constants.connection.Table<GameCheats>().Where(k => k.CheatID == cheatid).ToListAsync()).Result;

            List<GameCheats> cheats = new List<GameCheats>();

            // Only rows whose CheatData is null are kept, each copied into a new object holding
            // just the name and description. For example, two rows under id 7, one of them with
            // CheatData set, yield a one-item list.
            foreach (GameCheats p in values)
            {
                GameCheats e = new GameCheats();

                e.CheatName = p.CheatName;

                if (p.CheatData == null)
                {
                    e.CheatDescription = p.CheatDescription;

                    cheats.Add(e);
                }
            }

            return cheats;
        }
    }
}
