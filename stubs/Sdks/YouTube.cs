// Stand-in for the YouTube Android Player API (Google.YouTube.Player): the player keeps the video id and its state and reports to its listener; no video is fetched or shown.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Media;
using Android.Runtime;
using Android.Views;

namespace Google.YouTube.Player
{
    public interface IYouTubePlayerProvider
    {
        void Initialize(string developerKey, IYouTubePlayerOnInitializedListener listener);
    }

    public interface IYouTubePlayerOnInitializedListener
    {
        void OnInitializationSuccess(IYouTubePlayerProvider provider, IYouTubePlayer player, bool wasRestored);
        void OnInitializationFailure(IYouTubePlayerProvider provider, YouTubeInitializationResult result);
    }

    public interface IYouTubePlayerPlayerStateChangeListener
    {
        void OnLoading();
        void OnLoaded(string videoId);
        void OnAdStarted();
        void OnVideoStarted();
        void OnVideoEnded();
        void OnError(YouTubePlayerErrorReason reason);
    }

    public interface IYouTubePlayer
    {
        void LoadVideo(string videoId);
        void SetFullscreen(bool fullscreen);
        void SetPlayerStateChangeListener(IYouTubePlayerPlayerStateChangeListener listener);
    }

    // Values of the API's enums, named as the API names them.
    public sealed class YouTubeInitializationResult : Java.Lang.Object
    {
        readonly string _name;
        YouTubeInitializationResult(string name) { _name = name; }
        public static readonly YouTubeInitializationResult Success = new YouTubeInitializationResult("SUCCESS");
        public override string ToString() => _name;
    }

    public sealed class YouTubePlayerErrorReason : Java.Lang.Object
    {
        readonly string _name;
        YouTubePlayerErrorReason(string name) { _name = name; }
        public override string ToString() => _name;
    }

    // Players of a YouTubeBaseActivity stop when it stops, as the API releases them.
    public class YouTubeBaseActivity : Activity
    {
        internal readonly List<YouTubePlayer> Players = new List<YouTubePlayer>();
        protected override void OnStop() { base.OnStop(); foreach (var p in Players) p.Halt(); }
    }

    public class YouTubePlayerView : ViewGroup, IYouTubePlayerProvider
    {
        public YouTubePlayerView(Context context) : base(context) { }
        public YouTubePlayerView(Context context, Android.Util.IAttributeSet attrs) : base(context) { }
        public YouTubePlayer Player { get; private set; }

        // Initialization is asynchronous: the listener hears of its player later on the UI thread.
        public void Initialize(string developerKey, IYouTubePlayerOnInitializedListener listener)
        {
            Player = new YouTubePlayer();
            (Context as YouTubeBaseActivity)?.Players.Add(Player);
            var player = Player;
            PlayingMedia.Later(() => listener.OnInitializationSuccess(this, player, false));
        }
    }

    public class YouTubePlayer : Java.Lang.Object, IYouTubePlayer, IPlayingMedia
    {
        IYouTubePlayerPlayerStateChangeListener _listener;
        public string VideoId { get; private set; }
        public bool IsPlaying { get; private set; }
        public bool Fullscreen { get; private set; }
        public string PlayingSource => "YouTube " + VideoId;

        public void SetFullscreen(bool fullscreen) => Fullscreen = fullscreen;
        public void SetPlayerStateChangeListener(IYouTubePlayerPlayerStateChangeListener listener) => _listener = listener;

        // Loading plays at once, as loadVideo does; the listener hears loading, loaded and started.
        public void LoadVideo(string videoId)
        {
            VideoId = videoId;
            IsPlaying = true;
            PlayingMedia.Add(this);
            var l = _listener;
            l?.OnLoading();
            PlayingMedia.Later(() => { if (VideoId == videoId && IsPlaying) { l?.OnLoaded(videoId); l?.OnVideoStarted(); } });
        }

        internal void Halt() { IsPlaying = false; PlayingMedia.Remove(this); }

        public void End()
        {
            if (!IsPlaying) return;
            Halt();
            Host.Post(() => _listener?.OnVideoEnded());
        }
    }
}
