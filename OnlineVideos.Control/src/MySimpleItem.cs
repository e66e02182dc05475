/*
 * Holds one display name as a settable string property.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace OnlineVideos.Control
{
    public class MySimpleItem
    {
        public string DisplayName { get; set; }
    }
}
