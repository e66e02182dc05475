/*
 * Binds ShowList entries to rows of the CustomLinkView layout. Each row shows the title in the
 * configured font and the entry's rating on a RatingBar. For one specific application label, a row
 * also shows a thumbnail whose drawable name is derived from the entry's tile image file name. The
 * adapter keeps a reference to the caller's list, uses positions as IDs, and reuses recycled rows.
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
    public class MovieHistoryAdapter : BaseAdapter<ShowList>
    {
        List<ShowList> items;
        Activity context;
        public MovieHistoryAdapter(Activity context, List<ShowList> items)
        {
            this.context = context;
            this.items = items;
        }

        public override long GetItemId(int position)
        {
            return position;
        }
        public override ShowList this[int position]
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
            var fontType = context.GetString(Resource.String.TextFontType);
            Typeface font = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, fontType);
            var item = items[position];
            View view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.CustomLinkView, parent, false)) as RelativeLayout;
            var title = view.FindViewById(Resource.Id.Title) as TextView;
            title.SetText(item.Title, TextView.BufferType.Normal);
            title.SetTypeface(font, TypefaceStyle.Normal);
            var image = view.FindViewById(Resource.Id.displayratingbar) as RatingBar;
            // The rating goes through its string form and float.Parse, so its ToString output must
            // be a number under the current culture. For example, "3.5" gives three and a half
            // stars.
            float showRating = float.Parse(item.Rating.ToString());
            image.Rating = showRating;
            if (this.context.PackageManager.GetApplicationLabel(this.context.ApplicationInfo) == "Kids TV")
            {
                var itemImage = view.FindViewById(Resource.Id.imageview1) as ImageView;
                // Builds a drawable name from the file name. Worked example with "Movie_2
                // Part-1!.jpg": lowercasing and removing ".jpg" gives "movie_2 part-1!". Dropping
                // "-" and "_" gives "movie2 part1!". Spelling out digits gives "movietwo
                // partone!". Dropping "!" and every space gives "movietwopartone". Each digit is
                // spelled out on its own, so "10" becomes "onezero".
                var itemImageText = (item.TileImage.ToLower().Replace(".jpg", "").Replace("-", "").Replace("_", "").Replace("0", "zero").Replace("1", "one").Replace("2", "two").Replace("3", "three").Replace("4", "four").Replace("5", "five").Replace("6", "six").Replace("7", "seven").Replace("8", "eight").Replace("9", "nine").Replace("!", "").Trim()).Replace(" ", "");
                // GetIdentifier returns 0 when no drawable has the derived name.
                var resourceId = itemImage.Resources.GetIdentifier(itemImageText, "drawable", this.context.PackageName);
                itemImage.SetImageResource(resourceId);
            }
            return view;
        }
    }
}
