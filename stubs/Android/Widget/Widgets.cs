// Stand-in for Android's layouts, bars, toasts, popups and tabs (Android.Widget): plain state and events, no drawing.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class FrameLayout
    {
        public new partial class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public GravityFlags Gravity { get; set; }
        }
    }

    public partial class LinearLayout : ViewGroup
    {
        public new partial class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
        }
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context) { }
        public Orientation Orientation { get; set; }
        public GravityFlags Gravity { get; private set; }
        public void SetGravity(GravityFlags gravity) => Gravity = gravity;
        public void SetHorizontalGravity(GravityFlags g) => Gravity = (Gravity & ~GravityFlags.FillHorizontal) | (g & GravityFlags.FillHorizontal);
        public void SetVerticalGravity(GravityFlags g) => Gravity = (Gravity & ~GravityFlags.FillVertical) | (g & GravityFlags.FillVertical);
    }

    public partial class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context) { }
    }

    public partial class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context) { }
    }

    public partial class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context) { }
    }

    // Scrolls the text of a TextView: kept, nothing moves.
    public partial class Scroller : Java.Lang.Object
    {
        public Scroller(Context context) { }
    }

    public partial class TextView
    {
        public Scroller Scroller { get; private set; }
        public void SetScroller(Scroller s) => Scroller = s;
    }

    public partial class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context) { }
        int _progress, _max = 100;
        public int Max { get => _max; set { _max = Math.Max(0, value); if (_progress > _max) SetProgress(_max, false); } }
        public int SecondaryProgress { get; set; }
        public int Progress { get => _progress; set => SetProgress(value, false); }
        protected virtual void SetProgress(int value, bool fromUser) => _progress = Math.Clamp(value, 0, _max);
    }

    public abstract partial class AbsSeekBar : ProgressBar
    {
        protected AbsSeekBar(Context context) : base(context) { }
    }

    public partial class SeekBar : AbsSeekBar
    {
        public interface IOnSeekBarChangeListener
        {
            void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser);
            void OnStartTrackingTouch(SeekBar seekBar);
            void OnStopTrackingTouch(SeekBar seekBar);
        }
        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser) { SeekBar = seekBar; Progress = progress; FromUser = fromUser; }
            public SeekBar SeekBar { get; }
            public int Progress { get; }
            public bool FromUser { get; }
        }
        public class StartTrackingTouchEventArgs : EventArgs { public StartTrackingTouchEventArgs(SeekBar seekBar) { SeekBar = seekBar; } public SeekBar SeekBar { get; } }
        public class StopTrackingTouchEventArgs : EventArgs { public StopTrackingTouchEventArgs(SeekBar seekBar) { SeekBar = seekBar; } public SeekBar SeekBar { get; } }

        public SeekBar(Context context) : base(context) { }
        public SeekBar(Context context, IAttributeSet attrs) : base(context) { }
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        public event EventHandler<StartTrackingTouchEventArgs> StartTrackingTouch;
        public event EventHandler<StopTrackingTouchEventArgs> StopTrackingTouch;
        /// <summary>
        /// Each call adds the listener's handlers to the events, so an earlier listener keeps being
        /// called, unlike Android, where a new listener replaces the old one; a null listener fails
        /// only when an event fires.
        /// </summary>
        public void SetOnSeekBarChangeListener(IOnSeekBarChangeListener l)
        {
            ProgressChanged += (s, e) => l.OnProgressChanged(this, e.Progress, e.FromUser);
            StartTrackingTouch += (s, e) => l.OnStartTrackingTouch(this);
            StopTrackingTouch += (s, e) => l.OnStopTrackingTouch(this);
        }
        protected override void SetProgress(int value, bool fromUser)
        {
            int old = Progress; base.SetProgress(value, fromUser);
            if (old != Progress) ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, Progress, fromUser));
        }
    }

    public partial class RatingBar : AbsSeekBar
    {
        public RatingBar(Context context) : base(context) { }
        public RatingBar(Context context, IAttributeSet attrs) : base(context) { }
        /// <summary>
        /// Rating is stored apart from Progress here, unlike Android, where setting the rating
        /// moves the progress.
        /// </summary>
        public float Rating { get; set; }
    }

    public enum ToastLength { Short = 0, Long = 1 }

    // A toast: Show records its text in Host.Shown, where the device prints it.
    public partial class Toast : Java.Lang.Object
    {
        public Toast(Context context) { Context = context; }
        public Context Context { get; }
        public string Text { get; private set; }
        public ToastLength Duration { get; set; }
        public GravityFlags Gravity { get; private set; }
        public View View { get; set; }
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context) { Text = text, Duration = duration };
        public static Toast MakeText(Context context, int resId, ToastLength duration) => MakeText(context, context.GetString(resId), duration);
        /// <summary>
        /// The offsets are ignored and only the gravity is kept.
        /// </summary>
        public void SetGravity(GravityFlags gravity, int xOffset, int yOffset) => Gravity = gravity;
        public void Show() => Host.Show(Text ?? string.Join(" ", View?.Walk().OfType<TextView>().Select(t => t.Text) ?? new string[0]));
    }

    // A popup window: while it shows it is in Host.Windows, which the device prints.
    public partial class PopupWindow : Java.Lang.Object
    {
        public PopupWindow(View contentView, int width, int height) { ContentView = contentView; Width = width; Height = height; }
        public View ContentView { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool Focusable { get; set; }
        public View Anchor { get; private set; }
        public bool IsShowing => Host.Windows.Contains(this);
        public event EventHandler DismissEvent;
        /// <summary>
        /// Gravity and offsets are ignored, and a popup that already shows takes parent as its new
        /// anchor, unlike Android, where showAtLocation does nothing while the popup shows.
        /// </summary>
        public void ShowAtLocation(View parent, GravityFlags gravity, int x, int y) => Open(parent);
        public void ShowAsDropDown(View anchor, int xoff, int yoff) { if (!IsShowing) Open(anchor); }
        // The popup joins the window of the view it is shown at: a view in no activity's window has no token to give it.
        void Open(View anchor)
        {
            var root = anchor;
            while (root?.Parent != null) root = root.Parent;
            if (!(root?.Context is Android.App.Activity a && !a.IsDestroyed && (root == a.ContentRoot || root == a.Window.TitleView)))
                throw new WindowManagerBadTokenException("Unable to add window -- token null is not valid; is your activity running?");
            Anchor = anchor;
            if (!IsShowing) Host.Windows.Add(this);
        }
        public void Dismiss() { if (Host.Windows.Remove(this)) DismissEvent?.Invoke(this, EventArgs.Empty); }
    }

    public partial class TabWidget : LinearLayout
    {
        public TabWidget(Context context) : base(context) { Id = Android.Resource.Id.Tabs; }
        public TabWidget(Context context, IAttributeSet attrs) : this(context) { }
    }

    // Tabs: each TabSpec has an indicator (a label or a view) in the TabWidget and, as content, an Intent.
    // Showing a tab for the first time asks IntentContent (set by TabActivity) for the view of the tab's activity.
    public partial class TabHost : FrameLayout
    {
        public class TabChangeEventArgs : EventArgs { public TabChangeEventArgs(string tabId) { TabId = tabId; } public string TabId { get; } }

        public partial class TabSpec : Java.Lang.Object
        {
            internal TabSpec(string tag) { Tag = tag; }
            public string Tag { get; }
            public string Label { get; private set; }
            public View IndicatorView { get; private set; }
            public Intent Content { get; private set; }
            internal View ContentView;
            public TabSpec SetIndicator(string label) { Label = label; return this; }
            public TabSpec SetIndicator(View view) { IndicatorView = view; return this; }
            public TabSpec SetContent(Intent intent) { Content = intent; return this; }
        }

        public TabHost(Context context) : base(context) { Id = Android.Resource.Id.Tabhost; }
        public TabHost(Context context, IAttributeSet attrs) : this(context) { }

        readonly List<TabSpec> _tabs = new List<TabSpec>();
        int _current = -1;
        public IReadOnlyList<TabSpec> Tabs => _tabs;
        public event EventHandler<TabChangeEventArgs> TabChanged;
        public Func<TabSpec, View> IntentContent { get; set; }
        public Action<TabSpec> TabClosed { get; set; }

        T Part<T>(int id, Func<T> make) where T : View
        {
            var v = FindViewById(id) as T;
            if (v == null) { v = make(); v.Id = id; AddView(v); }
            return v;
        }
        public TabWidget TabWidget => Part(Android.Resource.Id.Tabs, () => new TabWidget(Context));
        public FrameLayout TabContentView => Part(Android.Resource.Id.Tabcontent, () => new FrameLayout(Context));
        /// <summary>
        /// The TabWidget and TabContentView getters create a missing tab widget or content frame,
        /// so Setup never fails, unlike Android, whose setup throws when the host has no child with
        /// id tabs or tabcontent.
        /// </summary>
        public void Setup() { _ = TabWidget; _ = TabContentView; }

        public TabSpec NewTabSpec(string tag) => new TabSpec(tag);
        public void AddTab(TabSpec spec)
        {
            var indicator = spec.IndicatorView ?? DefaultIndicator(spec.Label);
            int index = _tabs.Count;
            indicator.Click += (s, e) => CurrentTab = index;
            TabWidget.AddView(indicator);
            _tabs.Add(spec);
            if (_current == -1) CurrentTab = 0;
        }
        // The default indicator for a label: a view holding a TextView with id Android.Resource.Id.Title.
        View DefaultIndicator(string label)
        {
            var box = new LinearLayout(Context) { Orientation = Orientation.Vertical };
            box.AddView(new TextView(Context) { Id = Android.Resource.Id.Title, Text = label ?? "" });
            return box;
        }
        public void ClearAllTabs()
        {
            TabWidget.RemoveAllViews();
            TabContentView.RemoveAllViews();
            _tabs.Clear();
            _current = -1;
        }

        public int CurrentTab
        {
            get => _current;
            set
            {
                if (value < 0 || value >= _tabs.Count || value == _current) return;
                if (_current >= 0) TabClosed?.Invoke(_tabs[_current]);
                _current = value;
                var spec = _tabs[value];
                // This stub takes tab content only as an Intent that IntentContent turns into a
                // view, unlike Android, which also takes a view id or a content factory.
                if (spec.ContentView == null && spec.Content != null && IntentContent != null) spec.ContentView = IntentContent(spec);
                TabContentView.RemoveAllViews();
                if (spec.ContentView != null) TabContentView.AddView(spec.ContentView);
                TabChanged?.Invoke(this, new TabChangeEventArgs(spec.Tag));
            }
        }
    }

    // VideoView and MediaController: see Media/Media.cs (the media stand-in).
}
