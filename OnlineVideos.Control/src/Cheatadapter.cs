/*
 * List adapter that shows one row per GameCheats item. Each row is the HelpMenu layout, with its
 * Title set to the cheat's name in the font and color named by string resources. Rows are recycled
 * through convertView, and the item id is the list position.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Text;
using Java.Lang;
using OnlineVideos.Entities;
using Common.Library;

namespace OnlineVideos.Control
{
    [Android.App.Activity(Label = "Cheatadapter")]
    public class Cheatadapter : BaseAdapter<GameCheats>
    {
        private List<GameCheats> items;
        private Activity context;

        public Cheatadapter(Activity context, List<GameCheats> items)
        {
            this.context = context;
            this.items = items;
        }

        /// <summary>
        /// The id is the position itself, for example 0 for the first row.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override GameCheats this[int position]
        {
            get { return this.items[position]; }
        }

        public override int Count
        {
            get { return this.items.Count; }
        }

        /// <summary>
        /// Reuses convertView when the list passes one and inflates a new row only otherwise.
        /// Either way Title is overwritten, so a recycled row shows the current cheat's name. The
        /// typeface is created from assets on each call.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            string font = this.context.GetString(Resource.String.TextFont);
            string fontcolor = this.context.GetString(Resource.String.TextFontColor);
            Android.Graphics.Typeface face = Android.Graphics.Typeface.CreateFromAsset(Android.App.Application.Context.Assets, font);

            GameCheats item = this.items[position];

            View view = convertView;

            if (view == null) 
            {
                view = this.context.LayoutInflater.Inflate(Resource.Layout.HelpMenu, parent, false);
            }

            TextView title = view.FindViewById(Resource.Id.Title) as TextView;

            title.SetText(item.CheatName, TextView.BufferType.Normal);
            title.SetTypeface(face, Android.Graphics.TypefaceStyle.Normal);
            title.SetTextColor(Android.Graphics.Color.ParseColor(fontcolor));

            return view;
        }

    }
}
