/*
 * Plays one YouTube search result full screen, taking its link from the "HistoryLink" intent extra
 * or, failing that, from the shared Constants.selecteditem.LinkUrl. OnCreate sets up a title-less
 * full-screen window and starts player initialization, and the YouTube library reports back
 * through the initialization callbacks. When a playlist is active, the activity also registers as
 * the player's state-change listener. OnVideoEnded then advances through Constants.YoutubePlayList
 * by opening YoutubeAdPage and closing itself. OnStart and OnStop wrap a FlurryAgent session.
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
using OnlineVideos.Control;
using Common.Library;
using flurry;
using Android.Webkit;
using Java.Interop;
using Java.Lang;

namespace OnlineVideos.Control
{
    [Activity(Label = "SearchPlayer")]
    public class SearchPlayer : YouTubeBaseActivity, IYouTubePlayerOnInitializedListener, IYouTubePlayerPlayerStateChangeListener
    {
        protected override void OnCreate(Bundle bundle)
        {

            try
            {
                base.OnCreate(bundle);

                // This has to precede SetContentView, because Android refuses window features
                // requested after content exists.
                RequestWindowFeature(WindowFeatures.NoTitle);

                Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);

                SetContentView(Resource.Layout.YouTubePlayer);
                str = Intent.GetStringExtra("HistoryLink");
                // The player view initializes asynchronously; the result arrives in
                // OnInitializationSuccess or OnInitializationFailure.
                FindViewById<YouTubePlayerView>(Resource.Id.youtube_view).Initialize("YOUR_YOUTUBE_API_KEY", this);
            }
            catch (System.Exception ex)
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
            // A null result means no "HistoryLink" extra was supplied, which selects the
            // search-item path.
            str = Intent.GetStringExtra("HistoryLink");
            // A restored player keeps its earlier video, so loading is skipped to avoid restarting
            // it.
            if (!wasRestored)
            {
                if (str == null)
                {
                    if (Constants.YoutubePlayList.Count != 0)
                    {
                        // The listener is set only here, so OnVideoEnded and the other state
                        // callbacks fire only while a playlist is active. Single items and history
                        // links get no listener.
                        arg1.SetPlayerStateChangeListener(this);
                        var links = Constants.selecteditem.LinkUrl;
                        arg1.LoadVideo(links);               
                       
                    }
                    else
                    {

                        arg1.LoadVideo(Constants.selecteditem.LinkUrl);
                    }
                    // Full screen is forced for search items but not for history links.
                    arg1.SetFullscreen(true);
                }
                else
                {
                    arg1.LoadVideo(str);
                }
            }
        }

        #endregion
        string str = string.Empty;
        public void OnVideoEnded()
        {
            // Gives the position after the current link. For example, with 4 items and the current
            // link at index 3, the result is 4, which equals Count, so the list is cleared and
            // playback stops there.
            var CurrentId = Constants.YoutubePlayList.IndexOf(Constants.selecteditem.LinkUrl) + 1;
            if (Constants.YoutubePlayList.Count == CurrentId)
            {

                Constants.YoutubePlayList.Clear();

            }
            // Items remaining means handing off to YoutubeAdPage with the show id. Finish keeps
            // this player off the back stack.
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

        public void OnLoaded(string videoId)
        {

        }

        public void OnLoading()
        {

        }

        public void OnVideoStarted()
        {

        }
        /// <summary>
        /// One agent per activity instance; OnStop ends the session that OnStart began.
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
