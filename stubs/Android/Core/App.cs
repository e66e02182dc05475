// Stand-in for Android's Application and Activity (Android.App): the lifecycle is run by Host (the device's activity manager).
using System;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public partial class Application : ContextWrapper
    {
        /// <summary>
        /// When no app object is set, a plain Application is made and kept without any OnCreate
        /// call, unlike Android, which creates and starts the app's own Application before any
        /// activity.
        /// </summary>
        public static Context Context => Host.App ??= new Application();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; } = Android.Content.PM.ScreenOrientation.Unspecified;
    }

    public partial class Activity : ContextWrapper
    {
        Intent _intent;
        ViewGroup _content;
        string _title;
        public Activity Parent { get; private set; }
        public bool IsFinishing { get; private set; }
        public bool IsDestroyed { get; private set; }
        public string State { get; private set; } = "new";
        public virtual Intent Intent { get => _intent; set => _intent = value; }
        public ViewGroup ContentRoot => _content ??= new Android.Widget.FrameLayout(this);
        ActivityAttribute Attribute => GetType().GetCustomAttribute<ActivityAttribute>();
        public bool NoHistory => Attribute?.NoHistory == true;
        public string Title { get => _title ?? Attribute?.Label ?? Host.AppLabel; set => _title = value; }
        public string TitleFormatted { get => Title; set => Title = value; }
        public void SetTitle(int resId) => Title = GetString(resId);

        public void Attach(Intent intent, Activity parent) { _intent = intent ?? new Intent(); Parent = parent; }
        /// <summary>
        /// savedInstanceState is always null here, so no activity state is restored, unlike Android
        /// after a configuration change or process restart.
        /// </summary>
        public void DispatchCreate() { State = "created"; OnCreate(null); }
        public void DispatchStart() { State = "started"; OnStart(); }
        public void DispatchRestart() => OnRestart();
        public void DispatchResume() { State = "resumed"; OnResume(); }
        public void DispatchPause() { State = "paused"; OnPause(); }
        public void DispatchStop() { State = "stopped"; OnStop(); }
        public void DispatchDestroy() { State = "destroyed"; IsDestroyed = true; OnDestroy(); }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        public virtual void OnBackPressed() => Finish();
        public virtual void Finish() { IsFinishing = true; Host.Finish(this); }

        public virtual void SetContentView(int layoutResId)
        {
            ContentRoot.RemoveAllViews();
            LayoutInflater.Inflate(layoutResId, ContentRoot);
        }
        public virtual void SetContentView(View view)
        {
            ContentRoot.RemoveAllViews();
            ContentRoot.AddView(view);
        }
        public virtual View FindViewById(int id) => ContentRoot.FindViewById(id) ?? _window?.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;
        // Posted to the UI thread of the device the activity runs on: once that device is stopped, its timers reach no other.
        readonly System.Threading.SynchronizationContext _ui = Host.UiContext;
        public void RunOnUiThread(Action action) => Host.Post(action, _ui);
        public override void StartActivity(Intent intent) => Host.StartActivity(this, intent);
    }
}
