// Stand-in for Android's notification service (Android.App): notifications are kept in Host.Notifications for the device to show and tap.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    [Flags] public enum NotificationFlags { AutoCancel = 16, OngoingEvent = 2 }
    [Flags] public enum PendingIntentFlags { OneShot = 0x40000000, NoCreate = 0x20000000, CancelCurrent = 0x10000000, UpdateCurrent = 0x8000000 }

    public partial class Notification
    {
        public int Id { get; set; }
        public int Icon { get; set; }
        public long When { get; set; }
        public NotificationFlags Flags { get; set; }
        public Android.Net.Uri Sound { get; set; }
    }

    public partial class PendingIntent
    {
        /// <summary>
        /// Context, request code and flags are ignored here. Android reuses a matching pending
        /// intent and lets flags such as UpdateCurrent or NoCreate change it.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent { Intent = intent };
        // What tapping does: starts the kept intent as the app's launcher would.
        public void Send() => Host.StartActivity(Application.Context, Intent);
    }

    // Notifications may be posted from any thread; the device's list changes on the UI thread.
    public class NotificationManager : Java.Lang.Object
    {
        public void Notify(int id, Notification notification) => Host.Post(() =>
        {
            notification.Id = id;
            Host.Notifications.RemoveAll(n => n.Id == id);
            Host.Notifications.Add(notification);
        });
        public void Cancel(int id) => Host.Post(() => Host.Notifications.RemoveAll(n => n.Id == id));
    }
}

namespace Android.Support.V4.App
{
    public class NotificationCompat
    {
        public abstract class Style : Java.Lang.Object { }

        public class BigTextStyle : Style { }

        public class Builder : Java.Lang.Object
        {
            readonly Android.App.Notification _n = new Android.App.Notification();
            public Builder(Context context) { }
            public Style Style { get; private set; }
            public Builder SetContentTitle(string title) { _n.Title = title; return this; }
            public Builder SetContentText(string text) { _n.Text = text; return this; }
            public Builder SetContentIntent(Android.App.PendingIntent intent) { _n.ContentIntent = intent; return this; }
            public Builder SetSmallIcon(int icon) { _n.Icon = icon; return this; }
            public Builder SetWhen(long when) { _n.When = when; return this; }
            public Builder SetAutoCancel(bool autoCancel) { _n.Flags = autoCancel ? _n.Flags | Android.App.NotificationFlags.AutoCancel : _n.Flags & ~Android.App.NotificationFlags.AutoCancel; return this; }
            public Builder SetSound(Android.Net.Uri sound) { _n.Sound = sound; return this; }
            public Builder SetStyle(Style style) { Style = style; return this; }
            /// <summary>
            /// Each call returns the same object and drops the style, while the library builds a
            /// new notification each time.
            /// </summary>
            public Android.App.Notification Build() => _n;
        }
    }
}
