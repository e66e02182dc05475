/*
 * Adapts a list of HelpItem objects to rows of the HelpMenu layout. Each row shows the item's
 * HelpText in the Title TextView, using the font and color named in string resources. The adapter
 * keeps a reference to the caller's list rather than copying it, so Count and the rows follow
 * whatever that list holds when the ListView asks.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using OnlineVideos;
using OnlineVideos.Entities;
using Android.Graphics;

namespace OnlineVideos.Control
{
    [Activity(Label = "HelpAdapter")]
    public class HelpAdapter : BaseAdapter<HelpItem>
    {
        List<HelpItem> items;
        Activity context;
        public HelpAdapter(Activity context, List<HelpItem> items)
            : base()
        {
            this.context = context;
            this.items = items;
        }
        /// <summary>
        /// Ids are plain row positions, so an id changes if the list is reordered.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }
        public override HelpItem this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Count; }
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The font path and color are read, and the typeface is built from assets, on every
            // GetView call, including calls for recycled rows.
            string Fonts = context.GetString(Resource.String.TextFont);
            string TextColor = context.GetString(Resource.String.TextFontColor);
             Typeface fonts = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, Fonts);
            HelpItem item = items[position];
            

            // A recycled row is reused as it is; only a null convertView inflates a new row,
            // without attaching it to the parent.
            View view = convertView ?? context.LayoutInflater.Inflate(Resource.Layout.HelpMenu, parent, false) as RelativeLayout;
           

            
                TextView name = view.FindViewById(Resource.Id.Title) as TextView;
                name.SetText(item.HelpText, TextView.BufferType.Normal);
                name.SetTypeface(fonts, TypefaceStyle.Normal);
                name.SetTextColor(Android.Graphics.Color.ParseColor(TextColor));
          
            return view;
        }
    }
}
