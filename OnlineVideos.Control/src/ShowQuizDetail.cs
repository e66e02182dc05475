/*
 * Shows a quiz's introduction screen. OnCreate sets the custom title from
 * AppSettings.ShowLinkTitle, loads an ad, and starts a BackgroundWorker while a progress dialog
 * covers the screen. Worker_DoWork runs the QuizManager loading calls off the UI thread.
 * worker_RunWorkerCompleted then fills in the instructions, question count and time limit from
 * AppSettings, picks the text colour, and wires the Start and Cancel buttons before closing the
 * dialog. Start opens ShowQuizQuestionList, and Cancel returns to SubjectQuizListDetails with the
 * Title and ShowId extras that activity reads. Failures are reported through GAService and
 * rethrown as HockeyAppSampleException, and FlurryAgent calls follow OnStart and OnStop.
 */
using System;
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
using Android.Gms.Analytics;
using Android.Util;
using flurry;

using Xamarin;
using Android.Gms.Common.Apis;
using Android.Gms;
using Common.Library;
namespace OnlineVideos.Control
{
    /// <summary>
    /// Show Quiz Detail.
    /// </summary>
    [Activity(Label = "ShowQuizDetail", Theme = "@style/TitleTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    internal class ShowQuizDetail : Activity
    {
        // Initialize the flurryAgent
        FlurryAgent _flurryAgent = new FlurryAgent();
        /// <summary>
        /// Handling HockeyAppSampleException
        /// </summary>
        /// 
        public class HockeyAppSampleException : Exception
        {
            /// <summary>
            /// Carries only the caught exception's message; the handlers in this class pass the
            /// original stack trace to GAService before throwing this.
            /// </summary>
            public HockeyAppSampleException(string msg)
                : base(msg)
            {

            }

        }
        /// <summary>
        /// Assigned in worker_RunWorkerCompleted together with its click handler, not in OnCreate.
        /// </summary>
        private ImageView startButton;

        private ImageView cancelButton;
        /// <summary>
        /// Shown in OnCreate and cancelled in worker_RunWorkerCompleted; this field is how the two
        /// steps share the dialog.
        /// </summary>
        private ProgressDialog _progressDialog;

        protected override void OnCreate(Bundle bundle)
        {
            
            try
            {
                base.OnCreate(bundle);
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
               
                var activity = this;

                string ShowID = AppSettings.ShowID;
                string ShowQuizId = AppSettings.ShowQuizId;
                string movietitle = AppSettings.ShowLinkTitle;
                // Both font strings are asset paths handed to Typeface.CreateFromAsset, and the
                // colour string must be a form Color.ParseColor accepts, such as "#ffffff", or it
                // throws.
                string headerTitleFont = activity.GetString(Resource.String.HeaderTitleFont);
                string textFontType = activity.GetString(Resource.String.TextFont);
                // this statement is not using at anywhere in the Activity
                var textfont = Android.Graphics.Typeface.CreateFromAsset(Android.App.Application.Context.Assets, textFontType);
                var mResource1 = Android.Graphics.Typeface.CreateFromAsset(Android.App.Application.Context.Assets, headerTitleFont);
                string headerTitleFontColor = activity.GetString(Resource.String.HeaderTitleFontColor);

                // The window feature must be requested before SetContentView and the custom title
                // layout set after it; the Title view found below lives in that Detail_title
                // layout.
                RequestWindowFeature(WindowFeatures.CustomTitle);
                SetContentView(Resource.Layout.ShowQuizDetail);
                Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);
                AdView mAdView = FindViewById<AdView>(Resource.Id.adView);
                
                Android.Gms.Ads.AdRequest adRequest = new Android.Gms.Ads.AdRequest.Builder().Build();
                mAdView.LoadAd(adRequest);
                TextView mTitle = (TextView)FindViewById(Resource.Id.Title);
                mTitle.Text = movietitle;
                mTitle.SetTypeface(mResource1, TypefaceStyle.Normal);
                mTitle.SetTextColor(Color.ParseColor(headerTitleFontColor));
                // Both handlers are attached before RunWorkerAsync, so the completion event cannot
                // fire before it has a subscriber.
                var worker = new System.ComponentModel.BackgroundWorker();
                worker.DoWork += new System.ComponentModel.DoWorkEventHandler(Worker_DoWork);
                worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                worker.RunWorkerAsync();
                // Showing the dialog after starting the worker still works, because the completion
                // handler is posted back to this UI thread and cannot run before OnCreate returns,
                // so _progressDialog is already set when it calls Cancel.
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

            catch (Exception exc)
            {
                // The stack trace goes to GAService; only the message survives in the rethrown
                // exception.
                GAService.GetGASInstance().Track_App_Exception(exc.StackTrace, false);
                throw new HockeyAppSampleException(exc.Message);

            }
        }



        void Worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // Runs on a worker thread, so no views are touched here; both calls finish before
                // the completion handler reads AppSettings.ShowMaxQuestionId and
                // AppSettings.QuizTime.
                QuizManager.LoadMaxQuestionid();
                QuizManager.GetTimerForTest();
            }
            catch (Exception exc)
            {
                // An exception rethrown here is caught by BackgroundWorker and stored in the
                // completion event's Error property instead of propagating on this thread.
                GAService.GetGASInstance().Track_App_Exception(exc.StackTrace, false);
                throw new HockeyAppSampleException(exc.Message);
            }
        }

        /// <summary>
        /// Runs on the UI thread after Worker_DoWork returns, which is why all of the view setup
        /// happens here rather than in the worker.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                var activity = this;
                string headerTitleFont = activity.GetString(Resource.String.HeaderTitleFont);
                string textFontType = activity.GetString(Resource.String.TextFont);
                var textfont = Android.Graphics.Typeface.CreateFromAsset(Android.App.Application.Context.Assets, textFontType);
                var mResource1 = Android.Graphics.Typeface.CreateFromAsset(Android.App.Application.Context.Assets, headerTitleFont);
                string headerTitleFontColor = activity.GetString(Resource.String.HeaderTitleFontColor);

                TextView mAppgetails = (TextView)FindViewById(Resource.Id.textview);
                mAppgetails.Text = "You are about to take the quiz test.The quiz test contain multiple choice Style questions.Complete each question using by radio buttons or check boxes then select Next button for Next question. When you are ready to begin,select the Start button below";
                mAppgetails.SetTypeface(textfont, TypefaceStyle.Normal);
                TextView lblNoOfQuestins = (TextView)FindViewById(Resource.Id.NoofQuestions);
                // The question count and the time limit are shown exactly as the strings stored in
                // AppSettings.
                lblNoOfQuestins.Text = AppSettings.ShowMaxQuestionId;
                lblNoOfQuestins.SetTypeface(textfont, TypefaceStyle.Normal);
                TextView lblquiztime = (TextView)FindViewById(Resource.Id.timelimit);
                lblquiztime.Text = AppSettings.QuizTime;
                lblquiztime.SetTypeface(textfont, TypefaceStyle.Normal);
                TextView lblquestion = (TextView)FindViewById(Resource.Id.Questions);
                TextView lbltime = (TextView)FindViewById(Resource.Id.Time);



                // The app name decides the colour of all five labels: "Online Courses" gets black
                // text, any other name gets white.
                if (AppSettings.AppName == "Online Courses")
                {

                    mAppgetails.SetTextColor(Color.ParseColor("#000000"));
                    lblNoOfQuestins.SetTextColor(Color.ParseColor("#000000"));
                    lblquiztime.SetTextColor(Color.ParseColor("#000000"));
                    lblquestion.SetTextColor(Color.ParseColor("#000000"));
                    lbltime.SetTextColor(Color.ParseColor("#000000"));
                }
                else
                {
                    mAppgetails.SetTextColor(Color.ParseColor("#ffffff"));
                    lblNoOfQuestins.SetTextColor(Color.ParseColor("#ffffff"));
                    lblquiztime.SetTextColor(Color.ParseColor("#ffffff"));
                    lblquestion.SetTextColor(Color.ParseColor("#ffffff"));
                    lbltime.SetTextColor(Color.ParseColor("#ffffff"));
                }

                // The Start and Cancel handlers are attached only here, after loading, so tapping
                // either button earlier does nothing.
                startButton = (ImageView)FindViewById(Resource.Id.startButton);
                startButton.Click += new System.EventHandler(startButtonClicked);
                cancelButton = (ImageView)FindViewById(Resource.Id.cancelButton);
                cancelButton.Click += new System.EventHandler(cancelButtonClicked);
                // The dialog is closed last, so the screen stays covered until every label and
                // button is ready; if a step above throws, control jumps to the catch before this
                // line.
                _progressDialog.Cancel();
            }
            catch (Exception exc)
            {
                GAService.GetGASInstance().Track_App_Exception(exc.StackTrace, false);
                throw new HockeyAppSampleException(exc.Message);

            }
        }
        private int ConvertPixelsToDp(float pixelValue)
        {
            // Divides physical pixels by the screen density and truncates: 1080 px at density 3.0
            // gives 360 dp, and 1000 px at density 3.0 gives 333.
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }
        /// <summary>
        /// Button clicking event to start quiz questions activity
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="eventArgs">EventArgs</param>
        void startButtonClicked(object sender, EventArgs eventArgs)
        {
            // Track the user activity
            GAService.GetGASInstance().Track_App_Event(GAEventCategory.Category7, AppSettings.MovieTitle + " show Quiz started");

            // deletes the user answers ih history maintained
            QuizManager.DeleteAllUserAnswers();

            //  switching the intent to START quiz questions activity
            Intent home = new Intent(this, typeof(ShowQuizQuestionList));
            // With ClearTop, if ShowQuizQuestionList is already in this task, the activities above
            // it are closed instead of another copy being stacked on top.
            home.SetFlags(ActivityFlags.ClearTop);
            StartActivity(home);
        }

        /// <summary>
        /// Cancel button clicking event to activity
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="eventArgs">EventArgs</param>
        void cancelButtonClicked(object sender, EventArgs eventArgs)
        {
            // switching the intent to cancel the quiz process
            Intent home = new Intent(this, typeof(SubjectQuizListDetails));
            // The same ClearTop rule applies to SubjectQuizListDetails, so going back here unwinds
            // the quiz screens above an existing instance.
            home.SetFlags(ActivityFlags.ClearTop);
            // SubjectQuizListDetails.OnCreate reads these two extras: Title for its header and
            // ShowId for its tab intents.
            home.PutExtra("Title", AppSettings.Title);
            home.PutExtra("ShowId", AppSettings.ShowID);
            StartActivity(home);
        }

        /// <summary>
        /// OnStart
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            // OnStartActivity here is paired with OnStopActivity in OnStop, each called after the
            // base lifecycle method.
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("ShowQuizDetail activity", true);
        }

        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }
    }
}
