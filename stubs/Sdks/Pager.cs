// Stand-in for Cheesebaron.HorizontalPager and AuditApp (AuditApp.Android): a view group that keeps its current screen; a rating prompt shown as a dialog.
using System;
using Android.App;
using Android.Content;
using Android.Views;

namespace Cheesebaron.HorizontalPager
{
    // Holds one child per screen; the current one is what a swipe would show.
    public class HorizontalPager : ViewGroup
    {
        public HorizontalPager(Context context, Display display) : base(context) { }
        public int CurrentScreen { get; private set; }
        public event EventHandler ScreenChanged;

        public void SetCurrentScreen(int currentScreen, bool animate)
        {
            int to = Math.Max(0, Math.Min(currentScreen, ChildCount - 1));
            if (to == CurrentScreen) return;
            CurrentScreen = to;
            ScreenChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace AuditApp.Android
{
    // Asks the user to rate the app; "Rate now" opens the app's store page.
    public class AndroidPlaystoreAudit
    {
        public static AndroidPlaystoreAudit Instance { get; } = new AndroidPlaystoreAudit();

        public void ShowPrompt(Activity activity)
        {
            new AlertDialog.Builder(activity)
                .SetTitle("Rate " + global::Android.Runtime.Host.AppLabel)
                .SetPositiveButton("Rate now", (s, e) => activity.StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse("market://details?id=" + activity.PackageName))))
                .SetNegativeButton("No, thanks", null)
                .Show();
        }
    }
}
