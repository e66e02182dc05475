/*
 * Activity that does nothing beyond base creation. It sets no layout and attaches no behavior, so
 * it opens blank.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Views;
using Android.Util;
using Android.Widget;
using OnlineVideos.Entities;
using OnlineVideos.Data;
using Common.Library;
using Android.Content.Res;
using Android.Content.PM;
using Java.Lang;
using Android.Provider;
using Xamarin;
using Android.Text;

namespace OnlineVideos.Control
{
    [Activity(Label = "TeluguTopChatAudios")]
    public class TeluguTopChatAudios : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }

    }
}
