// Stand-in for Android's Bundle, Build and logging (Android.OS, Android.Util, Java.IO.File, Android.Net.Uri): plain values.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Runtime;

namespace Android.OS
{
    public partial class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        public Bundle() { }
        public ICollection<string> KeySet => _values.Keys;
        public bool ContainsKey(string key) => _values.ContainsKey(key);
        public object Get(string key) => _values.TryGetValue(key, out var v) ? v : null;
        public void Put(string key, object value) => _values[key] = value;
        public void PutString(string key, string value) => _values[key] = value;
        public void PutInt(string key, int value) => _values[key] = value;
        public void PutBoolean(string key, bool value) => _values[key] = value;
        /// <summary>
        /// Any stored value reads back as its text, so an int 5 gives "5", where Android's
        /// getString gives null for a value that is not a string.
        /// </summary>
        public string GetString(string key) => Get(key)?.ToString();
        public string GetString(string key, string defaultValue) => GetString(key) ?? defaultValue;
        public int GetInt(string key, int defaultValue = 0) => Get(key) is int i ? i : defaultValue;
        public bool GetBoolean(string key, bool defaultValue = false) => Get(key) is bool b ? b : defaultValue;
        public bool IsEmpty => _values.Count == 0;
    }

    public static partial class Build
    {
        public static string Model => Host.Model;
    }
}

namespace Android.Util
{
    public static class Log
    {
        /// <summary>
        /// Returns 0 and writes to standard error, where Android's Log methods return the number of
        /// bytes written.
        /// </summary>
        static int Write(string level, string tag, string msg) { Console.Error.WriteLine($"{level}/{tag}: {msg}"); return 0; }
        public static int Info(string tag, string msg) => Write("I", tag, msg);
        public static int Error(string tag, string msg) => Write("E", tag, msg);
        public static int Warn(string tag, string msg) => Write("W", tag, msg);
    }

    public partial class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels => Host.WidthPixels;
        public int HeightPixels => Host.HeightPixels;
        public float Density => Host.Density;
    }
}

namespace Java.IO
{
    public partial class File : Java.Lang.Object
    {
        public File(string path) { Path = path; }
        public File(string dir, string name) { Path = System.IO.Path.Combine(dir, name); }
        public File(File dir, string name) : this(dir.Path, name) { }
        public string Path { get; }
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
        public string Name => System.IO.Path.GetFileName(Path);
        public bool Exists() => System.IO.File.Exists(Path) || Directory.Exists(Path);
        /// <summary>
        /// A directory is removed with all its contents, where Java's delete returns false for a
        /// directory that is not empty.
        /// </summary>
        public bool Delete() { if (Directory.Exists(Path)) Directory.Delete(Path, true); else if (System.IO.File.Exists(Path)) System.IO.File.Delete(Path); else return false; return true; }
        public long Length() => System.IO.File.Exists(Path) ? new FileInfo(Path).Length : 0;
        public override string ToString() => Path;
    }
}

namespace Android.Net
{
    public partial class Uri : Java.Lang.Object
    {
        readonly System.Uri _uri;
        readonly string _text;
        Uri(string text) { _text = text; System.Uri.TryCreate(text, UriKind.Absolute, out _uri); }
        public static Uri Parse(string text) => new Uri(text);
        public string Scheme => _uri?.Scheme;
        public string Host => _uri?.Host;
        public string Path => _uri != null ? System.Uri.UnescapeDataString(_uri.AbsolutePath) : _text;
        public override string ToString() => _text;
    }
}
