/*
 * Registers an activity built on the platform's expandable list activity. Its creation step only
 * calls the base class, so it sets no content, adapter or data of its own.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using OnlineVideos.Entities;
using OnlineVideos.Data;
using Common.Library;
using System.Diagnostics;

namespace OnlineVideos.Control
{
    [Activity(Label = "ExpandableActivity")]
    public class ExpandableActivity : ExpandableListActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
