// Stand-in for Android's resources and assets (Android.Content.Res): strings from Resources/values, assets from Assets/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Runtime;
using Android.Util;

namespace Android.Content.Res
{
    public partial class Resources : Java.Lang.Object
    {
        Dictionary<string, string> _strings;
        readonly DisplayMetrics _metrics = new DisplayMetrics();
        public DisplayMetrics DisplayMetrics => _metrics;
        public AssetManager Assets { get; } = new AssetManager();

        public class NotFoundException : Java.Lang.Exception { public NotFoundException(string message) : base(message) { } }

        Dictionary<string, string> Strings()
        {
            if (_strings != null) return _strings;
            var d = new Dictionary<string, string>();
            // Only Resources/values is read, never a qualified folder such as values-fr, and
            // element text stays raw, where Android's build resolves escapes such as \n.
            var dir = Path.Combine(Host.ResourcesDir, "Resources", "values");
            if (Directory.Exists(dir))
                foreach (var f in Directory.GetFiles(dir, "*.xml"))
                    foreach (var e in XDocument.Load(f).Root.Elements("string")) d[(string)e.Attribute("name")] = e.Value;
            return _strings = d;
        }

        public string GetString(int id)
        {
            var n = Host.ResourceName(id);
            if (n != null && Strings().TryGetValue(n.Item2, out var s)) return s;
            throw new NotFoundException("String resource ID #0x" + id.ToString("x"));
        }


        public int GetIdentifier(string name, string defType, string defPackage)
        {
            if (name.Contains("/")) { defType = name.Substring(0, name.IndexOf('/')).Split(':').Last(); name = name.Substring(name.IndexOf('/') + 1); }
            var kind = defType == "attr" ? "Attribute" : char.ToUpper(defType[0]) + defType.Substring(1);
            return Host.ResourceId(kind, name);
        }

    }

    public partial class AssetManager : Java.Lang.Object
    {
        public Stream Open(string name) => File.OpenRead(Path.Combine(Host.ResourcesDir, "Assets", name));
        public string[] List(string path)
        {
            var dir = Path.Combine(Host.ResourcesDir, "Assets", path);
            return Directory.Exists(dir) ? Directory.GetFileSystemEntries(dir).Select(Path.GetFileName).ToArray() : new string[0];
        }
    }
}
