/*
 * Shows a show's details with a banner ad, then counts down and moves on to the next video in a
 * shared playlist. OnCreate builds the custom title, shows a progress dialog and starts a
 * BackgroundWorker; its DoWork loads the show by the intent's KEY_SHOWID value. The completion
 * handler then fills the views, loads the ad, closes the dialog and starts a one-second timer.
 * Each tick lowers the count and rewrites the description. At zero the next playlist entry goes
 * into Constants.selecteditem and the matching viewer opens. OnStop and OnRestart pause and resume
 * the timer, and the Back key goes to a screen chosen by AppSettings.AppName.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using System.ComponentModel;
using Android.Content;
using System;
using OnlineVideos.Data;
using System.Collections.Generic;
using OnlineVideos.Entities;
using Common.Library;
using SQLite;
using System.Linq;
using Android.Views;
using System.IO;
using System.Threading.Tasks;
using Android.Runtime;

using Android.Views.InputMethods;
using flurry;
using AuditApp.Android;
using Android.Gms.Ads;

namespace OnlineVideos.Control
{
    [Activity(Label = "YoutubeAdPage", Theme = "@style/TitleTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class YoutubeAdPage : Activity
    {
        List<ShowList> objMovieList = new List<ShowList>();
        /// <summary>
        /// DoWork replaces this with the fetched details, and the completion handler reads it after
        /// DoWork has finished.
        /// </summary>
        ShowList objShowList = new ShowList();
        ListView listView;
        ImageView favorateImageview, notfavorateImageview;
        ProgressDialog _progressDialog;
        FlurryAgent _flurryAgent = new FlurryAgent();
        /// <summary>
        /// The completion handler sets up and starts this timer, and OnStop and OnRestart pause and
        /// resume it. _countDownTime is never reset, so a resumed page continues from the remaining
        /// count.
        /// </summary>
        System.Timers.Timer _timer = new System.Timers.Timer();
        int _countDownTime = 15;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            GAService.GetGASInstance().Track_App_Page("YoutubeAdPage");
            try
            {
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);

                // On the device model matched here, portrait is requested again on top of the
                // attribute's setting. The same model check later picks VideoPlayer instead of
                // YoutubePlayer.
                if (Android.OS.Build.Model.Equals("MB860"))
                {
                    RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
                }
                // RequestWindowFeature has to come before SetContentView, and SetFeatureInt after
                // it, for the Detail_title layout to become the title bar. Resource.Id.Title is
                // looked up in that layout.
                RequestWindowFeature(WindowFeatures.CustomTitle);
                SetContentView(Resource.Layout.YoutubeAdPage);
                Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);

                string headerTitleFontColor = GetString(Resource.String.HeaderTitleFontColor);
                string detailHeaderFontType = GetString(Resource.String.DetailHeaderTitleFont);
                Typeface detailheadertypeFace = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, detailHeaderFontType);
                TextView headerTitle = FindViewById<TextView>(Resource.Id.Title) as TextView;
                headerTitle.Text = "Ad page";
                headerTitle.SetTypeface(detailheadertypeFace, Android.Graphics.TypefaceStyle.Normal);
                headerTitle.SetTextColor(Android.Graphics.Color.ParseColor(headerTitleFontColor));
                if ((AppSettings.AppName) == ("Story Time"))
                {
                    headerTitle.TextSize = 25;
                }
                else
                {
                    headerTitle.TextSize = 18;
                }
                Window.SetBackgroundDrawableResource(Resource.Drawable.background);

                // DoWork runs off the UI thread, so the detail lookup does not block drawing; all
                // view work is left to the completion handler.
                var worker = new BackgroundWorker();

                worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                worker.RunWorkerAsync();

                // On a new activity instance the field is null, so a dialog is created here; the
                // completion handler cancels it.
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
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in ShowDescription activity: Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// The show id is also stored in AppSettings.ShowID, where OnKeyDown reads it to pass back
        /// to the detail screens. Any error is reported and swallowed, and objShowList keeps its
        /// earlier value.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string showId = Intent.GetStringExtra("KEY_SHOWID");
                AppSettings.ShowID = showId;
                objShowList = OnlineShow.GetVideoDetail(showId);
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "Worker_DoWork method in ShowDescription activity: Device Name:" + Android.OS.Build.Model);
            }
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                Android.Util.DisplayMetrics metrics = this.Resources.DisplayMetrics;
                int screenWidth = ConvertPixelsToDp(metrics.WidthPixels);
                // The height in dp decides the bottom padding of the feedback link further down.
                int screenHeight = ConvertPixelsToDp(metrics.HeightPixels);

                string textFontType = this.GetString(Resource.String.TextFontType);
                string messageTextColor = GetString(Resource.String.MessageTextColor);
                Typeface textTypeface = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, textFontType);
                string headerTitleFontColor = GetString(Resource.String.HeaderTitleFontColor);
                string detailHeaderFontType = GetString(Resource.String.DetailHeaderTitleFont);
                Typeface detailheadertypeFace = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, detailHeaderFontType);

                TextView title = FindViewById<TextView>(Resource.Id.title) as TextView;
                title.Text = objShowList.Title;
                title.SetTextColor(Android.Graphics.Color.ParseColor(messageTextColor));
                if ((AppSettings.AppName) == ("Story Time"))
                {
                    title.TextSize = 25;
                }
                title.SetTypeface(textTypeface, Android.Graphics.TypefaceStyle.Normal);

                TextView subTitle = FindViewById<TextView>(Resource.Id.displaysubtitle) as TextView;
                subTitle.Text = objShowList.SubTitle;
                subTitle.SetTypeface(textTypeface, Android.Graphics.TypefaceStyle.Normal);

                TextView tvDescription = FindViewById<TextView>(Resource.Id.displaydescription) as TextView;
                // The text set in either branch is later replaced by the countdown message; only
                // the typeface, colour or padding chosen here remain.
                if (objShowList.Description != "")
                {
                    tvDescription.Text = objShowList.Description;
                    tvDescription.SetTypeface(textTypeface, Android.Graphics.TypefaceStyle.Normal);
                    tvDescription.SetTextColor(Android.Graphics.Color.ParseColor(messageTextColor));
                }
                else
                {
                    tvDescription.SetText("No Description Available", TextView.BufferType.Normal);
                    tvDescription.SetPadding(10, 50, 0, 0);
                }

                RatingBar ratingBar = FindViewById<RatingBar>(Resource.Id.displayratingbar) as RatingBar;
                float rating = float.Parse(objShowList.Rating.ToString());
                ratingBar.Rating = rating;

                // ad 
                var mAdView = this.FindViewById<AdView>(Resource.Id.adView);
                // A plain request with no options is loaded into the layout's AdView each time the
                // details finish loading.
                var adRequest = new AdRequest.Builder().Build();
                mAdView.LoadAd(adRequest);

                ImageView imgView = (ImageView)FindViewById(Resource.Id.imageview);
                string imagePath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), objShowList.TileImage);
                // A tile image saved under the personal folder is used first; otherwise its name
                // is turned into a drawable resource name.
                if (System.IO.File.Exists(imagePath))
                {
                    using (var strmBitmap = System.IO.File.OpenRead(imagePath))
                    {
                        Bitmap localBitmap = BitmapFactory.DecodeStream(strmBitmap);
                        imgView.SetImageBitmap(localBitmap);
                    }
                }
                else
                {

                    // For example, "My-Show_2.jpg" becomes "my-show_2.jpg", then "my-show_2", then
                    // "myshow2" after the dash and underscore are removed, and finally
                    // "myshowtwo".
                    string imageName = objShowList.TileImage.ToLower().Replace(".jpg", "").Replace(".png", "").Replace("-", "").Replace("(", "").Replace(")", "").Replace("_", "").Replace("/", "").Replace("0", "zero").Replace("1", "one").Replace("2", "two").Replace("3", "three").Replace("4", "four").Replace("5", "five").Replace("6", "six").Replace("7", "seven").Replace("8", "eight").Replace("9", "nine").Replace("!", "").Trim().Replace(" ", "");
                    // GetIdentifier returns 0 when no drawable has that name.
                    int localResourceId = imgView.Resources.GetIdentifier(imageName, "drawable", this.PackageName);
                    imgView.SetImageResource(localResourceId);
                }

                favorateImageview = (ImageView)FindViewById(Resource.Id.favImageview);
                notfavorateImageview = (ImageView)FindViewById(Resource.Id.notfavImageview);
                // Both favourite icons are hidden; nothing on this page toggles them.
                favorateImageview.Visibility = ViewStates.Invisible;
                notfavorateImageview.Visibility = ViewStates.Invisible;

                
                _progressDialog.Cancel();
                // countdown timer
                _timer.Interval = 1000;
                // This URL is captured once; the title lookups here and in every timer tick use
                // it.
                string linkUrl = Common.Library.Constants.selecteditem.LinkUrl;


                // For .mp4 links the raw URL is shown. For other links the ShowLinks row with the
                // same LinkUrl supplies the title, and .Result makes the UI thread wait for that
                // query to finish.
                if (Common.Library.Constants.selecteditem.LinkUrl.Contains(".mp4"))
                {
                    tvDescription.Text = "Video:" + Common.Library.Constants.selecteditem.LinkUrl + " _ Next video will resume in  " + _countDownTime + " seconds";
                }
                else
                {
                    tvDescription.Text ="Video: "+ Task.Run<ShowLinks>(async () => await Common.Library.Constants.connection.Table<ShowLinks>().Where(l => l.LinkUrl == linkUrl).FirstOrDefaultAsync()).Result.Title + " _ Next video will resume in  " + _countDownTime + " seconds";
                }

                if ((AppSettings.AppName) == ("Story Time"))
                {
                    tvDescription.SetTextSize(Android.Util.ComplexUnitType.Sp, 25);
                }
                else
                {
                    tvDescription.SetTextSize(Android.Util.ComplexUnitType.Sp, 20);
                }

                // Elapsed fires on a thread-pool thread, so the body is posted with RunOnUiThread
                // because it changes views and starts activities. Starting from 15, the first text
                // shows 15, ticks 1 to 15 show 14 down to 0, and tick 16 navigates, about 16
                // seconds in all.
                _timer.Elapsed += (s, a) =>
                RunOnUiThread(() =>
                {
                    if (_countDownTime == 0)
                    {
                        _timer.Stop();

                        // Moves to the item after the current one in the playlist. On the last
                        // item there is no next video, so the page is closed.
                        int nextIndex = Common.Library.Constants.YoutubePlayList.IndexOf(Common.Library.Constants.selecteditem.LinkUrl) + 1;
                        // IndexOf gives -1 when the current URL is not in the list, so nextIndex 0
                        // picks the first entry. With three entries and the current one at index
                        // 2, nextIndex 3 is not below the count, so the page closes.
                        if (nextIndex >= Common.Library.Constants.YoutubePlayList.Count())
                        {
                            Finish();
                            return;
                        }
                        // This overwrites the shared selected item's URL, so the activity started
                        // next works with the new entry.
                        Common.Library.Constants.selecteditem.LinkUrl = Common.Library.Constants.YoutubePlayList.ElementAt(nextIndex);

                        // code to get local folder address.
                        var localfilepath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), Common.Library.Constants.selecteditem.LinkUrl);
                        // An entry naming a file in the personal folder opens in WebFullImage,
                        // with its name in Constants.Title. This branch does not call Finish, so
                        // the page stays underneath with its timer stopped at zero.
                        if (System.IO.File.Exists(localfilepath))
                        {
                            Common.Library.Constants.Title = Common.Library.Constants.selecteditem.LinkUrl;
                            StartActivity(typeof(WebFullImage));
                        }
                        else
                        {

                            if (Android.OS.Build.Model.Equals("MB860"))
                            {
                                StartActivity(typeof(VideoPlayer));
                            }
                            else
                            {
                                StartActivity(typeof(YoutubePlayer));
                            }
                            // After the player starts, this page is removed, so Back from the
                            // player does not return here.
                            Finish();
                        }


                    }
                    else
                    {
                        // The count is lowered before the text is rebuilt, so each tick shows the
                        // remaining seconds.
                        _countDownTime = _countDownTime - 1;

                        if (Common.Library.Constants.selecteditem.LinkUrl.Contains(".mp4"))
                        {
                            tvDescription.Text = "Video:" + Common.Library.Constants.selecteditem.LinkUrl + " _ Next video will resume in  " + _countDownTime + " seconds";
                        }
                        else
                        {
                            tvDescription.Text = "Video: " + Task.Run<ShowLinks>(async () => await Common.Library.Constants.connection.Table<ShowLinks>().Where(l => l.LinkUrl == linkUrl).FirstOrDefaultAsync()).Result.Title + " _ Next video will resume in  " + _countDownTime + " seconds";
                        }

                        if ((AppSettings.AppName) == ("Story Time"))
                        {
                            tvDescription.SetTextSize(Android.Util.ComplexUnitType.Sp, 25);
                        }
                        else
                        {
                            tvDescription.SetTextSize(Android.Util.ComplexUnitType.Sp, 20);
                        }
                    }
                });


                // The timer starts only once the details are on screen. The Elapsed handler above
                // is attached on each completion.
                _timer.Start();

                TextView ratingtext = FindViewById(Resource.Id.displayrating) as TextView;

                // For example, 2400 px at density 2.625 is about 914 dp, which gets a bottom
                // padding of 400; a 1280 px screen at density 2.0 is 640 dp and gets 320.
                if (screenHeight >= 800)
                {
                    ratingtext.SetPadding(20, 10, 20, 400);
                }
                else
                {
                    ratingtext.SetPadding(20, 10, 20, 320);
                }
                ratingtext.Text = "Give us feedback to improve the App";
                ratingtext.SetTextSize(Android.Util.ComplexUnitType.Sp, 20);
                // Underline text
                ratingtext.PaintFlags = PaintFlags.UnderlineText;

                if (Common.Library.AppSettings.AppName == "Driving Test" || Common.Library.AppSettings.AppName == "Yoga_Health")
                {
                    ratingtext.SetTextColor(Android.Graphics.Color.White);
                }
                // handle click event on "Give us a feedback" control
                ratingtext.Click += delegate
                {
                    // Tapping the underlined text opens the store rating prompt from
                    // AndroidPlaystoreAudit for this activity.
                    AndroidPlaystoreAudit.Instance.ShowPrompt(this);
                };
            }
            catch (Exception ex)
            {
                GAService.GetGASInstance().Track_App_Exception(ex.StackTrace, false);
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in ShowDescription activity: Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// The try block does nothing, and base is not called, so the default Back handling, which
        /// closes the activity, does not run through this override.
        /// </summary>
        public override void OnBackPressed()
        {
            try
            {
                if (Common.Library.AppSettings.AppName == "Online Courses")
                {

                }
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnBackPressed method in QuizResultReview activity:Device Name:" + Android.OS.Build.Model);
            }

        }

        /// <summary>
        /// The division is truncated, so 1080 px at density 3.0 gives 360 dp, and 1080 px at
        /// density 2.625 gives 411.
        /// </summary>
        int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }

        /// <summary>
        /// Starts the FlurryAgent session for this activity and a timed event named after the page,
        /// alongside the view logging.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("YoutubeAdPage activity", true);
        }


        /// <summary>
        /// Stopping the timer here keeps the countdown from moving to another video while the page
        /// is hidden.
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
            _timer.Stop();
        }

        /// <summary>
        /// OnRestart runs only when the page returns after OnStop, so the first start happens in
        /// the completion handler. If the page comes back after WebFullImage with the count already
        /// at 0, the first tick moves to the following playlist entry.
        /// </summary>
        protected override void OnRestart()
        {
            base.OnRestart();
            _timer.Start();
        }

        /// <summary>
        /// Keys other than Back go to the base handler. Back is consumed and the screen for the
        /// current app name is opened above a cleared stack, or the page is closed for other apps.
        /// </summary>
        public override bool OnKeyDown([GeneratedEnum] Keycode keyCode1, KeyEvent event1)
        {
            if (keyCode1 != Keycode.Back)
            {
                return base.OnKeyDown(keyCode1, event1);
            }
            // The base handler is given Back first.
            base.OnKeyDown(Keycode.Back, event1);
            if (AppSettings.AppName == ("Online Courses") || AppSettings.AppName == "Driving Test")
            {
                var intent = new Intent(this, typeof(SubjectDetail));
                // ClearTop brings an existing instance of the target to the front and closes the
                // activities above it, this page included.
                intent.SetFlags(ActivityFlags.ClearTop);

                intent.PutExtra("Title", AppSettings.Title);
                intent.PutExtra("ShowId", AppSettings.ShowID);
                StartActivity(intent);
            }
            else if (Common.Library.AppSettings.AppName == "Kidz TV")
            {
                var intent = new Intent(this, typeof(ShowDetail));
                intent.SetFlags(ActivityFlags.ClearTop);

                intent.PutExtra("Title", AppSettings.Title);
                intent.PutExtra("ShowId", AppSettings.ShowID);
                StartActivity(intent);
            }
            else if (Common.Library.AppSettings.AppName == "Vedic Prayers" || Common.Library.AppSettings.AppName == "Story Time")
            {
                var intent = new Intent(this, typeof(VedicDetails));
                intent.SetFlags(ActivityFlags.ClearTop);

                intent.PutExtra("Title", AppSettings.Title);
                intent.PutExtra("ShowId", AppSettings.ShowID);
                StartActivity(intent);

            } 
            else if (Common.Library.AppSettings.AppName == "Fitness Tube" || Common.Library.AppSettings.AppName == "World Dance")
            {
                var intent = new Intent(this, typeof(ShowVideo));
                intent.SetFlags(ActivityFlags.ClearTop);

                intent.PutExtra("Title", AppSettings.Title);
                // This branch passes the id under KEY_SHOWID, the key Worker_DoWork reads, rather
                // than the ShowId key used by the other branches.
                intent.PutExtra("KEY_SHOWID", AppSettings.ShowID);
                StartActivity(intent);

            }
            else if (Common.Library.AppSettings.AppName == "Yoga_Health" || Common.Library.AppSettings.AppName == "Recipe Shows")
            {
                var intent = new Intent(this, typeof(YogaDetails));
                intent.SetFlags(ActivityFlags.ClearTop);

                intent.PutExtra("Title", AppSettings.Title);
                intent.PutExtra("ShowId", AppSettings.ShowID);
                StartActivity(intent);
            }
            else
            {
                // App names with no detail screen here simply close the page.
                Finish();
            }
            // Returning true marks Back as handled on every path that reaches this point.
            return true;
        }
    }
}
