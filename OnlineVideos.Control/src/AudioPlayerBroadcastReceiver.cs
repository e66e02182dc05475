using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Common.Library;

namespace OnlineVideos.Control
{
    [BroadcastReceiver]
    [IntentFilter(new[] { "android.media.AUDIO_BECOMING_NOISY" })]
    public class AudioPlayerBroadcastReceiver : BroadcastReceiver
    {
        /// <summary>
        ///This method cancel the button stop which have created in notification bar
        ///
        /// </summary>
        /// <param name="context"></param>
        /// <param name="intent"></param>
        public override void OnReceive(Context context, Intent intent)
        {
            // Only the action "Stop" and the becoming-noisy action do anything here. Any other action is ignored.
            if (intent.Action.Equals("Stop") || intent.Action.Equals("android.media.AUDIO_BECOMING_NOISY"))
            {
                //Cancels status bar icon
                ((NotificationManager)context.GetSystemService(Context.NotificationService)).Cancel(1);
                // "play" is the idle state, the same value FavoriteAudios sets after a pause or
                // when a track ends.
                Constants.mediaPlayerStatus = "play";


            }
        }
    }
}
