/*
 * Shows the details of one game control. OnCreate puts the control's name from the "Title" extra
 * into a custom title bar, then starts a BackgroundWorker behind a progress dialog. The worker
 * turns the "ControlId" extra into an integer and reads the matching GameControls rows through the
 * SQLite connection in Constants. When it completes, an empty result shows "No data available";
 * otherwise the rows are listed with ControlAdapter, which shows each description. The rows are
 * kept in objHelpList, which the worker, the loader and the completed handler share.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using OnlineVideos.Entities;
using Android.Net;
using Android.Graphics;
using Android.Content.Res;
using OnlineVideos.Data;
using flurry;
using SQLite;
using OnlineVideos;
using System.Linq.Expressions;
using Android.Util;
using System.Threading.Tasks;
using System.ComponentModel;
using Common.Library;


namespace OnlineVideos.Control
{
    [Activity(Label = "VideocontrolDescription")]
    public class VideocontrolDescription : Activity
    {
        ListView listView;
        /// <summary>
        /// LoadCheatCode adds rows to this list and returns it, so the worker's assignment leaves
        /// the same instance in place.
        /// </summary>
        List<GameControls> objHelpList = new List<GameControls>();
        FlurryAgent _flurryAgent = new FlurryAgent();
        private ProgressDialog _progressDialog;

        protected override void OnCreate(Bundle bundle)
        {
            try
            {

                base.OnCreate(bundle);

                string controlname = Intent.GetStringExtra("Title");
                string showid = Intent.GetStringExtra("ShowId");
                var context = this;
                string headercolor = context.GetString(Resource.String.HeaderTitleFontColor);
                string detailheader = context.GetString(Resource.String.DetailHeaderTitleFont);
                Android.Graphics.Typeface Font = Android.Graphics.Typeface.CreateFromAsset(Application.Context.Assets, detailheader);

                DisplayMetrics metrics = this.Resources.DisplayMetrics;
                float widthDpi = ConvertPixelsToDp(metrics.WidthPixels);
                float heightDpi = ConvertPixelsToDp(metrics.HeightPixels);
                // Android needs the custom title requested before SetContentView and SetFeatureInt
                // called after it, for the Detail_title layout to apply.
                this.RequestWindowFeature(WindowFeatures.CustomTitle);
                SetContentView(Resource.Layout.RecentShowList);
                Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);
                TextView titlemessage = (TextView)FindViewById(Resource.Id.Title);
                // The header text is the control name that DisplayGameControls passed as "Title".
                titlemessage.Text = controlname;
                titlemessage.SetTypeface(Font, Android.Graphics.TypefaceStyle.Normal);
                titlemessage.SetTextColor(Android.Graphics.Color.ParseColor(headercolor));
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(this.Worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
                // The worker starts only after the title is set, so the header is visible while
                // the rows load.
                worker.RunWorkerAsync();

                if (_progressDialog == null)
                {
                    _progressDialog = ProgressDiaLog.createProgressDialog(this);
                    _progressDialog.Show();

                }
                else
                {
                    _progressDialog.Show();
                }
            }
            catch (System.Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in ShowVideo activity: Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// call the service to get the data in background
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string PersonId = Intent.GetStringExtra("ControlId");
                // A control id that is not numeric makes the parse throw; that lands in the catch
                // below and leaves the list as it was.
                objHelpList = LoadCheatCode(PersonId);
                _progressDialog.Cancel();
            }
            catch (System.Exception ex)
            {

                _progressDialog.Cancel();
                _flurryAgent.onError(ex.Message, ex.StackTrace, "Worker_DoWork method in ShowVideo activity: Device Name:" + Android.OS.Build.Model);

            }
        }
        /// <summary>
        /// Runs after Worker_DoWork and replaces the content view based on how many rows were
        /// loaded.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                var context = this;
                string defaultTextFont = context.GetString(Resource.String.TextFontType);
                string MessageTextColor = context.GetString(Resource.String.MessageTextColor);
                Android.Graphics.Typeface Font = Android.Graphics.Typeface.CreateFromAsset(Application.Context.Assets, defaultTextFont);

                // Zero rows, whether none matched or the load failed, switch to the message
                // layout.
                if (objHelpList.Count == 0)
                {
                    SetContentView(Resource.Layout.TopratedShowLists);
                    TextView tv1 = (TextView)FindViewById(Resource.Id.textview);
                    tv1.Text = "No data available";
                    tv1.SetTextColor(Android.Graphics.Color.ParseColor(MessageTextColor));
                    tv1.SetTypeface(Font, Android.Graphics.TypefaceStyle.Normal);
                }
                else
                {

                    // Setting the layout again replaces the content from OnCreate with a fresh
                    // copy, whose ListView is then bound.
                    SetContentView(Resource.Layout.RecentShowList);
                    listView = FindViewById<ListView>(Resource.Id.recent);
                    listView.Adapter = new ControlAdapter(this, objHelpList);
                }
                _progressDialog.Cancel();
            }
            catch (System.Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in PersonDescription activity: Device Name:" + Android.OS.Build.Model);

            }

        }

        /// <summary>
        /// Pixels divided by density, truncated to an int: 720 px at density 2.0 gives 360.
        /// </summary>
        int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }
        protected override void OnRestart()
        {
            base.OnRestart();
            // Running OnCreate again rebuilds the title and reloads the rows on each return to
            // this screen.
            this.OnCreate(null);
        }
        protected override void OnStart()
        {
            base.OnStart();
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            // This timed event is named "ShowVideos activity", and OnStopActivity in OnStop ends
            // the session.
            _flurryAgent.LogTimedEvent("ShowVideos activity", true);
        }
        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }
        /// <summary>
        /// Convert.ToInt32 turns a null id into 0 and throws FormatException for text that is not
        /// numeric. The async SQLite query is blocked on with Result, and this method is only
        /// called from the worker thread. The query keeps only rows whose ControlId equals the
        /// parsed id.
        /// </summary>
        private List<GameControls> LoadCheatCode(string pid)
        {
            int _pid = Convert.ToInt32(pid);
            var data = Task.Run(async () =>
            {
                return await Constants.connection.Table<GameControls>().Where(k => k.ControlId == _pid).ToListAsync();
            }).Result;

            foreach (var item in data)
            {
                // Each row is copied with only its name, id and description; other fields, such as
                // ShowID, keep their defaults.
                GameControls objshow = new GameControls();
                objshow.ControlName = item.ControlName;
                objshow.ControlId= item.ControlId;
                objshow.Controldescription = item.Controldescription;
                objHelpList.Add(objshow);
            }

            // Returns the field itself, with the new rows added after whatever it already held.
            return objHelpList;
        }
    }

}
