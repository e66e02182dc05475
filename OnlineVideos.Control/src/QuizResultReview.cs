/*
 * Shows a review of a finished quiz, one page of questions at a time with the user's answers
 * marked, and lets the user step back and forward through it. A background worker sets
 * AppSettings.ShowQuestionId to "1" and loads the first review data; the completion handler sets
 * the layout again, binds the list, loads an ad and wires the previous and next buttons. The
 * buttons change AppSettings.ShowQuestionId and reload the list from QuizManager, so that shared
 * settings value carries the position between clicks. Going past the maximum question id opens
 * ShowQuizResult, and the back key asks before returning to SubjectDetail. Most handlers rethrow
 * any failure as the nested exception type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Gms.Ads;
using Android.Graphics;
using Android.Net;
using Android.Net.Wifi;
using Android.OS;
using Android.Preferences;
using Android.Provider;
using Android.Runtime;
using Android.Telephony;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Common;
using Common.Library;
using flurry;
using OnlineVideos.Data;
using OnlineVideos.Entities;
using OnlineVideos.Library;
using OnlineVideos.UI;
using Environment = System.Environment;
using Object = Java.Lang.Object;
using String = System.String;
using System.Net.Mime;

namespace OnlineVideos.Control
{
    [Activity(Label = "QuizResultReview", Theme = "@style/TitleTheme")]
    public class QuizResultReview : Android.App.Activity
    {
        /// <summary>
        /// Each list is replaced whole on every reload; objQuizresultList is bound first, the other
        /// two by the next and previous buttons.
        /// </summary>
        List<OnlineVideos.Entities.QuizQuestions> objNextQuesList = new List<OnlineVideos.Entities.QuizQuestions>();
        List<OnlineVideos.Entities.QuizQuestions> objPreviousQuesList = new List<OnlineVideos.Entities.QuizQuestions>();
        List<OnlineVideos.Entities.QuizQuestions> objQuizresultList = new List<OnlineVideos.Entities.QuizQuestions>();
        private ImageView previousButton;
        ImageView nextButton;
        ImageButton finishButton;
        ImageButton _exitButton;
        ListView listView;
        private FlurryAgent _flurryAgent = new FlurryAgent();
        ProgressDialog _progressDialog;
        #region Exceptional Handling & Logging Events

        /// <summary>
        /// Nested exception type carrying only a message; most handlers in this activity wrap their
        /// failures in it.
        /// </summary>
        public class HockeyAppSampleException : System.Exception
        {
            public HockeyAppSampleException(string msg)
                : base(msg)
            {
            }
        }

        #endregion
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);

                var instance = this;
                var id = AppSettings.ShowID;
                var quizid = AppSettings.ShowQuizId;
                // The title shown in the custom header comes from AppSettings.ShowLinkTitle.
                var linktitle = AppSettings.ShowLinkTitle;

                string content = this.GetString(Resource.String.TextFont);
                Typeface typeface = Typeface.CreateFromAsset(Application.Context.Assets, content);

                var text2 = instance.GetString(Resource.String.HeaderTitleFontColor);

                // Screen width is converted to dp to decide on locking the orientation.
                DisplayMetrics display = this.Resources.DisplayMetrics;
                int width = ConvertPixelsToDp(display.WidthPixels);
                int height = ConvertPixelsToDp(display.HeightPixels);
                // Below 600 dp the screen is locked to portrait: 1080 px at density 3.0 gives 360
                // dp and locks it, while 1600 px at density 2.0 gives 800 dp and leaves it free.
                if (width < 600)
                {
                    this.RequestedOrientation = ScreenOrientation.Portrait;
                }
                // The custom title must be requested before SetContentView and set with
                // SetFeatureInt after it.
                this.RequestWindowFeature(WindowFeatures.CustomTitle);
                SetContentView(Resource.Layout.QuizNextQuestionlist);

                this.Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);

                TextView textView1 = (TextView)this.FindViewById(Resource.Id.Title);
                textView1.Text = linktitle;
                textView1.SetTypeface(typeface, TypefaceStyle.Normal);
                textView1.SetTextColor(Color.ParseColor(text2));

                // Review data is loaded off the UI thread; the list and buttons are set up in
                // worker_RunWorkerCompleted.
                var worker = new BackgroundWorker();
                worker.DoWork += Worker_DoWork;
                worker.RunWorkerCompleted += worker_RunWorkerCompleted;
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
                throw new HockeyAppSampleException(ex.Message);
            }
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Set before the load so the review always starts from question id "1", whatever
                // id an earlier screen left in AppSettings.
                AppSettings.ShowQuestionId = "1";
                objQuizresultList = OnlineVideos.Data.QuizManager.GetresultReviewdata();

                _flurryAgent.LogEvent("Worker_DoWork method completed in ShowVideo activity");
            }
            catch (Exception ex)
            {
                throw new HockeyAppSampleException(ex.Message);
            }
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            DisplayMetrics display = this.Resources.DisplayMetrics;
            int width = ConvertPixelsToDp(display.WidthPixels);
            if (width < 600)
            {
                newConfig.Orientation = Android.Content.Res.Orientation.Portrait;
            }
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The same layout is set again, which replaces the views created in OnCreate;
                // every lookup below refers to the new views.
                SetContentView(Resource.Layout.QuizNextQuestionlist);
                listView = FindViewById<ListView>(Resource.Id.Toprated);
                listView.Adapter = new QuizResultReviewAdapter(this, objQuizresultList);

                // Loads a banner ad with a default request.
                AdView ad = FindViewById<AdView>(Resource.Id.adView);
                var adRequest = new AdRequest.Builder().Build();
                ad.LoadAd(adRequest);

                previousButton = (ImageView)this.FindViewById(Resource.Id.previousButton);
                previousButton.Clickable = true;
                previousButton.Focusable = true;
                // Hidden at the start because the review opens at the first question;
                // nextButtonClicked makes it visible.
                previousButton.Visibility = ViewStates.Invisible;
                previousButton.Click += previousButtonClicked;

                TextView _timer = (TextView)this.FindViewById(Resource.Id.TimerId);
                // The timer from the shared question layout is hidden on this review screen.
                _timer.Visibility = ViewStates.Invisible;

                nextButton = (ImageView)this.FindViewById(Resource.Id.nextButton);
                nextButton.Clickable = true;
                nextButton.Focusable = true;
                nextButton.Click += nextButtonClicked;

                if (_progressDialog != null && _progressDialog.IsShowing)
                {
                    _progressDialog.Cancel();
                }

                _flurryAgent.LogEvent("worker_RunWorkerCompleted method completed in ShowVideo activity");
            }
            catch (Exception ex)
            {
                throw new HockeyAppSampleException(ex.Message);
            }
        }

        /// <summary>
        /// Divides pixels by the display density and truncates: 1080 px at density 2.75 is 392.7,
        /// returned as 392.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }
        private void QuizReviewResultClick(object sender, EventArgs e)
        {
            this.StartActivity(typeof(QuizResultReview));
        }
        /// <summary>
        /// Replaces the default back action with a confirmation dialog; base is not called, so back
        /// alone never closes the activity.
        /// </summary>
        public override void OnBackPressed()
        {
            try
            {
                // The QuestionsPopup layout is inflated with no parent and used as the dialog
                // body.
                View view = LayoutInflater.Inflate(Resource.Layout.QuestionsPopup, null);
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("Do you want to exit ?");
                alert.SetView(view);

                alert.SetPositiveButton("OK", OkClicked);
                alert.SetNegativeButton("Cancel", CancelClicked);
                alert.Create();
                alert.Show();
            }
            catch (Exception exception)
            {
                _flurryAgent.onError(exception.Message, exception.StackTrace, "OnBackPressed method in QuizResultReview activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// Intentionally empty: the dialog closes by itself when the button is pressed, and the
        /// user stays on the review.
        /// </summary>
        private void CancelClicked(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
        }

        /// <summary>
        /// Oks the clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="dialogClickEventArgs">The <see cref="DialogClickEventArgs" /> instance containing the event data.</param>
        private void OkClicked(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            // Only acts when the sender is an AlertDialog; opens SubjectDetail with ClearTop, so
            // an existing SubjectDetail lower in the task is brought forward and the activities
            // above it are finished, passing Title and ShowId from AppSettings.
            AlertDialog alertDialog = (sender as AlertDialog);
            if (alertDialog != null)
            {
                Intent intent1 = new Intent(this, typeof(SubjectDetail));
                intent1.SetFlags(ActivityFlags.ClearTop);
                intent1.PutExtra("Title", AppSettings.Title);
                intent1.PutExtra("ShowId", AppSettings.ShowID);
                this.StartActivity(intent1);
            }
        }
        private void previousButtonClicked(object sender, EventArgs eventArgs)
        {
            try
            {
                // Steps back by two: "5" becomes 3, which is stored and reloaded; int.Parse throws
                // on a null or non-numeric id, which lands in the catch.
                int val = int.Parse(AppSettings.ShowQuestionId) - 2;
                AppSettings.ShowQuestionId = val.ToString();
                if (val >= 1)
                {
                    objPreviousQuesList = OnlineVideos.Data.QuizManager.GetresultReviewdata();
                    listView.Adapter = new QuizResultReviewAdapter(this, objPreviousQuesList);
                }
                else
                {
                    previousButton.Visibility = ViewStates.Invisible;
                    AppSettings.ShowQuestionId = "1";
                    objPreviousQuesList = OnlineVideos.Data.QuizManager.GetresultReviewdata();
                    listView.Adapter = new QuizResultReviewAdapter(this, objPreviousQuesList);
                }
            }
            catch (Exception ex)
            {
                throw new HockeyAppSampleException(ex.Message);
            }
        }

        private void nextButtonClicked(object sender, EventArgs eventArgs)
        {
            try
            {
                // Called before AppSettings.ShowMaxQuestionId is read below.
                OnlineVideos.Data.QuizManager.LoadMaxQuestionid();
                // Once the user moves forward there is somewhere to go back to, so previous is
                // shown.
                previousButton.Visibility = ViewStates.Visible;
                // Convert.ToInt32 gives 0 for a null string and throws on non-numeric text.
                int MAXQueid = Convert.ToInt32(AppSettings.ShowMaxQuestionId);
                int val = Convert.ToInt32(AppSettings.ShowQuestionId);

                int ss = val + 1;
                AppSettings.ShowQuestionId = (ss - 1).ToString();

                // While the current id is at most the maximum the list is reloaded: with a maximum
                // of 10, id 10 reloads and id 11 goes to the result screen.
                if (val <= MAXQueid)
                {
                    objNextQuesList = OnlineVideos.Data.QuizManager.GetresultReviewdata();
                    listView.Adapter = new QuizResultReviewAdapter(this, objNextQuesList);
                }
                else
                {
                    // Past the end, the id is pinned to the maximum and ShowQuizResult is opened
                    // with ClearTop.
                    AppSettings.ShowQuestionId = MAXQueid.ToString();
                    objNextQuesList = OnlineVideos.Data.QuizManager.Getquestion();
                    Intent intent1 = new Intent(this, typeof(ShowQuizResult));
                    intent1.SetFlags(ActivityFlags.ClearTop);
                    this.StartActivity(intent1);
                }
            }
            catch (Exception ex)
            {
                throw new HockeyAppSampleException(ex.Message);
            }
        }

        /// <summary>
        /// Starts the analytics session for this screen; OnStop ends it.
        /// </summary>
        protected override void OnStart()
        {
            try
            {
                base.OnStart();
                _flurryAgent.OnStartActivity(this);
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
            }
            catch (Exception ex)
            {
                throw new HockeyAppSampleException(ex.Message);
            }

        }
        protected override void OnStop()
        {
            try
            {
                base.OnStop();
                _flurryAgent.OnStopActivity(this);
            }
            catch (Exception ex)
            {
                throw new HockeyAppSampleException(ex.Message);
            }
        }
    }
}
