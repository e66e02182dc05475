// Stand-in for Android's activity groups (Android.App: LocalActivityManager, ActivityGroup, TabActivity): each tab's Intent runs as an embedded activity, created when its tab is first shown.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class LocalActivityManager : Java.Lang.Object
    {
        readonly Activity _parent;
        readonly Dictionary<string, Activity> _activities = new Dictionary<string, Activity>();
        bool _resumed;
        public LocalActivityManager(Activity parent, bool singleMode) { _parent = parent; }
        public Activity CurrentActivity { get; private set; }
        public string CurrentId { get; private set; }
        public Activity GetActivity(string id) => _activities.TryGetValue(id, out var a) ? a : null;

        static bool FilterEquals(Intent a, Intent b) => a.Action == b.Action && a.ComponentType == b.ComponentType && a.Type == b.Type
            && a.Data?.ToString() == b.Data?.ToString() && a.Categories.SequenceEqual(b.Categories);

        // Shows the activity kept under id: the same intent resumes it; another intent, or ClearTop, replaces it with a new one.
        public Window StartActivity(string id, Intent intent)
        {
            if (_activities.TryGetValue(id, out var old) && (old.IsDestroyed || !FilterEquals(old.Intent, intent) || (intent.Flags & ActivityFlags.ClearTop) != 0))
            {
                DestroyActivity(id, true);
                old = null;
            }
            if (CurrentActivity != null && CurrentActivity != old && CurrentActivity.State == "resumed") CurrentActivity.DispatchPause();
            var activity = old;
            if (activity == null)
            {
                activity = (Activity)Activator.CreateInstance(intent.ComponentType);
                activity.Attach(intent, _parent);
                _activities[id] = activity;
                activity.DispatchCreate();
            }
            CurrentActivity = activity;
            CurrentId = id;
            if (_resumed) Resume(activity);
            return activity.Window;
        }

        static void Resume(Activity a)
        {
            if (a.State == "resumed") return;
            if (a.State != "paused") a.DispatchStart();
            a.DispatchResume();
        }

        public Window DestroyActivity(string id, bool finish)
        {
            if (!_activities.TryGetValue(id, out var a)) return null;
            _activities.Remove(id);
            if (a.State == "resumed") a.DispatchPause();
            if (a.State == "paused" || a.State == "started") a.DispatchStop();
            if (!a.IsDestroyed) a.DispatchDestroy();
            if (CurrentActivity == a) { CurrentActivity = null; CurrentId = null; }
            return a.Window;
        }

        public void DispatchResume()
        {
            _resumed = true;
            if (CurrentActivity != null) Resume(CurrentActivity);
        }
        public void DispatchPause(bool finishing)
        {
            _resumed = false;
            foreach (var a in _activities.Values.Where(a => a.State == "resumed").ToList()) a.DispatchPause();
        }
        public void DispatchStop()
        {
            foreach (var a in _activities.Values.Where(a => a.State == "paused" || a.State == "started").ToList()) a.DispatchStop();
        }
        public void DispatchDestroy(bool finishing)
        {
            foreach (var id in _activities.Keys.ToList()) DestroyActivity(id, finishing);
        }
    }

    public class ActivityGroup : Activity
    {
        LocalActivityManager _lam;
        public LocalActivityManager LocalActivityManager => _lam ??= new LocalActivityManager(this, true);
        public Activity CurrentActivity => LocalActivityManager.CurrentActivity;
        protected override void OnResume() { base.OnResume(); LocalActivityManager.DispatchResume(); }
        protected override void OnPause() { base.OnPause(); LocalActivityManager.DispatchPause(IsFinishing); }
        protected override void OnStop() { base.OnStop(); LocalActivityManager.DispatchStop(); }
        protected override void OnDestroy() { base.OnDestroy(); LocalActivityManager.DispatchDestroy(IsFinishing); }
    }

    // The tab screen: its TabHost is the one in its content (a plain one is made when it has none yet; a replaced content keeps the old one).
    public class TabActivity : ActivityGroup
    {
        TabHost _host;
        TabHost.TabSpec _justShown;

        public TabHost TabHost
        {
            get
            {
                var host = ContentRoot.Walk().OfType<TabHost>().FirstOrDefault() ?? _host;
                if (host == null) { host = new TabHost(this); host.Setup(); SetContentView(host); }
                if (host != _host) { _host = host; host.IntentContent = ShowTab; host.TabChanged += OnTabChanged; }
                return host;
            }
        }

        // A tab shown for the first time: its intent's activity is created under the tab's tag.
        View ShowTab(TabHost.TabSpec spec)
        {
            LocalActivityManager.StartActivity(spec.Tag, spec.Content);
            _justShown = spec;
            return CurrentActivity.ContentRoot;
        }

        // A tab shown again: as Android does each time a tab is shown, its activity is started again under its tag,
        // which resumes the kept one, or makes a new one when the intent asks for ClearTop.
        void OnTabChanged(object sender, TabHost.TabChangeEventArgs e)
        {
            var spec = _host.Tabs[_host.CurrentTab];
            if (spec == _justShown || spec.Content == null) { _justShown = null; return; }
            LocalActivityManager.StartActivity(spec.Tag, spec.Content);
            var view = CurrentActivity.ContentRoot;
            if (spec.ContentView == view) return;
            spec.ContentView = view;
            _host.TabContentView.RemoveAllViews();
            _host.TabContentView.AddView(view);
        }
    }
}
