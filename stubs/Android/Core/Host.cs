// Stand-in for the Android runtime and system server (Android.Runtime): the device-side state that the framework stand-ins share.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;

namespace Android.Runtime
{
    public static class Host
    {
        public static string DataDir = Path.Combine(Path.GetTempPath(), "android-device");
        public static string ResourcesDir = AppContext.BaseDirectory;
        public static Type ResourceType;
        public static Assembly AppAssembly;
        public static string PackageName = "", AppLabel = "", Model = "Device";
        public static bool IsConnected = true;
        public static int WidthPixels = 1080, HeightPixels = 1920;
        public static float Density = 3;
        public static Application App;
        public static readonly List<Activity> Stack = new List<Activity>();
        public static readonly List<string> Shown = new List<string>();
        public static readonly List<Intent> ExternalIntents = new List<Intent>();
        public static readonly List<Notification> Notifications = new List<Notification>();
        public static readonly List<object> Windows = new List<object>();
        public static System.Threading.SynchronizationContext UiContext;
        // Runs work on the UI thread (the current device's, or the given one): posted when called from another thread, else at once.
        public static void Post(Action action, System.Threading.SynchronizationContext ui = null)
        {
            ui ??= UiContext;
            if (ui == null || System.Threading.SynchronizationContext.Current == ui) action(); else ui.Post(_ => action(), null);
        }
        public static Activity Top => Stack.Count > 0 ? Stack[Stack.Count - 1] : null;

        public static string FilesDir => Dir("Documents");
        public static string Dir(string name) { var d = Path.Combine(DataDir, name); Directory.CreateDirectory(d); return d; }

        public static void Show(string what) => Shown.Add(what);

        // Looks a resource id up in the app's Resource class: returns (kind, name) or null.
        public static Tuple<string, string> ResourceName(int id)
        {
            if (ResourceType == null) return null;
            foreach (var kind in ResourceType.GetNestedTypes())
                foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Static))
                    if (f.FieldType == typeof(int) && (int)f.GetValue(null) == id) return Tuple.Create(kind.Name, f.Name);
            return null;
        }

        public static int ResourceId(string kind, string name)
        {
            var f = ResourceType?.GetNestedType(kind)?.GetField(name, BindingFlags.Public | BindingFlags.Static);
            return f == null ? 0 : (int)f.GetValue(null);
        }

        public static string ResourceFile(string folder, int id)
        {
            var n = ResourceName(id);
            return n == null ? null : Path.Combine(ResourcesDir, "Resources", folder, n.Item2 + ".xml");
        }

        // Starts an activity of the app as Android's activity manager would; an intent that no activity
        // of the app handles is kept to be shown.
        public static void StartActivity(Context from, Intent intent)
        {
            var type = intent.ComponentType;
            // An intent naming no activity class is only recorded: it is not matched against any
            // intent filter, and no ActivityNotFoundException is thrown, unlike Android.
            if (type == null || !typeof(Activity).IsAssignableFrom(type)) { ExternalIntents.Add(intent); return; }
            var current = Top;
            // Only the ClearTop flag is read here; SingleTop, NewTask, NoHistory and the other
            // flags change nothing.
            if ((intent.Flags & ActivityFlags.ClearTop) != 0)
            {
                int at = Stack.FindLastIndex(a => a.GetType() == type);
                if (at >= 0) while (Stack.Count > at) Pop(Stack[Stack.Count - 1]);
            }
            current = Top?.State == "stopped" ? null : Top; // one ClearTop uncovers is already stopped
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Attach(intent, null);
            current?.DispatchPause();
            Stack.Add(activity);
            activity.DispatchCreate();
            if (activity.IsFinishing) { Stack.Remove(activity); activity.DispatchDestroy(); current?.DispatchResume(); return; }
            activity.DispatchStart();
            activity.DispatchResume();
            if (!activity.IsFinishing) activity.CreateOptionsMenu();
            if (current != null && Stack.Contains(current))
            {
                current.DispatchStop();
                if (current.NoHistory) { Stack.Remove(current); current.DispatchDestroy(); }
            }
        }

        public static void Finish(Activity activity)
        {
            if (activity.Parent != null) { activity.Parent.Finish(); return; }
            if (!Stack.Contains(activity)) return;
            bool wasTop = Top == activity;
            Pop(activity);
            if (wasTop && Top != null) { Top.DispatchRestart(); Top.DispatchStart(); Top.DispatchResume(); }
        }

        static void Pop(Activity activity)
        {
            if (Top == activity) activity.DispatchPause();
            activity.DispatchStop();
            Stack.Remove(activity);
            activity.DispatchDestroy();
        }
    }

    public static class ResourceIdManager
    {
        static bool _done;
        public static void UpdateIdValues()
        {
            if (_done || Host.ResourceType == null) return;
            _done = true;
            Host.ResourceType.GetMethod("UpdateIdValues")?.Invoke(null, null);
        }
    }
}
