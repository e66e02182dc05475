/*
 * Binds LinkHistory entries to rows of the VideoCustomLinkView layout. Each row shows the entry's
 * title in the TextFont asset and the TextFontColor colour. The text is set to size 25 when
 * AppSettings.AppName matches one particular name. The adapter keeps a reference to the caller's
 * list and uses positions as IDs.
 */
using System;
using System.Net.Sockets;
using System.Runtime;
using System.Timers;
using System.Text;
using System.Collections.Generic;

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
using Android.Views.Animations;

using Common.Library;
using OnlineVideos.Entities;
using OnlineVideos.Data;


namespace OnlineVideos.Control
{
    public class VideoHistoryAdapter : BaseAdapter<LinkHistory>
    {
        List<LinkHistory> items;
        Activity context;
        int k;
        public VideoHistoryAdapter(Activity context, List<LinkHistory> items)
        {
            this.context = context;
            this.items = items;
        }

        public override long GetItemId(int position)
        {
            return position;
        }
        public override LinkHistory this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Count; }
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {

            var context = this.context;
            var fontType = context.GetString(Resource.String.TextFont);
            // The typeface comes from the TextFont string resource, not the TextFontType resource
            // the other adapters use. It is loaded again for each row bound.
            Typeface font = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, fontType);
            var textColor = context.GetString(Resource.String.TextFontColor);
            var item = items[position];
            // Reuses the recycled row when one is passed in; otherwise it inflates
            // VideoCustomLinkView, whose root is expected to be a RelativeLayout.
            View view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.VideoCustomLinkView, parent, false)) as RelativeLayout;
            var title = view.FindViewById(Resource.Id.Title) as TextView;
            var Image = view.FindViewById(Resource.Id.imageview1);
            title.SetText(item.Title, TextView.BufferType.Normal);
            title.SetTypeface(font, TypefaceStyle.Normal);
            // AppName is the same for every row, so recycled rows never mix the enlarged and
            // default text sizes.
            if (AppSettings.AppName == "Story Time")
            {
                title.TextSize = 25;
            }
            // Color.ParseColor accepts forms such as "#RRGGBB" or "#AARRGGBB" and throws for any
            // other text, so the TextFontColor string must use one of them.
            title.SetTextColor(Color.ParseColor(textColor));
            return view;
        }
        
    }
}
