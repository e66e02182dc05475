/*
 * A non-generic adapter that shows FeedBack entries as rows, with Name on the top line and
 * Description on the bottom line. It starts with its own empty public items list, which callers
 * fill directly. GetItem returns the position rather than the entry, so callers get the entry
 * through GetItemAtPosition.
 */
using System;
using System.Net.Sockets;
using System.Runtime;
using System.Timers;
using System.Collections.Generic;
using System.Diagnostics;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Hardware;
using Android.Locations;
using Android.Media;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Text;
using Android.Animation;
using Android.Graphics.Drawables.Shapes;
using Android.Views.Animations;
using Android.Net;
using Android.Net.Wifi;
using Java.Net;
using OnlineVideos.Entities;
using OnlineVideos.Data;
using Java.Security.Cert;
using Android.Views.InputMethods;
using Android.Util;



namespace OnlineVideos.Control
{
    public class ShowFeedBackAdapter : BaseAdapter
    {
        Android.App.Activity context;
        public List<FeedBack> items;
        
        public ShowFeedBackAdapter(Android.App.Activity context)
            : base()
        {
            this.context = context;
            // The list starts empty, so Count is 0 and no rows are shown until a caller adds to
            // items.
            items = new List<FeedBack>();
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // Returns the int position, which is implicitly wrapped as a Java object, because a
            // FeedBack is not itself a Java.Lang.Object.
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = items[position];
            // Reuses the recycled row when one is passed in; otherwise it inflates
            // showFeedBackAdapter, whose root is expected to be a LinearLayout.
            View view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.showFeedBackAdapter, parent, false)) as LinearLayout;
            var image = view.FindViewById(Resource.Id.imageItem);
            var textTop = view.FindViewById(Resource.Id.textTop) as TextView;
            var textBottom = view.FindViewById(Resource.Id.textBottom) as TextView;
            textTop.SetText(item.Name, TextView.BufferType.Normal);
            textBottom.SetText(item.Description, TextView.BufferType.Normal);
            return view;
        }

        /// <summary>
        /// Indexes items directly, so a position outside 0..Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public FeedBack GetItemAtPosition(int position)
        {
            return items[position];
        }


    }
}
