/*
 * Declares an About activity that does only the base Activity creation, so it sets no layout or
 * views of its own.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Android.Webkit;
using Android.Graphics;
using Android.Text.Method;
using Common.Library;

namespace OnlineVideos.Control
{
    [Activity(Label = "ShowAbout")]

    public class ShowAbout : Activity
    {

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
