// Stand-in for Android's media players (Android.Media, Android.Widget.VideoView/MediaController): they keep the source and state and raise their events; nothing is decoded or heard.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Media
{
    // Media that plays now. The device prints PlayingMedia.Now and its `ended` command calls PlayingMedia.EndAll().
    public interface IPlayingMedia
    {
        string PlayingSource { get; }
        void End();
    }

    public static class PlayingMedia
    {
        static readonly List<IPlayingMedia> _now = new List<IPlayingMedia>();
        // Media is not read, so every clip counts as this long (ms) until `ended` takes it to its end.
        public static int Length = 30 * 60 * 1000;
        public static IReadOnlyList<IPlayingMedia> Now
        {
            get
            {
                // A video view's surface goes with its stopped screen, and its playback with it.
                foreach (var v in Snapshot().OfType<Android.Widget.VideoView>())
                    if (v.Context is Android.App.Activity a && (a.IsDestroyed || a.State == "stopped")) v.Pause();
                return Snapshot();
            }
        }
        static List<IPlayingMedia> Snapshot() { lock (_now) return _now.ToList(); }
        public static void Add(IPlayingMedia m) { lock (_now) if (!_now.Contains(m)) _now.Add(m); }
        public static void Remove(IPlayingMedia m) { lock (_now) _now.Remove(m); }
        public static void EndAll() { foreach (var m in Now) m.End(); }
        public static void Clear() { lock (_now) _now.Clear(); }

        // Runs an event later on the UI thread, as Android delivers player callbacks.
        public static void Later(Action a)
        {
            var ui = Host.UiContext ?? System.Threading.SynchronizationContext.Current;
            if (ui != null) ui.Post(_ => a(), null); else System.Threading.Tasks.Task.Delay(50).ContinueWith(_ => a());
        }
    }

    // The play position: runs with the wall clock while playing.
    public sealed class MediaClock
    {
        readonly Stopwatch _watch = new Stopwatch();
        int _at;
        public int Position => (int)Math.Min(PlayingMedia.Length, _at + _watch.ElapsedMilliseconds);
        public void Run() => _watch.Start();
        public void Hold() => _watch.Stop();
        public void Seek(int ms) { _at = Math.Max(0, ms); if (_watch.IsRunning) _watch.Restart(); else _watch.Reset(); }
        public void Restart() { _at = 0; _watch.Reset(); }
    }

    public class MediaPlayer : Java.Lang.Object, IPlayingMedia
    {
        enum State { Idle, Initialized, Preparing, Prepared, Started, Paused, Stopped, Completed, Error, End }
        State _state;
        readonly MediaClock _clock = new MediaClock();
        public string DataSource { get; private set; }
        public event EventHandler Completion, Prepared;

        public bool IsPlaying => _state == State.Started;
        public int CurrentPosition => _state == State.Idle || _state == State.Initialized ? 0 : _clock.Position;
        public string PlayingSource => DataSource;

        void Need(params State[] states)
        {
            if (!states.Contains(_state)) throw new Java.Lang.IllegalStateException("MediaPlayer is " + _state);
        }

        // A local path must name a file, as Android opens it here; a URL is kept, not fetched.
        public void SetDataSource(string path)
        {
            Need(State.Idle);
            var file = !System.Uri.TryCreate(path, UriKind.Absolute, out var uri) || uri.IsFile ? uri?.LocalPath ?? path : null;
            if (file != null && !System.IO.File.Exists(file)) throw new Java.IO.FileNotFoundException("setDataSource failed: " + path);
            DataSource = path;
            _state = State.Initialized;
        }

        // A stream needs the network, as Android's prepare connects to it.
        public void Prepare()
        {
            Need(State.Initialized, State.Stopped);
            if (!Host.IsConnected && DataSource.StartsWith("http", StringComparison.OrdinalIgnoreCase)) throw new Java.IO.IOException("Prepare failed.: status=0x1");
            _state = State.Prepared;
            _clock.Restart();
        }

        // Prepared comes later on the UI thread; a stream that can't be reached ends in Error, and with no
        // error listener Android then reports completion.
        public void PrepareAsync()
        {
            Need(State.Initialized, State.Stopped);
            _state = State.Preparing;
            var source = DataSource;
            bool reachable = Host.IsConnected || !source.StartsWith("http", StringComparison.OrdinalIgnoreCase);
            PlayingMedia.Later(() =>
            {
                if (_state != State.Preparing || DataSource != source) return;
                if (!reachable) { _state = State.Error; Completion?.Invoke(this, EventArgs.Empty); return; }
                _state = State.Prepared;
                _clock.Restart();
                Prepared?.Invoke(this, EventArgs.Empty);
            });
        }

        public void Start()
        {
            Need(State.Prepared, State.Started, State.Paused, State.Completed);
            if (_state == State.Completed) _clock.Restart();
            _state = State.Started;
            _clock.Run();
            PlayingMedia.Add(this);
        }

        public void Pause() { Need(State.Started, State.Paused, State.Completed); if (_state == State.Started) Halt(State.Paused); }
        public void Stop() { Need(State.Prepared, State.Started, State.Paused, State.Stopped, State.Completed); Halt(State.Stopped); }
        public void SeekTo(int msec) { Need(State.Prepared, State.Started, State.Paused, State.Completed); _clock.Seek(msec); }
        public void Reset() { Halt(State.Idle); DataSource = null; _clock.Restart(); }
        public void Release() => Halt(State.End);

        void Halt(State to) { _state = to; _clock.Hold(); PlayingMedia.Remove(this); }

        /// <summary>
        /// Only this call completes playback: when the clock reaches PlayingMedia.Length the player
        /// stays Started and no Completion is raised, where Android completes when the media runs
        /// out.
        /// </summary>
        public void End()
        {
            if (_state != State.Started) return;
            _clock.Seek(PlayingMedia.Length);
            Halt(State.Completed);
            Host.Post(() => Completion?.Invoke(this, EventArgs.Empty));
        }
    }

    public enum RingtoneType { Ringtone = 1, Notification = 2, Alarm = 4, All = 7 }

    public static class RingtoneManager
    {
        /// <summary>
        /// Whole values are compared, so any type but Notification or Alarm, a mix of bits or 0
        /// included, gives the ringtone URI, where Android tests the bits in turn, ringtone first,
        /// and gives null when none is set.
        /// </summary>
        public static Android.Net.Uri GetDefaultUri(RingtoneType type) =>
            Android.Net.Uri.Parse("content://settings/system/" + (type == RingtoneType.Notification ? "notification_sound" : type == RingtoneType.Alarm ? "alarm_alert" : "ringtone"));
    }
}

