// Stand-in for Android's Context services beyond the core (Android.Content, .PM, .Res): package info, configuration, services, receivers, clipboard.
using System;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Content
{
    public abstract partial class Context
    {
        public virtual PackageManager PackageManager => PackageManager.Instance;
        public virtual ApplicationInfo ApplicationInfo => new ApplicationInfo { PackageName = PackageName, NonLocalizedLabel = Host.AppLabel };
        // The app declares no services: as Android does for an intent no service matches, it logs and returns null.
        public virtual ComponentName StartService(Intent service)
        {
            Android.Util.Log.Warn("ActivityManager", "Unable to start service Intent { " + service + " }: not found");
            return null;
        }
    }

    /// <summary>
    /// Carries no package or class name, unlike Android's ComponentName, which holds both.
    /// </summary>
    public class ComponentName : Java.Lang.Object { }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class BroadcastReceiverAttribute : Attribute { }

    /// <summary>
    /// The text is only kept on this object, unlike Android's ClipboardManager, which sets the
    /// system clipboard that other apps read.
    /// </summary>
    public class ClipboardManager : Java.Lang.Object
    {
        public string Text { get; set; }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
    }
}

namespace Android.Content.PM
{
    public class ApplicationInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string NonLocalizedLabel { get; set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        public static readonly PackageManager Instance = new PackageManager();
        public string GetApplicationLabel(ApplicationInfo info) => info.NonLocalizedLabel;
    }
}

namespace Android.Content.Res
{
    public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2 }

    // One colour for every state: what ValueOf makes.
    public class ColorStateList : Java.Lang.Object
    {
        ColorStateList(Android.Graphics.Color color) { DefaultColor = color; }
        public static ColorStateList ValueOf(Android.Graphics.Color color) => new ColorStateList(color);
        public Android.Graphics.Color DefaultColor { get; }
    }

    public class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; }
    }

    public partial class Resources
    {
        // The display's shape gives the orientation; the top activity's requested orientation turns the display.
        public Configuration Configuration
        {
            get
            {
                var asked = Host.Top?.RequestedOrientation ?? ScreenOrientation.Unspecified;
                var o = asked == ScreenOrientation.Landscape ? Orientation.Landscape : asked == ScreenOrientation.Portrait ? Orientation.Portrait
                    : Host.WidthPixels > Host.HeightPixels ? Orientation.Landscape : Orientation.Portrait;
                return new Configuration { Orientation = o };
            }
        }
    }
}
