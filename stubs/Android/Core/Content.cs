// Stand-in for Android's Context, Intent and shared preferences (Android.Content): state kept in memory and under the device's data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    public enum FileCreationMode { Private = 0, Append = 32768, WorldReadable = 1, WorldWriteable = 2 }

    [Flags]
    public enum ActivityFlags { ClearTop = 0x4000000, NewTask = 0x10000000, SingleTop = 0x20000000, NoHistory = 0x40000000, ClearTask = 0x8000, ClearWhenTaskReset = 0x80000, ReorderToFront = 0x20000, GrantReadUriPermission = 1 }

    public abstract partial class Context : Java.Lang.Object
    {
        public const string NotificationService = "notification", ConnectivityService = "connectivity", LayoutInflaterService = "layout_inflater",
            WindowService = "window", InputMethodService = "input_method", AudioService = "audio", TelephonyService = "phone",
            LocationService = "location", ClipboardService = "clipboard", WifiService = "wifi", ActivityService = "activity",
            DownloadService = "download", SearchService = "search", VibratorService = "vibrator", PowerService = "power";

        static readonly Dictionary<string, object> _services = new Dictionary<string, object>();
        static Resources _resources;
        public virtual Resources Resources => _resources ??= new Resources();
        public virtual AssetManager Assets => Resources.Assets;
        public virtual Context ApplicationContext => Android.App.Application.Context;
        public virtual string PackageName => Host.PackageName;
        /// <summary>
        /// Points at a Documents folder under the device's data folder, unlike Android, which uses
        /// the app's files folder.
        /// </summary>
        public virtual Java.IO.File FilesDir => new Java.IO.File(Host.FilesDir);
        public virtual ContentResolver ContentResolver => ContentResolver.Instance;
        public virtual Android.Views.LayoutInflater LayoutInflater => Android.Views.LayoutInflater.From(this);

        public string GetString(int resId) => Resources.GetString(resId);
        public string GetString(int resId, params object[] args) => string.Format(Resources.GetString(resId), args);
        public virtual void StartActivity(Intent intent) => Host.StartActivity(this, intent);
        public void StartActivity(Type type) => StartActivity(new Intent(this, type));

        // Services are made once per device and kept; each stand-in's class registers how it is made.
        public static readonly Dictionary<string, Func<Context, object>> ServiceFactories = new Dictionary<string, Func<Context, object>>();
        public virtual Java.Lang.Object GetSystemService(string name)
        {
            if (!_services.TryGetValue(name, out var s) && ServiceFactories.TryGetValue(name, out var make))
                _services[name] = s = make(this);
            return s as Java.Lang.Object;
        }

        /// <summary>
        /// The mode is ignored, unlike Android, whose newer releases reject WorldReadable and
        /// WorldWriteable.
        /// </summary>
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Open(name);
        public virtual Java.IO.File GetDir(string name, FileCreationMode mode) => new Java.IO.File(Host.Dir("app_" + name));
    }

    public class ContextWrapper : Context { }

    public class Intent : Java.Lang.Object
    {
        public const string ActionSend = "android.intent.action.SEND", ActionView = "android.intent.action.VIEW", ActionGetContent = "android.intent.action.GET_CONTENT",
            ActionMain = "android.intent.action.MAIN", ActionDial = "android.intent.action.DIAL", ActionChooser = "android.intent.action.CHOOSER",
            ExtraEmail = "android.intent.extra.EMAIL", ExtraSubject = "android.intent.extra.SUBJECT", ExtraText = "android.intent.extra.TEXT",
            ExtraStream = "android.intent.extra.STREAM", ExtraIntent = "android.intent.extra.INTENT", ExtraTitle = "android.intent.extra.TITLE",
            CategoryLauncher = "android.intent.category.LAUNCHER", CategoryHome = "android.intent.category.HOME", CategoryOpenable = "android.intent.category.OPENABLE";

        public Bundle Extras { get; private set; } = new Bundle();
        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; set; }
        public ActivityFlags Flags { get; set; }
        public Type ComponentType { get; set; }
        public List<string> Categories { get; } = new List<string>();

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context context, Type type) { ComponentType = type; }

        public Intent PutExtra(string key, string value) { Extras.PutString(key, value); return this; }
        public Intent PutExtra(string key, string[] value) { Extras.Put(key, value); return this; }
        public Intent PutExtra(string key, int value) { Extras.Put(key, value); return this; }
        public Intent PutExtra(string key, long value) { Extras.Put(key, value); return this; }
        public Intent PutExtra(string key, bool value) { Extras.Put(key, value); return this; }
        public Intent PutExtra(string key, float value) { Extras.Put(key, value); return this; }
        public Intent PutExtra(string key, double value) { Extras.Put(key, value); return this; }
        public Intent PutExtra(string key, Bundle value) { Extras.Put(key, value); return this; }
        public Intent PutExtra(string key, Java.Lang.Object value) { Extras.Put(key, value); return this; }
        public string GetStringExtra(string key) => Extras.GetString(key);
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent AddCategory(string category) { Categories.Add(category); return this; }
        public static Intent CreateChooser(Intent target, string title) { var i = new Intent(ActionChooser); i.Extras.Put(ExtraIntent, target); i.Extras.PutString(ExtraTitle, title); return i; }

        /// <summary>
        /// Joins the parts with spaces and skips nulls: SEND with type text/plain and extra text
        /// "hi" gives "android.intent.action.SEND text/plain android.intent.extra.TEXT=hi". Android
        /// instead labels each part (act=, typ=) and shows only "(has extras)".
        /// </summary>
        public override string ToString()
        {
            var parts = new List<string> { Action ?? ComponentType?.Name };
            if (Data != null) parts.Add(Data.ToString());
            if (Type != null) parts.Add(Type);
            foreach (var k in Extras.KeySet) parts.Add(k + "=" + (Extras.Get(k) is Intent inner ? "[" + inner + "]" : Extras.Get(k) is string[] a ? string.Join(",", a) : Extras.Get(k)));
            return string.Join(" ", parts.Where(p => p != null));
        }
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor PutFloat(string key, float value);
        ISharedPreferencesEditor Remove(string key);
        ISharedPreferencesEditor Clear();
        bool Commit();
        void Apply();
    }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        bool GetBoolean(string key, bool defValue);
        int GetInt(string key, int defValue);
        long GetLong(string key, long defValue);
        float GetFloat(string key, float defValue);
        bool Contains(string key);
        IDictionary<string, object> All { get; }
        ISharedPreferencesEditor Edit();
    }

    // One XML file per name under shared_prefs/, as Android keeps them.
    class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
    {
        static readonly Dictionary<string, SharedPreferences> _open = new Dictionary<string, SharedPreferences>();
        readonly string _path;
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        readonly Dictionary<string, object> _pending = new Dictionary<string, object>();
        static readonly object Removed = new object();

        public static SharedPreferences Open(string name)
        {
            var path = Path.Combine(Host.Dir("shared_prefs"), name + ".xml");
            lock (_open)
            {
                if (!_open.TryGetValue(path, out var p)) _open[path] = p = new SharedPreferences(path);
                return p;
            }
        }

        SharedPreferences(string path)
        {
            _path = path;
            if (!File.Exists(path)) return;
            foreach (var e in XDocument.Load(path).Root.Elements())
            {
                string key = (string)e.Attribute("name"), v = (string)e.Attribute("value") ?? e.Value;
                _values[key] = e.Name.LocalName switch
                {
                    "boolean" => bool.Parse(v), "int" => int.Parse(v), "long" => long.Parse(v),
                    "float" => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture), _ => (object)v
                };
            }
        }

        /// <summary>
        /// A stored value of another type gives defValue, unlike Android, which throws
        /// ClassCastException; an int stored under a key read with GetLong also gives defValue.
        /// </summary>
        T Get<T>(string key, T defValue) { lock (this) return _values.TryGetValue(key, out var v) && v is T t ? t : defValue; }
        public string GetString(string key, string defValue) => Get(key, defValue);
        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
        public int GetInt(string key, int defValue) => Get(key, defValue);
        public long GetLong(string key, long defValue) => Get(key, defValue);
        public float GetFloat(string key, float defValue) => Get(key, defValue);
        public bool Contains(string key) { lock (this) return _values.ContainsKey(key); }
        public IDictionary<string, object> All { get { lock (this) return new Dictionary<string, object>(_values); } }
        /// <summary>
        /// Every Edit call returns this same object, so uncommitted puts from separate editors are
        /// committed together, unlike Android, where each Edit gives a new editor.
        /// </summary>
        public ISharedPreferencesEditor Edit() => this;

        ISharedPreferencesEditor Put(string key, object value) { lock (this) _pending[key] = value; return this; }
        public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
        public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
        public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
        public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);
        public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);
        public ISharedPreferencesEditor Remove(string key) => Put(key, Removed);
        /// <summary>
        /// Only keys committed so far are marked, and later puts still apply; Android applies clear
        /// before every put of the editor, whatever the call order.
        /// </summary>
        public ISharedPreferencesEditor Clear() { lock (this) { foreach (var k in _values.Keys) _pending[k] = Removed; } return this; }
        /// <summary>
        /// Writes the file at once, unlike Android, which writes to disk in the background.
        /// </summary>
        public void Apply() => Commit();

        public bool Commit()
        {
            lock (this)
            {
                foreach (var kv in _pending)
                    if (kv.Value == Removed || kv.Value == null) _values.Remove(kv.Key); else _values[kv.Key] = kv.Value;
                _pending.Clear();
                var root = new XElement("map", _values.Select(kv => kv.Value is string s
                    ? new XElement("string", new XAttribute("name", kv.Key), s)
                    : new XElement(kv.Value is bool ? "boolean" : kv.Value is int ? "int" : kv.Value is long ? "long" : "float",
                        new XAttribute("name", kv.Key), new XAttribute("value", kv.Value is bool b ? (b ? "true" : "false") : Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture)))));
                new XDocument(root).Save(_path);
                return true;
            }
        }
    }

    public class ContentResolver : Java.Lang.Object
    {
        public static readonly ContentResolver Instance = new ContentResolver();
        /// <summary>
        /// Reads the URI's path as a local file; content URIs are not resolved through a provider,
        /// as Android does.
        /// </summary>
        public Stream OpenInputStream(Android.Net.Uri uri) => File.OpenRead(uri.Path);
    }
}
