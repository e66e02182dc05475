/*
 * A list adapter that shows each GameMissions entry as one row holding only its mission name,
 * drawn in the font and color taken from string resources.
 */
using System;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using OnlineVideos.Entities;
using Android.App;

namespace OnlineVideos.Control
{
    [Activity(Label = "ShowMissionAdapter")]
    public class ShowMissionAdapter : BaseAdapter<GameMissions>
    {
        List<GameMissions> items;
        Activity context;
        public ShowMissionAdapter(Activity context, List<GameMissions> items)
            : base()
        {
            this.context = context;
            this.items = items;
        }

        /// <summary>
        /// Row ids are simply list positions, not mission ids, so they change if the list is
        /// reordered.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }
        public override GameMissions this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Count; }
        }
        /// <summary>
        /// Reuses convertView when one is given and inflates HelpMenu otherwise; the Title text is
        /// set on every call, so a recycled row never keeps an old name.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            String fontName_XML = context.GetString(Resource.String.TextFont);
            string tilesfontcolor = context.GetString(Resource.String.TextFontColor);
            // The font and color resources are read, and the typeface is created, on every call
            // rather than once for the adapter.
            Typeface tf = Typeface.CreateFromAsset(global::Android.App.Application.Context.Assets, fontName_XML);
            GameMissions item = items[position];
            View view = (convertView ?? context.LayoutInflater.Inflate(
                Resource.Layout.HelpMenu,
                parent,
                false)) as RelativeLayout;
            TextView help = view.FindViewById(Resource.Id.Title) as TextView;
            help.SetText(item.MissionName, TextView.BufferType.Normal);
            help.SetTypeface(tf, TypefaceStyle.Normal);
            help.SetTextColor(Android.Graphics.Color.ParseColor(tilesfontcolor));
            return view;
        }
    }
}
