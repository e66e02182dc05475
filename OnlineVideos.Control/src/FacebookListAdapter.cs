/*
 * Binds a list of FeedItem objects to ListView rows. Each row, built from the FacebookListView
 * layout, shows the item's title and its publish date as text, both in the font and colour named
 * by string resources. Rows handed back by the ListView are reused, and positions double as item
 * ids.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Widget;
using Android.Views;
using OnlineVideos.Library;
using Common.Library;
using Android.Graphics;
using Android.Content;
using Android.Media;
namespace OnlineVideos.Control
{
    public class FacebookListAdapter : BaseAdapter<FeedItem>
    {
        /// <summary>
        /// Held by reference, so later changes to the list appear only after the adapter is
        /// notified.
        /// </summary>
        List<FeedItem> items;
        Activity context;
        public FacebookListAdapter(Activity context, List<FeedItem> items)
            : base()
        {
            this.context = context;
            this.items = items;
        }

        public override long GetItemId(int position)
        {
            return position;
        }


        public override Android.Views.View GetView(int position, Android.Views.View convertView, ViewGroup parent)
        {
            string fontName = context.GetString(Resource.String.TextFont);
            // The font asset name and colour come from string resources. ParseColor expects forms
            // such as #RRGGBB or #AARRGGBB and throws on anything else.
            string fontColor = context.GetString(Resource.String.TextFontColor);

            Typeface face = Typeface.CreateFromAsset(global::Android.App.Application.Context.Assets, fontName);

            FeedItem item = items[position];
            View view = convertView; // re-use an existing view, if one is available
            if (view == null) // otherwise create a new one
                view = context.LayoutInflater.Inflate(Resource.Layout.FacebookListView, parent, false);

            TextView textView = view.FindViewById(Resource.Id.title) as TextView;
            TextView textView1 = view.FindViewById(Resource.Id.Date) as TextView;
            // The date text is PublishDate.ToString() with no format given.
            textView1.SetText(item.PublishDate.ToString(), TextView.BufferType.Normal);
            textView1.SetTypeface(face, TypefaceStyle.Normal);
            textView1.SetTextColor(Color.ParseColor(fontColor));
            textView.SetText(item.Title, TextView.BufferType.Normal);
            textView.SetTypeface(face, TypefaceStyle.Normal);
            textView.SetTextColor(Color.ParseColor(fontColor));

            return view;
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override OnlineVideos.Library.FeedItem this[int position]
        {
            get { return items[position]; }
        }
    }

}
