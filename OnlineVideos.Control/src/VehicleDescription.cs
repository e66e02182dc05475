/*
 * Shows the details of one vehicle: a custom title bar shows the "Title" extra, and a background
 * worker reads GameVehicles rows matching the "VehicleID" extra from the SQLite connection. While
 * the query runs a progress dialog is shown. When the worker completes, the activity shows either
 * a "No data available" message or a list built with VehicleAdapter. LoadCheatCode keeps only rows
 * with no Descriptiontitle and copies their name and description into objHelpList, the list shared
 * by the worker and the completion handler. Flurry records the activity's start, stop and errors,
 * and OnRestart reruns OnCreate to reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using OnlineVideos.Entities;
using System.ComponentModel;
using System.Threading.Tasks;
using SQLite;
using flurry;
using OnlineVideos.Control;
using Common.Library;

namespace OnlineVideos.Control
{
    [Activity(Label = "VehicleDescription", Theme = "@style/TitleTheme")]
    public class VehicleDescription : Activity
    {
        ListView listView;
        /// <summary>
        /// LoadCheatCode adds to this same list and returns it, and the list is never cleared, so
        /// entries from an earlier load stay in it when the data is loaded again.
        /// </summary>
        List<GameVehicles> objHelpList = new List<GameVehicles>();
        private FlurryAgent _flurryAgent = new FlurryAgent();
        private ProgressDialog _progressDialog = null;
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                string title = this.Intent.GetStringExtra("Title");
                string pid = Intent.GetStringExtra("ShowId");
                String fontColor_XML = this.GetString(Resource.String.HeaderTitleFontColor);
                String fontName_XML = this.GetString(Resource.String.DetailHeaderTitleFont);
                Typeface tf = Typeface.CreateFromAsset(global::Android.App.Application.Context.Assets, fontName_XML);
                DisplayMetrics metrics = this.Resources.DisplayMetrics;
                int dpWidth = ConvertPixelsToDp(metrics.WidthPixels);
                int dpHeight = ConvertPixelsToDp(metrics.HeightPixels);
                // Android requires RequestWindowFeature before SetContentView, and SetFeatureInt
                // after it, so that Detail_title becomes the title bar holding the Title view
                // found next.
                RequestWindowFeature(WindowFeatures.CustomTitle);
                SetContentView(Resource.Layout.RecentShowList);
                Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);
                TextView t1 = (TextView)FindViewById(Resource.Id.Title);
                t1.Text = title;
                t1.SetTypeface(tf, TypefaceStyle.Normal);
                t1.SetTextColor(Android.Graphics.Color.ParseColor(fontColor_XML));
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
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
            catch (Exception exe)
            {
                // Errors are only logged, so a failure at any step here leaves the screen as far
                // as it got.
                _flurryAgent.onError(exe.Message, exe.StackTrace, "OnCreate method in ShowVideo activity: Device Name:" + global::Android.OS.Build.Model);
            }
        }
        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The vehicle is picked by the "VehicleID" extra, not by the "ShowId" extra read
                // in OnCreate.
                string pid = Intent.GetStringExtra("VehicleID");
                // Because LoadCheatCode returns objHelpList itself, this assignment keeps the same
                // list instance.
                objHelpList = LoadCheatCode(pid);
                _progressDialog.Cancel();
            }
            catch (Exception ex)
            {
                _progressDialog.Cancel();
                _flurryAgent.onError(ex.Message, ex.StackTrace, "Worker_DoWork method in ShowVideo activity: Device Name:" + global::Android.OS.Build.Model);
            }
        }
        /// <summary>
        /// Raised after Worker_DoWork returns; an empty list, including one left empty by a failed
        /// query, selects the message layout.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                String fontName_XML = this.GetString(Resource.String.TextFontType);
                String messagecolor_xml = this.GetString(Resource.String.MessageTextColor);
                Typeface tf = Typeface.CreateFromAsset(global::Android.App.Application.Context.Assets, fontName_XML);
                if (objHelpList.Count == 0)
                {
                    this.SetContentView(Resource.Layout.TopratedShowLists);
                    TextView nodata = (TextView)FindViewById(Resource.Id.textview);
                    nodata.Text = "No data available";
                    nodata.SetTextColor(Android.Graphics.Color.ParseColor(messagecolor_xml));
                    nodata.SetTypeface(tf, TypefaceStyle.Normal);
                }
                else
                {
                    // RecentShowList is set again and the "recent" ListView is looked up on it; no
                    // item click handler is attached, so the rows are display-only.
                    this.SetContentView(Resource.Layout.RecentShowList);
                    listView = FindViewById<ListView>(Resource.Id.recent);
                    listView.Adapter = new VehicleAdapter(this, objHelpList);
                }
                _progressDialog.Cancel();
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in PersonDescription activity: Device Name:" + global::Android.OS.Build.Model);
            }
        }
        int ConvertPixelsToDp(float pixelValue)
        {
            // Pixels are divided by the density and truncated, for example 720 px at density 2.0
            // gives 360 dp.
            int dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }
        protected override void OnRestart()
        {
            base.OnRestart();
            // Rerunning OnCreate rebuilds the title bar and starts a new worker, which appends to
            // objHelpList again.
            OnCreate(null);
        }
        protected override void OnStart()
        {
            base.OnStart();
            // Opens the Flurry session and a timed event; OnStop closes the session.
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            // start timed tracking
            _flurryAgent.LogTimedEvent("ShowVideos activity", true);
        }
        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }

        /// <summary>
        /// Convert.ToInt32 returns 0 for a null id and throws on non-numeric text, and
        /// Worker_DoWork catches that exception.
        /// </summary>
        private List<GameVehicles> LoadCheatCode(string pid)
        {
            int vehicleId = Convert.ToInt32(pid);
            // The async SQLite query is wrapped in Task.Run and blocked on with Result, so the
            // worker thread waits for it; a query failure comes out as an AggregateException.
            var list = Task.Run(async () => await (from k in Constants.connection.Table<GameVehicles>()
                                                   where k.VehicleID == vehicleId
                                                   select k).ToListAsync()).Result;
            foreach (var item in list)
            {
                GameVehicles vehicleitem = new GameVehicles();
                vehicleitem.Name = item.Name;
                // Only rows with a null Descriptiontitle are kept; for example, of three matching
                // rows where one has a Descriptiontitle, two are added. Only Name and Description
                // are copied.
                if (item.Descriptiontitle == null)
                {
                    vehicleitem.Description = item.Description;
                    objHelpList.Add(vehicleitem);
                }
            }
            // Returns the field itself, so the caller and the activity share one list.
            return objHelpList;
        }
    }
}