namespace Android.Media.Audiofx
{
    public abstract class AudioEffect : Java.Lang.Object { }
}

namespace Android.Widget
{
    using Android.Media;

    public partial class VideoView : View, MediaController.IMediaPlayerControl, IPlayingMedia
    {
        readonly MediaClock _clock = new MediaClock();
        bool _prepared, _playing, _wantPlay;
        int _opened;
        public VideoView(Context context) : base(context) { }
        public VideoView(Context context, Android.Util.IAttributeSet attrs) : base(context) { }
        public Android.Net.Uri VideoUri { get; private set; }
        public MediaController MediaController { get; private set; }
        public event EventHandler Prepared, Completion;

        public bool IsPlaying => _playing;
        public int Duration => _prepared ? PlayingMedia.Length : -1;
        public int CurrentPosition => _prepared ? _clock.Position : 0;
        public int BufferPercentage => _prepared ? 100 : 0;
        public string PlayingSource => VideoUri?.ToString();

        // Opening is asynchronous as on Android: Prepared comes later on the UI thread.
        public void SetVideoURI(Android.Net.Uri uri)
        {
            Halt();
            VideoUri = uri;
            _prepared = false;
            _clock.Restart();
            int opened = ++_opened;
            PlayingMedia.Later(() =>
            {
                if (opened != _opened) return;
                _prepared = true;
                Prepared?.Invoke(this, EventArgs.Empty);
                if (_wantPlay) Start();
            });
        }

        public void SetMediaController(MediaController controller) { MediaController = controller; controller?.SetMediaPlayer(this); }

        public void Start()
        {
            _wantPlay = true;
            if (!_prepared || _playing) return;
            if (_clock.Position >= PlayingMedia.Length) _clock.Restart();
            _playing = true;
            _clock.Run();
            PlayingMedia.Add(this);
        }

        public void Pause() { _wantPlay = false; Halt(); }
        public void SeekTo(int msec) => _clock.Seek(msec);
        void Halt() { _playing = false; _clock.Hold(); PlayingMedia.Remove(this); }

        /// <summary>
        /// As in MediaPlayer, a clip ends only through this call, where on Android the view
        /// completes by itself at the end of the media.
        /// </summary>
        public void End()
        {
            if (!_playing) return;
            _clock.Seek(PlayingMedia.Length);
            _wantPlay = false;
            Halt();
            Host.Post(() => Completion?.Invoke(this, EventArgs.Empty));
        }
    }

    // The playback controls: they remember their player and anchor and whether they are showing.
    public partial class MediaController : FrameLayout
    {
        public interface IMediaPlayerControl
        {
            bool IsPlaying { get; }
            int Duration { get; }
            int CurrentPosition { get; }
            int BufferPercentage { get; }
            void Start();
            void Pause();
            void SeekTo(int pos);
        }

        public MediaController(Context context) : base(context) { }
        public MediaController(Context context, Android.Util.IAttributeSet attrs) : base(context) { }
        public IMediaPlayerControl Player { get; private set; }
        public View Anchor { get; private set; }
        public bool IsShowing { get; private set; }
        public void SetMediaPlayer(IMediaPlayerControl player) => Player = player;
        public void SetAnchorView(View view) => Anchor = view;
        /// <summary>
        /// Nothing is drawn and nothing hides the controls again, where Android's show() hides them
        /// after about three seconds.
        /// </summary>
        public void Show() => IsShowing = true;
    }
}
