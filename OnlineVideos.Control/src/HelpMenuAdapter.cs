/*
 * Adapts the help menu entries to rows of the HelpMenu layout. Each row shows the entry's Name in
 * the Title TextView, using the font and color from string resources. HelpMenu binds this adapter
 * after its background load, so a click position maps directly to an index in the same list.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using OnlineVideos;
using Common;
using Android.Graphics;

namespace OnlineVideos.Control
{
    [Activity(Label = "HelpMenuAdapter")]
    public class HelpMenuAdapter : BaseAdapter<MenuProperties>
    {
        List<MenuProperties> items;
        Activity context;
        public HelpMenuAdapter(Activity context, List<MenuProperties> items)
            : base()
        {
            this.context = context;
            this.items = items;
        }
        /// <summary>
        /// Row ids are just positions in the list.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }
        public override MenuProperties this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Count; }
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The font and color are read from resources, and the typeface is rebuilt from assets,
            // on every call, recycled rows included.
            string Fonts = context.GetString(Resource.String.TextFont);
            string TextColor = context.GetString(Resource.String.TextFontColor);
            Typeface fonts = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, Fonts);
            MenuProperties item = items[position];


            // Reuses the recycled row when one is given; otherwise it inflates a new row without
            // attaching it to the parent.
            View view = convertView ?? context.LayoutInflater.Inflate(Resource.Layout.HelpMenu, parent, false) as RelativeLayout;



            TextView name = view.FindViewById(Resource.Id.Title) as TextView;
            name.SetText(item.Name, TextView.BufferType.Normal);
            // The same app-name check as in HelpMenu's title: for that app, row text is also set
            // to 25 sp.
            if (Common.Library.AppSettings.AppName == "Story Time")
            {
                name.TextSize = 25;
            }
            name.SetTypeface(fonts, TypefaceStyle.Normal);
            name.SetTextColor(Android.Graphics.Color.ParseColor(TextColor));

            return view;
        }
    }
}
