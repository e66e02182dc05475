/*
 * Plays YouTube videos full screen through the YouTube Android Player API. OnCreate reads the
 * "HistoryLink", "GetStartedLink" and "Id" extras, sets LanguageID from Id and starts player
 * initialization. OnInitializationSuccess stores the player in a static property, attaches the
 * state listener and loads one video, taken from the extras or else from the shared playlist and
 * selected item. MyPlayerStateChangeListener records the player state, and when a video ends it
 * either continues through YoutubeAdPage while playlist entries remain or returns to a detail
 * screen chosen by app name. OnBackPressed uses the same app-name routing.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Views;

using Common.Library;
using Google.YouTube.Player;
namespace OnlineVideos.Control
{
    [Activity()]
    public class YoutubePlayer : YouTubeBaseActivity, IYouTubePlayerOnInitializedListener
    {
        private Android.Content.Context m_Context;
        /// <summary>
        /// Link from the "HistoryLink" extra; it is read in OnCreate and again in
        /// OnInitializationSuccess, and is null when the extra is absent.
        /// </summary>
        private string str = string.Empty;
        /// <summary>
        /// Link from the "GetStartedLink" extra, which HelpMenu sends; it is null when the extra is
        /// absent.
        /// </summary>
        private string StartedLink = string.Empty;
        string Id = string.Empty;
        /// <summary>
        /// Static, so it is shared across instances and holds the player from the most recent
        /// successful initialization.
        /// </summary>
        public static IYouTubePlayer Player { get; set; }
        flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();
        MyPlayerStateChangeListener playerStateChangeListener;
        protected override void OnCreate(Bundle bundle)
        {
            try
            {

                // base.OnCreate runs inside the try, so a failure there is also only tracked and
                // not rethrown.
                base.OnCreate(bundle);
                GAService.GetGASInstance().Track_App_Page("YoutubePlayer");
                // The no-title feature is requested before SetContentView, as Android requires,
                // and the fullscreen flag hides the status bar.
                RequestWindowFeature(WindowFeatures.NoTitle);
                Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
                SetContentView(Resource.Layout.YouTubePlayer);

                str = this.Intent.GetStringExtra("HistoryLink");
                StartedLink = this.Intent.GetStringExtra("GetStartedLink");
                Id = this.Intent.GetStringExtra("Id");
                // Id is optional. When it is present it must be an integer string, e.g. "4" from
                // HelpMenu gives LanguageID 4. Otherwise int.Parse throws, the catch tracks the
                // exception, and the player is never initialized.
                if (Id != null)
                {
                    Common.Library.Constants.LanguageID = int.Parse(Id);
                }
                // This activity is passed as the listener, so the result arrives in its
                // OnInitializationSuccess or OnInitializationFailure.
                FindViewById<global::Google.YouTube.Player.YouTubePlayerView>(
                    Resource.Id.youtube_view).Initialize(
                        "YOUR_YOUTUBE_API_KEY", this);

                playerStateChangeListener = new MyPlayerStateChangeListener(this);
            }
            catch (Exception ex)
            {
                GAService.GetGASInstance().Track_App_Exception(ex.StackTrace);
                string error = ex.Message;
            }
        }
        /// <summary>
        /// Shows a generic error toast; the reason in arg1 is not displayed.
        /// </summary>
        public void OnInitializationFailure(IYouTubePlayerProvider arg0, YouTubeInitializationResult arg1)
        {
            String errorMessage = String.Empty;
            Android.Widget.Toast.MakeText(this, "Error ", Android.Widget.ToastLength.Long).Show();
        }
        public void OnInitializationSuccess(IYouTubePlayerProvider arg0, IYouTubePlayer arg1, bool wasRestored)
        {
            // Stored in the static Player property, so other code can reach the current player.
            Player = arg1;
            Player.SetPlayerStateChangeListener(playerStateChangeListener);

            str = this.Intent.GetStringExtra("HistoryLink");

            // When the player was restored, nothing is loaded here and the restored player's state
            // is kept.
            if (!wasRestored)
            {


                // With neither link extra present, the video comes from the shared selection that
                // was made before this screen opened.
                if (str == null && StartedLink == null)
                {

                    // With a playlist, IndexOf finds the selected link and ElementAtOrDefault
                    // returns that same URL. For example, list [a, b, c] with b selected gives
                    // index 1 and loads b. A link missing from the list gives index -1, and
                    // ElementAtOrDefault then gives null.
                    if (Constants.YoutubePlayList.Count != 0)
                    {
                        string currentvideo = Constants.YoutubePlayList.ElementAtOrDefault(Constants.YoutubePlayList.IndexOf(Constants.selecteditem.LinkUrl));
                        Player.LoadVideo(currentvideo);
                    }
                    else
                    {
                        // With an empty playlist, the selected item's link is loaded directly.
                        Player.LoadVideo(Constants.selecteditem.LinkUrl);
                    }
                    // Fullscreen is set only on this branch; links from extras play without this
                    // call.
                    Player.SetFullscreen(true);
                }
                else
                {
                    // HistoryLink takes precedence when both link extras are present.
                    if (str != null)
                    {
                        Player.LoadVideo(str);

                    }
                    else
                    {
                        Player.LoadVideo(StartedLink);
                    }

                }
            }
        }

        /// <summary>
        /// Each visible period opens a Flurry session, counts a page view and starts a timed event;
        /// OnStop closes the session.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("ShowVideos activity", true);

        }

        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }

        /// <summary>
        /// Opens the detail screen for the current app name, with ClearTop so an existing instance
        /// comes back instead of a new copy stacking up. Names not listed here close the player and
        /// return to the screen below. The ShowVideo branch sends the show id under "KEY_SHOWID", while the
        /// others use "ShowId".
        /// </summary>
        public override void OnBackPressed()
        {
            try
            {
                if (AppSettings.AppName == "Online Courses" || AppSettings.AppName == "Driving Test")
                {
                    Android.Content.Intent detailIntent = new Android.Content.Intent(this, typeof(SubjectDetail));
                    detailIntent.SetFlags(Android.Content.ActivityFlags.ClearTop);
                    detailIntent.PutExtra("Title", AppSettings.Title);
                    detailIntent.PutExtra("ShowId", AppSettings.ShowID);


                    this.StartActivity(detailIntent);
                }
                else
                    if (AppSettings.AppName == "Kidz TV")
                    {
                        Android.Content.Intent detailIntent = new Android.Content.Intent(this, typeof(ShowDetail));
                        detailIntent.SetFlags(Android.Content.ActivityFlags.ClearTop);
                        detailIntent.PutExtra("Title", AppSettings.Title);
                        detailIntent.PutExtra("ShowId", AppSettings.ShowID);
                        this.StartActivity(detailIntent);
                    }
                    else
                        if (AppSettings.AppName == "Vedic Prayers" || AppSettings.AppName == "Story Time")
                        {
                            Android.Content.Intent detailIntent = new Android.Content.Intent(this, typeof(VedicDetails));
                            detailIntent.SetFlags(Android.Content.ActivityFlags.ClearTop);
                            detailIntent.PutExtra("Title", AppSettings.Title);
                            detailIntent.PutExtra("ShowId", AppSettings.ShowID);
                            this.StartActivity(detailIntent);
                        }
                        else
                            if (AppSettings.AppName == "Fitness Tube" || AppSettings.AppName == "World Dance")
                            {
                                Android.Content.Intent detailIntent = new Android.Content.Intent(this, typeof(ShowVideo));
                                detailIntent.SetFlags(Android.Content.ActivityFlags.ClearTop);
                                detailIntent.PutExtra("Title", AppSettings.Title);
                                detailIntent.PutExtra("KEY_SHOWID", AppSettings.ShowID);
                                this.StartActivity(detailIntent);

                            }
                            else
                                if (AppSettings.AppName == "Yoga_Health" || AppSettings.AppName == "Recipe Shows")
                                {
                                    Android.Content.Intent detailIntent = new Android.Content.Intent(this, typeof(YogaDetails));
                                    detailIntent.SetFlags(Android.Content.ActivityFlags.ClearTop);
                                    detailIntent.PutExtra("Title", AppSettings.Title);
                                    detailIntent.PutExtra("ShowId", AppSettings.ShowID);
                                    this.StartActivity(detailIntent);
                                }
                                else
                                    base.OnBackPressed();
            }
            catch (Exception ex)
            {
                GAService.GetGASInstance().Track_App_Exception(ex.StackTrace);
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnBackPressed method in QuizResultReview activity:Device Name:" + Android.OS.Build.Model);
            }
        }

    }
    /// <summary>
    /// Receives player state changes. PlayerState is static, so all listener instances share it and
    /// it holds whichever event was written last.
    /// </summary>
    class MyPlayerStateChangeListener : Java.Lang.Object, IYouTubePlayerPlayerStateChangeListener
    {
        /// <summary>
        /// Context used to start the next screens; YoutubePlayer passes itself.
        /// </summary>
        Android.Content.Context theContext;
        public MyPlayerStateChangeListener(Android.Content.Context ctx)
        {
            theContext = ctx;
        }
        public static string PlayerState = "UNINITIALIZED";

        public void OnAdStarted()
        {
            PlayerState = "AD_STARTED";
        }

        public void OnError(YouTubePlayerErrorReason p0)
        {
            // Appends the error reason's string form to the state text.
            PlayerState = "ERROR (" + p0 + ")";
        }

        public void OnLoaded(string p0)
        {
            PlayerState = string.Format("VIDEO LOADED");
        }

        public void OnLoading()
        {
            PlayerState = "LOADING";
        }

        public void OnVideoEnded()
        {

            PlayerState = "VIDEO_ENDED";
            // The next index is one past the selected link's position. With 3 entries and the
            // selected link at index 2, nextvideo is 3, which equals Count, so the list is cleared
            // and a detail screen opens. A link missing from the list gives -1 + 1 = 0, which
            // matches Count only for an empty list.
            var nextvideo = Constants.YoutubePlayList.IndexOf(Constants.selecteditem.LinkUrl) + 1;
            if (Constants.YoutubePlayList.Count == nextvideo)
            {
                Constants.YoutubePlayList.Clear();
            }
            // Entries remain, so YoutubeAdPage opens with ClearTop and the show id; this listener
            // does not change the selected item.
            if (Constants.YoutubePlayList.Count != 0)
            {
                Android.Content.Intent _navigationintent = new Android.Content.Intent(theContext, typeof(YoutubeAdPage));
                _navigationintent.PutExtra("KEY_SHOWID", AppSettings.ShowID);
                _navigationintent.SetFlags(Android.Content.ActivityFlags.ClearTop);
                theContext.StartActivity(_navigationintent);

            }
            else
            {
                // Follows the same app-name routing as OnBackPressed, except that SubjectDetail
                // also gets "finish" set to true, and an app name not listed here opens nothing.
                if (AppSettings.AppName == "Online Courses" || AppSettings.AppName == "Driving Test")
                {
                    Android.Content.Intent _intsub = new Android.Content.Intent(theContext, typeof(SubjectDetail));
                    _intsub.PutExtra("ShowId", AppSettings.ShowID);
                    _intsub.PutExtra("Title", AppSettings.Title);
                    _intsub.PutExtra("finish", true);
                    _intsub.SetFlags(Android.Content.ActivityFlags.ClearTop);
                    theContext.StartActivity(_intsub);

                }
                else
                    if (AppSettings.AppName == "Kidz TV")
                    {
                        Android.Content.Intent _navigationintent = new Android.Content.Intent(theContext, typeof(ShowDetail));
                        _navigationintent.SetFlags(Android.Content.ActivityFlags.ClearTop);
                        _navigationintent.PutExtra("Title", AppSettings.Title);
                        _navigationintent.PutExtra("ShowId", AppSettings.ShowID);
                        theContext.StartActivity(_navigationintent);
                    }
                    else
                        if (AppSettings.AppName == "Vedic Prayers" || AppSettings.AppName == "Story Time")
                        {
                            Android.Content.Intent _navigationintent = new Android.Content.Intent(theContext, typeof(VedicDetails));
                            _navigationintent.SetFlags(Android.Content.ActivityFlags.ClearTop);
                            _navigationintent.PutExtra("Title", AppSettings.Title);
                            _navigationintent.PutExtra("ShowId", AppSettings.ShowID);
                            theContext.StartActivity(_navigationintent);
                        }
                        else
                            if (AppSettings.AppName == "Fitness Tube" || AppSettings.AppName == "World Dance")
                            {
                                Android.Content.Intent _navigationintent = new Android.Content.Intent(theContext, typeof(ShowVideo));
                                _navigationintent.SetFlags(Android.Content.ActivityFlags.ClearTop);
                                _navigationintent.PutExtra("Title", AppSettings.Title);
                                _navigationintent.PutExtra("KEY_SHOWID", AppSettings.ShowID);
                                theContext.StartActivity(_navigationintent);

                            }
                            else
                                if (AppSettings.AppName == "Yoga_Health" || AppSettings.AppName == "Recipe Shows")
                                {
                                    Android.Content.Intent _navigationintent = new Android.Content.Intent(theContext, typeof(YogaDetails));
                                    _navigationintent.SetFlags(Android.Content.ActivityFlags.ClearTop);
                                    _navigationintent.PutExtra("Title", AppSettings.Title);
                                    _navigationintent.PutExtra("ShowId", AppSettings.ShowID);
                                    theContext.StartActivity(_navigationintent);
                                }
            }
        }

        public void OnVideoStarted()
        {
            PlayerState = "VIDEO_STARTED";
        }
    }
}
