// Stand-in for Android's views beyond the core (Android.Views): view events and listeners, layout params, keys, touches, the window and its manager; plain state, no drawing.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Graphics;
using Android.Runtime;

namespace Android.Views
{
    [Flags]
    public enum GravityFlags { NoGravity = 0, Left = 3, Right = 5, Top = 48, Bottom = 80, CenterHorizontal = 1, CenterVertical = 16, Center = 17, FillHorizontal = 7, FillVertical = 112, Fill = 119, Start = 8388611, End = 8388613 }
    public enum WindowFeatures { OptionsPanel = 0, NoTitle = 1, Progress = 2, LeftIcon = 3, RightIcon = 4, IndeterminateProgress = 5, ContextMenu = 6, CustomTitle = 7, ActionBar = 8 }
    [Flags]
    public enum WindowManagerFlags { KeepScreenOn = 128, Fullscreen = 1024, ForceNotFullscreen = 2048, Secure = 8192 }
    public enum KeyEventActions { Down = 0, Up = 1, Multiple = 2 }
    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4 }
    [Flags]
    public enum MetaKeyStates { None = 0, ShiftOn = 1, AltOn = 2 }
    /// <summary>
    /// Only some of Android's key codes are listed here; the ones listed keep Android's numbers.
    /// </summary>
    public enum Keycode
    {
        Unknown = 0, Home = 3, Back = 4, Call = 5, Num0 = 7, Num1 = 8, DpadUp = 19, DpadDown = 20, DpadLeft = 21, DpadRight = 22, DpadCenter = 23,
        VolumeUp = 24, VolumeDown = 25, Power = 26, Camera = 27, A = 29, Z = 54, ShiftLeft = 59, ShiftRight = 60, Tab = 61, Space = 62,
        Enter = 66, Del = 67, Menu = 82, Search = 84, MediaPlayPause = 85, MediaStop = 86, MediaNext = 87, MediaPrevious = 88,
        MediaRewind = 89, MediaFastForward = 90, MediaPlay = 126, MediaPause = 127
    }

    public partial class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
        public KeyEvent(long downTime, long eventTime, KeyEventActions action, Keycode code, int repeat, MetaKeyStates metaState = MetaKeyStates.None)
            : this(action, code) { RepeatCount = repeat; MetaState = metaState; }
        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
        public int RepeatCount { get; }
        public MetaKeyStates MetaState { get; }
        // Sends the key to a view, as the framework's key dispatch does.
        public bool Dispatch(View receiver) => receiver.DispatchKeyEvent(this);
        /// <summary>
        /// Prints only the action and key code, as in "Down A", far shorter than Android's KeyEvent
        /// text, which lists every field.
        /// </summary>
        public override string ToString() => Action + " " + KeyCode;
    }

    public partial class MotionEvent : Java.Lang.Object
    {
        public MotionEvent(MotionEventActions action, float x, float y) { Action = action; X = x; Y = y; }
        public MotionEventActions Action { get; }
        public float X { get; }
        public float Y { get; }
    }

    public partial class View
    {
        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }
        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
            public bool Handled { get; set; }
            public Keycode KeyCode { get; }
            public KeyEvent Event { get; }
        }

        public event EventHandler<TouchEventArgs> Touch;
        public event EventHandler<KeyEventArgs> KeyPress;

        // The device's key input on a view: raises its event; false when nothing handled it.
        public bool DispatchKeyEvent(KeyEvent e)
        {
            // A view group keeps the key for itself here, while Android hands it on to the focused
            // child. When no listener takes the key, Android also calls the view's own key
            // callbacks, which this stub never does.
            if (KeyPress == null) return false;
            var a = new KeyEventArgs(true, e.KeyCode, e); KeyPress(this, a); return a.Handled;
        }

        public Android.Content.Res.Resources Resources => Context.Resources;
        public bool Focusable { get; set; }
        public bool Clickable { get; set; }
        public bool IsFocused { get; private set; }
        public bool RequestFocus()
        {
            // Only the view's own flag and visibility count here. Android also weighs touch mode
            // and ancestors that block focus, and a view group may pass focus to a child.
            if (!Focusable || Visibility != ViewStates.Visible) return false;
            foreach (var v in RootView.Walk()) v.IsFocused = v == this;
            return true;
        }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public int[] Padding { get; private set; } = new int[4];
        public void SetPadding(int left, int top, int right, int bottom) => Padding = new[] { left, top, right, bottom };
        // Nothing is measured: a view's size is what its layout params fix in pixels, else 0.
        public int Width => LayoutParameters != null && LayoutParameters.Width > 0 ? LayoutParameters.Width : 0;
        public int Height => LayoutParameters != null && LayoutParameters.Height > 0 ? LayoutParameters.Height : 0;
        public ScrollbarStyles ScrollBarStyle { get; set; }
        public bool VerticalScrollBarEnabled { get; set; } = true;

        // Background: the last of colour or resource id that was set.
        public Color? BackgroundColor { get; private set; }
        public int BackgroundResource { get; private set; }
        public void SetBackgroundColor(Color color) { BackgroundColor = color; BackgroundResource = 0; }
        public void SetBackgroundResource(int resId) { BackgroundResource = resId; BackgroundColor = null; }

        // The token of the view's window, for the input method manager.
        public Java.Lang.Object WindowToken => RootView;
    }

    public enum ScrollbarStyles { InsideOverlay = 0, InsideInset = 16777216, OutsideOverlay = 33554432, OutsideInset = 50331648 }

    public partial class ViewGroup
    {
        public partial class LayoutParams : Java.Lang.Object
        {
            public const int FillParent = -1, MatchParent = -1, WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public LayoutParams(LayoutParams source) : this(source.Width, source.Height) { }
            public int Width { get; set; }
            public int Height { get; set; }
        }

        public partial class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public MarginLayoutParams(LayoutParams source) : base(source) { }
            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
            public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
        }

        public void AddView(View child, LayoutParams p) { child.LayoutParameters = p; AddView(child); }
    }

    public partial class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams(int width, int height) : base(width, height) { }
    }

    // An activity's window: its features and flags, and the custom title view it inflates.
    public partial class Window : Java.Lang.Object
    {
        public Window(Context context) { Context = context; }
        public Context Context { get; }
        public HashSet<WindowFeatures> Features { get; } = new HashSet<WindowFeatures>();
        public WindowManagerFlags Flags { get; private set; }
        public View TitleView { get; private set; }
        public int BackgroundResource { get; private set; }

        /// <summary>
        /// Always true here and accepted at any time, while Android throws if the content was
        /// already set.
        /// </summary>
        public bool RequestFeature(WindowFeatures feature) => Features.Add(feature) || true;
        public void SetFeatureInt(WindowFeatures feature, int value)
        {
            // Only a custom title does anything here; values for other features, such as progress,
            // are ignored.
            if (feature == WindowFeatures.CustomTitle) TitleView = LayoutInflater.From(Context).Inflate(value, null);
        }
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => Flags = (Flags & ~mask) | (flags & mask);
        public void AddFlags(WindowManagerFlags flags) => Flags |= flags;
        public void ClearFlags(WindowManagerFlags flags) => Flags &= ~flags;
        public void SetBackgroundDrawableResource(int resId) => BackgroundResource = resId;
        // The window's top view: here the activity's content root.
        public View DecorView => (Context as Android.App.Activity)?.ContentRoot;
        // Finds a view of the window's own (custom title) part; the activity's content is searched by the activity.
        public View FindViewById(int id) => TitleView?.FindViewById(id);
    }

    public interface IWindowManager { Display DefaultDisplay { get; } }

    public partial class WindowManagerImpl : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
    }

    // The device's screen: its size follows the device's display metrics.
    public partial class Display : Java.Lang.Object
    {
        public int Width => Host.WidthPixels;
        public int Height => Host.HeightPixels;
    }

    static class ViewServices
    {
        [ModuleInitializer]
        internal static void Register()
        {
            Context.ServiceFactories[Context.WindowService] = c => new WindowManagerImpl();
            Context.ServiceFactories[Context.LayoutInflaterService] = c => LayoutInflater.From(c);
            Context.ServiceFactories[Context.InputMethodService] = c => new Android.Views.InputMethods.InputMethodManager();
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction { Unspecified = 0, None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6, Previous = 7, ImeMaskAction = 255 }
    [Flags]
    public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }

    // The soft keyboard: none shows on the device, so there is none to hide.
    public partial class InputMethodManager : Java.Lang.Object
    {
        public bool HideSoftInputFromWindow(Java.Lang.Object windowToken, HideSoftInputFlags flags) => false;
    }
}

// Namespaces the code imports without calling anything in them: one real type each, so the namespace exists.
namespace Android.Views.Animations { public abstract class Animation : Java.Lang.Object { } }
namespace Android.Animation { public abstract class Animator : Java.Lang.Object { } }
