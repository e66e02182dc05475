// Stand-in for framework namespaces the code imports without calling anything in them: one real type each, so the namespace exists.
namespace Android.Telephony { public class TelephonyManager : Java.Lang.Object { } }
namespace Android.Locations { public class LocationManager : Java.Lang.Object { } }
namespace Android.Preferences { public class PreferenceManager : Java.Lang.Object { } }
namespace Android.Hardware { public class SensorManager : Java.Lang.Object { } }
namespace Android.Hardware.Input { public class InputManager : Java.Lang.Object { } }
namespace Android.Service.Wallpaper { public abstract class WallpaperService : Java.Lang.Object { } }
namespace Android.InputMethodServices { public class Keyboard : Java.Lang.Object { } }
namespace Android.Renderscripts { public class RenderScript : Java.Lang.Object { } }
namespace Android.Net.Wifi { public class WifiManager : Java.Lang.Object { } }
namespace Android.Database { public interface ICursor { } }
namespace Android.Database.Sqlite { public class SQLiteDatabase : Java.Lang.Object { } }
namespace Java.Util { public class UUID : Java.Lang.Object { } }
namespace Java.Util.Zip { public class CRC32 : Java.Lang.Object { } }
namespace Java.Net { public class URLEncoder : Java.Lang.Object { } }
namespace Java.Text { public class SimpleDateFormat : Java.Lang.Object { } }
namespace Java.Interop { [System.AttributeUsage(System.AttributeTargets.Method)] public class ExportAttribute : System.Attribute { } }
namespace Java.Security { public abstract class MessageDigest : Java.Lang.Object { } }
namespace Java.Security.Cert { public class CertificateFactory : Java.Lang.Object { } }
namespace Javax.Security.Auth { public interface IDestroyable { } }
namespace Android.Support.V4.Widget { public class ViewDragHelper : Java.Lang.Object { } }
namespace Android.Support.V4.View { public static class ViewCompat { } }
