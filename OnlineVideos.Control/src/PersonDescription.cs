/*
 * Shows one person's biography. OnCreate starts a BackgroundWorker that fetches the profile for
 * the PersonId extra through ShowCastManager.GetPersonDetail, with a progress dialog on screen
 * meanwhile. The completion handler then picks the layout: a "No Biography available" message, or
 * a one-row list built by ShowPersonDescriptionAdapter. The profile passes from the worker to the
 * completion handler through the objPersonDetail field. Analytics sessions open in OnStart and
 * close in OnStop, and caught exceptions are reported with the device model.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using Android.Content;
using OnlineVideos.Entities;
using OnlineVideos.Data;
using flurry;
using OnlineVideos.Library;
using System.ComponentModel;

namespace OnlineVideos.Control
{
    [Activity(Label = "Person Description")]
    public class PersonDescription : Activity
    {
        ListView listView;
        GridView gridview;
        /// <summary>
        /// Filled by Worker_DoWork and read by the completion handler, which adds it as the only
        /// item of objPersonList for that load.
        /// </summary>
        CastProfile objPersonDetail = new CastProfile();
        List<CastProfile> objPersonList = new List<CastProfile>();
        ProgressDialog _progressDialog;
        FlurryAgent _flurryAgent = new FlurryAgent();
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            try
            {
                // FLURRY ANALYTIC

                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
                // End

                BackgroundWorker mBackgroundWorker = new BackgroundWorker();
                mBackgroundWorker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                mBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                // The worker runs GetPersonDetail off the UI thread. RunWorkerCompleted is raised
                // through the synchronization context captured here on the UI thread, which is why
                // all view work waits for the completion handler.
                mBackgroundWorker.RunWorkerAsync();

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
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "PersonDescription activity: Device Name:" + Android.OS.Build.Model);
            }
        }

        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Get person id.
                string PersonID = Intent.GetStringExtra("PersonId");

                // Only data is fetched here, and views are set up in the completion handler. If
                // this call throws, the failure is logged and objPersonDetail stays the instance
                // created with the field.
                objPersonDetail = ShowCastManager.GetPersonDetail(PersonID);
                _progressDialog.Cancel();
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "Worker_DoWork method in PersonDescription activity: Device Name:" + Android.OS.Build.Model);
            }
        }
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                PersonDescription active = this;
                string TextFontType = active.GetString(Resource.String.TextFontType);
                string TextColor = active.GetString(Resource.String.MessageTextColor);

                Typeface Typface = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, TextFontType);
                string TitleFont = active.GetString(Resource.String.TitleFont);



                // Only an exactly empty Description selects the message layout, and a null
                // Description falls to the list branch. If objPersonDetail itself is null, the
                // exception is logged, no content view is set and the dialog stays up, because the
                // Cancel below is skipped.
                if (objPersonDetail.Description == string.Empty)
                {
                    SetContentView(Resource.Layout.TopratedShowLists);

                    TextView txt_message = (TextView)this.FindViewById(Resource.Id.textview);
                    txt_message.Text = "No Biography available";
                    txt_message.SetTextColor(Color.ParseColor((string)TextColor));
                    txt_message.SetTypeface(Typface, TypefaceStyle.Normal);
                }
                else
                {
                    SetContentView(Resource.Layout.RecentShowList);
                    // Set Layout & binding variables.
                    listView = FindViewById<ListView>(Resource.Id.recent);
                    objPersonList.Add(objPersonDetail);
                    // The adapter gets a list holding this single profile, so the list view shows
                    // one row.
                    listView.Adapter = new ShowPersonDescriptionAdapter(this, objPersonList);
                }
                _progressDialog.Cancel();

            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in PersonDescription activity: Device Name:" + Android.OS.Build.Model);
            }
        }


        #region Convert Pixel To Dp
        private int ConvertPixelsToDp(float pixelValue)
        {
            return (int)((pixelValue) / this.Resources.DisplayMetrics.Density);
        }
        #endregion
        /// <summary>
        /// Starts this activity's analytics session, logs a page view and opens a timed event named
        /// after the activity. OnStop ends the session.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            // FLURRY ANALYTIC

            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("PersonDescription activity", true);
            //  End



        }
        protected override void OnStop()
        {
            base.OnStop();
            // FLURRY ANALYTIC

            _flurryAgent.OnStopActivity(this);
            //  End
        }
    }
}
