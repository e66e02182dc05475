// Stand-in for Android's notifications (Android.App.Notification): a kept record the device shows.
namespace Android.App
{
    public partial class Notification : Java.Lang.Object
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public PendingIntent ContentIntent { get; set; }
        public override string ToString() => Title + ": " + Text;
    }

    public partial class PendingIntent : Java.Lang.Object
    {
        public Android.Content.Intent Intent { get; set; }
    }
}
