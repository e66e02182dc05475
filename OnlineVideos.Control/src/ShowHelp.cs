/*
 * Shows help entries for a topic whose ID arrives in the "Id" intent extra. OnCreate sets the
 * custom title from OnlineShow.GetHelpItemTitle, starts a BackgroundWorker that loads the entries
 * with OnlineShow.GetHelpItem, and shows a progress dialog. The worker's completed handler binds
 * the entries to the menu list through HelpAdapter and dismisses the dialog. Each stage logs a
 * Flurry event when it succeeds, and a Flurry error with the device model when it throws.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Util;
using OnlineVideos.Entities;
using OnlineVideos.Data;
using System.IO;
using System.Text;
using Common.Library;
using Android.Text;
using Android.Graphics.Drawables;
using Java.Util.Zip;
using Path = System.IO.Path;
using System.ComponentModel;
using Android.Telephony;
using Android.Animation;
using OnlineVideos.UI;
using Java.Net;
using System.Net.Http;
using flurry;
using System.Diagnostics;
using Android.Views.Animations;
using Android.Preferences;
using Android.Content.Res;

namespace OnlineVideos.Control
{
    [Activity(Label = "ShowHelp", Theme = "@style/TitleTheme")]
    public class ShowHelp : Android.App.Activity
    {
        /// <summary>
        /// Starts as an empty list and is replaced by the worker's result. If the worker throws,
        /// the completed handler binds the empty list.
        /// </summary>
        private List<HelpItem> objHelpList = new List<HelpItem>();

        private ListView listView;
        /// <summary>
        /// The topic ID read from the intent in OnCreate and used to fetch the title.
        /// </summary>
        string Id;

        private FlurryAgent _flurryAgent = new FlurryAgent();
        private ProgressDialog _progressDialog;
        protected override void OnCreate(Bundle bundle)
        {
            try {
                base.OnCreate(bundle);
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
                DisplayMetrics metrics = Resources.DisplayMetrics;
                int width = ConvertPixelsToDp(metrics.WidthPixels);
                int height = ConvertPixelsToDp(metrics.HeightPixels);
                Id = Intent.GetStringExtra("Id");

                var context = this;
                var titleFont = context.GetString(Resource.String.HeaderTitleFont);
                var FreeShowTitle = context.GetString(Resource.String.TitleFont);
                var textColor = context.GetString(Resource.String.MessageTextColor);
                var textColorHeader = context.GetString(Resource.String.HeaderTitleFontColor);
                Typeface font = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, titleFont);


                // The custom title has to be requested before SetContentView and filled by
                // SetFeatureInt after it. Detail_title provides the Title view used next.
                RequestWindowFeature(WindowFeatures.CustomTitle);
                SetContentView(Resource.Layout.ShowListView);
                Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);

                TextView Title = (TextView)FindViewById(Resource.Id.Title);
                Title.Text = OnlineShow.GetHelpItemTitle(Id);
                Title.SetTypeface(font, TypefaceStyle.Normal);
                Title.SetTextColor(Color.ParseColor(textColorHeader));

                // The worker is started before the dialog exists. The completed handler cancels
                // _progressDialog, so the dialog must be assigned by the time that handler runs.
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                worker.RunWorkerAsync();

                if(_progressDialog == null)
                {
                    _progressDialog = ProgressDiaLog.createProgressDialog(this);
                    _progressDialog.Show();
                }
                else
                {
                    _progressDialog.Show();
                }

                _flurryAgent.LogEvent("OnCreate method completed in ShowHelp activity");
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in ShowHelp activity: Device Name:" + Build.Model);
            }
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try {
                // Reads the "Id" extra again instead of using the Id field. Both come from the
                // same extra, so the help items match the title.
                string FeatureShowDesc = Intent.GetStringExtra("Id");
                objHelpList = OnlineShow.GetHelpItem(FeatureShowDesc);
                _flurryAgent.LogEvent("Worker_DoWork method completed in ShowHelp activity");
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "Worker_DoWork method in ShowHelp activity: Device Name:" + Build.Model);
            }

        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try {
                // The menu list view comes from the ShowListView layout set in OnCreate. It gets
                // 10 px of top padding so the first row sits below the title.
                listView = FindViewById<ListView>(Resource.Id.menu);
                listView.Adapter = new HelpAdapter(this, objHelpList);
                listView.SetPadding(0, 10, 0, 0);
                // The dialog is cancelled only after the adapter is attached, so the list is
                // populated when the dialog disappears.
                _progressDialog.Cancel();
                _flurryAgent.LogEvent("worker_RunWorkerCompleted method completed in ShowHelp activity");
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in ShowHelp activity: Device Name:" + Build.Model);
            }
            

        }

        int ConvertPixelsToDp(float pixelValue)
        {
            // Converts pixels to dp by dividing by the display density and truncating, for example
            // 720 px at density 2.0 gives 360 dp.
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Opens the Flurry session when the activity becomes visible; OnStop closes it again.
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
