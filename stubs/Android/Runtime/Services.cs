// Stand-in for Android's system service registry (Android.Runtime): how Context.GetSystemService makes the app-side services.
using System.Runtime.CompilerServices;
using Android.Content;

namespace Android.Runtime
{
    static class AppServices
    {
        [ModuleInitializer]
        internal static void Register()
        {
            var f = Context.ServiceFactories;
            f[Context.NotificationService] = c => new Android.App.NotificationManager();
            f[Context.ConnectivityService] = c => new Android.Net.ConnectivityManager();
            f[Context.ClipboardService] = c => new ClipboardManager();
        }
    }
}
