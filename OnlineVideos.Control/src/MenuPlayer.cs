/*
 * Plays one YouTube video full screen, taking its link from the launching intent's "HistoryLink"
 * extra or, failing that, from the shared Constants.selectedlink. OnCreate builds a title-less
 * full-screen window and starts player initialization with this activity as listener, so the
 * YouTube library answers through OnInitializationSuccess or OnInitializationFailure. OnVideoEnded
 * moves through the shared Constants.YoutubePlayList by handing off to YoutubeAdPage. OnStart and
 * OnStop bracket a FlurryAgent analytics session.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Content;
using Google.YouTube.Player;
using Common.Library;
using flurry;
using Android.Webkit;
using Java.Interop;
using Java.Lang;

namespace OnlineVideos.Control
{
    [Activity(Label = "SearchPlayer")]
    public class MenuPlayer : YouTubeBaseActivity, IYouTubePlayerOnInitializedListener
    {
        protected override void OnCreate(Bundle bundle)
        {

            try
            {
                base.OnCreate(bundle);

                // Window features must be requested before SetContentView; Android rejects them
                // once content has been added.
                RequestWindowFeature(WindowFeatures.NoTitle);

                Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);

                SetContentView(Resource.Layout.YouTubePlayer);
                str = Intent.GetStringExtra("HistoryLink");
                // Initialization is asynchronous; nothing can be loaded until the success callback
                // hands back the player.
                FindViewById<YouTubePlayerView>(Resource.Id.youtube_view).Initialize("YOUR_YOUTUBE_API_KEY", this);
            }
            catch (Java.Lang.Exception ex)
            {

            }
        }

        #region IYouTubePlayerOnInitializedListener Members


        public void OnInitializationFailure(IYouTubePlayerProvider arg0, YouTubeInitializationResult arg1)
        {
            var videoId = string.Empty;
            Toast.MakeText(this, "Error ", ToastLength.Long).Show();
        }

        public void OnInitializationSuccess(IYouTubePlayerProvider arg0, IYouTubePlayer arg1, bool wasRestored)
        {
            // Re-read here because the callback can arrive after OnCreate; null means the intent
            // carried no "HistoryLink" extra.
            str = Intent.GetStringExtra("HistoryLink");
            // When the player is restored from saved state, nothing is loaded, so the video is not
            // restarted.
            if (!wasRestored)
            {
                // With no history link, both branches load Constants.selectedlink.Url, and full
                // screen is forced only on this path.
                if (str == null)
                {
                    if (Constants.YoutubePlayList.Count != 0)
                    {
                        var links = Constants.selectedlink.Url;
                        arg1.LoadVideo(links);

                    }
                    else
                    {

                        arg1.LoadVideo(Constants.selectedlink.Url);
                    }
                    arg1.SetFullscreen(true);
                }
                else
                {
                    arg1.LoadVideo(str);
                }
            }
        }

        #endregion
        /// <summary>
        /// Holds the "HistoryLink" extra; null selects the Constants.selectedlink path.
        /// </summary>
        string str = string.Empty;
        public void OnVideoEnded()
        {
            // This is the position after the current URL. For example, a 3-item list with the
            // current URL at index 2 gives 3, which equals Count, so the list is cleared. A URL
            // not in the list gives -1 + 1 = 0.
            var CurrentId = Constants.YoutubePlayList.IndexOf(Constants.selectedlink.Url) + 1;
            if (Constants.YoutubePlayList.Count == CurrentId)
            {

                Constants.YoutubePlayList.Clear();

            }
            // A non-empty list means more items remain. YoutubeAdPage is started with the show id,
            // and this activity finishes so it leaves the back stack.
            if (Constants.YoutubePlayList.Count != 0)
            {
                Intent videoPlayer = new Intent(this, typeof(YoutubeAdPage));
                videoPlayer.PutExtra("KEY_SHOWID", AppSettings.ShowID);
                StartActivity(videoPlayer);
                Finish();
            }
        }

        public void OnAdStarted()
        {

        }

        public void OnError(YouTubePlayerErrorReason reason)
        {

        }

        public void OnLoaded(Java.Lang.String videoId)
        {

        }

        public void OnLoading()
        {

        }

        public void OnVideoStarted()
        {

        }
        /// <summary>
        /// Per-activity analytics agent; OnStart opens its session and OnStop closes it.
        /// </summary>
        FlurryAgent _flurryAgent = new FlurryAgent();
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
    }
}
