/*
 * Shows the final result of a quiz: marks out of the maximum question id, percentage, grade, time
 * used and total quiz time, with a banner ad. OnCreate lays out the screen, calls
 * QuizManager.Displayingresult and then DisplayTimeUsed, which reads the values stored under
 * QuizMarks, TimeUsed, QuizPercentage and QuizGrade, saves the result through QuizManager and then
 * clears QuizMarks. One button opens the answer review and the other returns to SubjectDetail.
 * Failures in setup are rethrown as the nested exception type.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Content.Res;
using Common.Library;
using Android.Gms.Ads;
using Common;
using flurry;
using Object = Java.Lang.Object;

namespace OnlineVideos.Control
{
    [Activity(Label = "ShowQuizResult", Theme = "@style/TitleTheme")]
    public class ShowQuizResult : Android.App.Activity
    {
        private FlurryAgent _flurryAgent = new FlurryAgent();
        ImageView reviewanswers;
        #region Exceptional Handling & Logging Events

        /// <summary>
        /// Nested exception type carrying only a message; setup and DisplayTimeUsed wrap their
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
                var linktitle = AppSettings.ShowLinkTitle;

                // Below 600 dp of width the screen is locked to portrait; for example 1080 px at
                // density 3.0 is 360 dp.
                DisplayMetrics display = this.Resources.DisplayMetrics;
                int width = ConvertPixelsToDp(display.WidthPixels);
                int height = ConvertPixelsToDp(display.HeightPixels);
                if (width < 600)
                {
                    this.RequestedOrientation = ScreenOrientation.Portrait;
                }
                // The custom title must be requested before SetContentView and set with
                // SetFeatureInt after it.
                this.RequestWindowFeature(WindowFeatures.CustomTitle);
                SetContentView(Resource.Layout.ShowQuizResult);

                this.Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);

                // Loads a banner ad with a default request.
                AdView ad = FindViewById<AdView>(Resource.Id.adView);
                var adRequest = new AdRequest.Builder().Build();
                ad.LoadAd(adRequest);

                var instanceTitle = instance.GetString(Resource.String.TextFont);
                Typeface typeface = Typeface.CreateFromAsset(Application.Context.Assets, instanceTitle);

                var instanceTitle1 = instance.GetString(Resource.String.HeaderTitleFontColor);

                TextView textView1 = (TextView)this.FindViewById(Resource.Id.Title);
                textView1.Text = linktitle;
                textView1.SetTypeface(typeface, TypefaceStyle.Normal);
                textView1.SetTextColor(Color.ParseColor(instanceTitle1));

                // Runs before DisplayTimeUsed, which reads the stored result values right after
                // this call.
                OnlineVideos.Data.QuizManager.Displayingresult();
                DisplayTimeUsed("0");

                ImageView reviewAnswersButton = (ImageView)this.FindViewById(Resource.Id.reviewanswers);
                reviewAnswersButton.Click += QuizReviewResultClick;

                ImageView Cancel = (ImageView)this.FindViewById(Resource.Id.cancelButton);
                Cancel.Click += CancelClick;
            }
            catch (System.Exception ex)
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

        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }
        /// <summary>
        /// Opens the review and finishes this screen, so it is removed from the back stack.
        /// </summary>
        private void QuizReviewResultClick(object sender, EventArgs e)
        {
            this.StartActivity(typeof(QuizResultReview));
            this.Finish();
        }
        /// <summary>
        /// Returns to SubjectDetail with ClearTop, passing Title and ShowId; with an existing
        /// SubjectDetail lower in the task, ClearTop also finishes this screen.
        /// </summary>
        private void CancelClick(object sender, EventArgs e)
        {
            Intent intent1 = new Intent(this, typeof(SubjectDetail));
            intent1.SetFlags(ActivityFlags.ClearTop);
            intent1.PutExtra("Title", AppSettings.Title);
            intent1.PutExtra("ShowId", AppSettings.ShowID);
            this.StartActivity(intent1);
        }

        /// <summary>
        /// Fills the result labels and their titles, all colored with the TextFontColor resource.
        /// </summary>
        private void DisplayTimeUsed(string Timeused)
        {
            try
            {
                var fontcolor = this.GetString(Resource.String.TextFontColor);

                TextView txtmarks = (TextView)this.FindViewById(Resource.Id.txtmarks);
                TextView Percentage = (TextView)this.FindViewById(Resource.Id.Percentage);
                TextView Grade = (TextView)this.FindViewById(Resource.Id.Grade);
                TextView Duration = (TextView)this.FindViewById(Resource.Id.Duration);
                TextView Totalduration = (TextView)this.FindViewById(Resource.Id.Totalduration);

                TextView QuizResult = (TextView)this.FindViewById(Resource.Id.QuizResult);
                TextView Result = (TextView)this.FindViewById(Resource.Id.Result);
                TextView Per = (TextView)this.FindViewById(Resource.Id.TitlePercentge);
                TextView grade2 = (TextView)this.FindViewById(Resource.Id.TitleGrade);
                TextView duration2 = (TextView)this.FindViewById(Resource.Id.TitleDuration);
                TextView totalduration2 = (TextView)this.FindViewById(Resource.Id.TitleTotalDuration);

                QuizResult.SetTextColor(Color.ParseColor(fontcolor));
                Result.SetTextColor(Color.ParseColor(fontcolor));
                Per.SetTextColor(Color.ParseColor(fontcolor));
                grade2.SetTextColor(Color.ParseColor(fontcolor));
                duration2.SetTextColor(Color.ParseColor(fontcolor));
                totalduration2.SetTextColor(Color.ParseColor(fontcolor));

                txtmarks.SetTextColor(Color.ParseColor(fontcolor));
                Percentage.SetTextColor(Color.ParseColor(fontcolor));
                Grade.SetTextColor(Color.ParseColor(fontcolor));
                Duration.SetTextColor(Color.ParseColor(fontcolor));
                Totalduration.SetTextColor(Color.ParseColor(fontcolor));

                // Marks text is the stored QuizMarks value over the maximum question id: "7" with
                // a maximum of 10 shows "7 / 10".
                txtmarks.Text = Common.Library.SettingsHelper.getStringValue("QuizMarks")
                    + " / " + AppSettings.ShowMaxQuestionId.ToString();

                OnlineVideos.Data.QuizManager.SaveQuizResult(txtmarks.Text
                    + " / " + AppSettings.ShowMaxQuestionId.ToString());

                // Time used, percentage and grade are shown as stored strings; total duration
                // comes from AppSettings.QuizTime.
                Duration.Text = Common.Library.SettingsHelper.getStringValue("TimeUsed");
                Percentage.Text = Common.Library.SettingsHelper.getStringValue("QuizPercentage");
                Grade.Text = Common.Library.SettingsHelper.getStringValue("QuizGrade");
                Totalduration.Text = AppSettings.QuizTime;

                // QuizMarks is cleared only after it has been shown and saved, so a later read
                // gets an empty string until it is set again.
                Common.Library.SettingsHelper.Save("QuizMarks", "");
            }
            catch (System.Exception ex)
            {
                throw new HockeyAppSampleException(ex.Message);
            }
        }
        /// <summary>
        /// Starts the analytics session for this screen; OnStop ends it.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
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
