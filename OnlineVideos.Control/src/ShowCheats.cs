/*
 * Lists game cheats on a screen that GameDetails hosts as its cheats tab. OnCreate starts a
 * BackgroundWorker and shows a progress dialog, and Worker_DoWork fills objHelpList from
 * OnlineShow.GetGameCheats. worker_RunWorkerCompleted then shows either a "No data available"
 * message or a list bound to Cheatadapter. Tapping a row stores its name in AppSettings.MovieTitle
 * and, when the application label is "Video Games", opens Cheatdescription with the cheat's title,
 * show id and cheat id. Errors are reported to the analytics agent with the device model.
 */
namespace OnlineVideos.Control
{
    using Android.App;
    using Android.Net;
    using Android.OS;
    using Android.Widget;
    using Android.Content;
    using System;
    using Common.Library;
    using System.ComponentModel;
    using System.Collections.Generic;
    using OnlineVideos.Data;
    using OnlineVideos.Entities;


    [Activity(Label = "ShowCheats")]
    public class ShowCheats : Activity
    {
        flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();
        ListView listView;
        ProgressDialog _progressDialog;
        /// <summary>
        /// Shared by the worker, the adapter and OnListItemClick. The adapter is given this same
        /// list, so a clicked row's position indexes it directly.
        /// </summary>
        List<GameCheats> objHelpList = new List<GameCheats>();

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            try
            {
                this._flurryAgent.setLogEnabled(true);
                this._flurryAgent.setReportLocation(true);
                
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                // The list view itself is built only in worker_RunWorkerCompleted, once DoWork has
                // finished.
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
            catch(System.Exception ex)
            {
                this._flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in ShowDescription activity: Device Name:" + Android.OS.Build.Model);
            }
        }

        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.objHelpList = OnlineShow.GetGameCheats();
                // The dialog is cancelled whether the load succeeds or throws. On failure
                // objHelpList keeps its previous value, which is empty on the first load.
                this._progressDialog.Cancel();
            }
            catch (System.Exception ex)
            {
                this._progressDialog.Cancel();
                this._flurryAgent.onError(ex.Message, ex.StackTrace, "Worker_DoWork method in ShowCast activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                string face = this.GetString(Resource.String.TextFontType);
                string messagecolor = this.GetString(Resource.String.MessageTextColor);
                Android.Graphics.Typeface _face = Android.Graphics.Typeface.CreateFromAsset(Android.App.Application.Context.Assets, face);

                // With no rows, the content is replaced by the TopratedShowLists message layout.
                // Otherwise ShowListView is shown, and its menu ListView gets the adapter and the
                // click handler.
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
                    this.SetContentView(Resource.Layout.ShowListView);

                    this.listView = FindViewById<ListView>(Resource.Id.menu);
                    this.listView.Adapter = new Cheatadapter(this, this.objHelpList);
                    this.listView.ItemClick += OnListItemClick;
                }

                this._progressDialog.Cancel();
            }
            catch (System.Exception ex)
            {
                this._flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in ShowDescription activity: Device Name:" + Android.OS.Build.Model);
            }
        }

        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            string movieTitle = string.Empty;

            try
            {
                GameCheats movie = new GameCheats();

                // e.Position refers to the same list given to Cheatadapter, so index n is the n-th
                // cheat shown.
                movie = this.objHelpList[e.Position];

                movieTitle = movie.CheatName;
                AppSettings.MovieTitle = movieTitle;

                // Navigation happens only when the application label equals "Video Games"; in any
                // other app the click just stores the title.
                if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Video Games")
                {
                    Intent details = new Intent(this, typeof(Cheatdescription));
                    // Cheatdescription uses Title for its header and CheatId for its query. If
                    // CheatName is null, ToString throws, and the catch logs the error without
                    // opening the screen.
                    details.PutExtra("Title", movie.CheatName.ToString());
                    details.PutExtra("ShowId", movie.ShowID.ToString());
                    details.PutExtra("CheatId", movie.CheatID.ToString());

                    this.StartActivity(details);
                }
            }
            catch (System.Exception ex)
            {
                this._flurryAgent.onError(movieTitle, ex.Message, "OnListItemClick in TopratedShows activity :Device Name:" + Android.OS.Build.Model);
            }
        }

        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / this.Resources.DisplayMetrics.Density);
            return dp;
        }

        /// <summary>
        /// Opens the analytics session each time the activity becomes visible; OnStop closes it.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            this._flurryAgent.OnStartActivity(this);
            this._flurryAgent.setLogEnabled(true);
            this._flurryAgent.setReportLocation(true);
        }

        protected override void OnStop()
        {
            base.OnStop();
            this._flurryAgent.OnStopActivity(this);
        }
    }
}
