/*
 * Binds a list of ShowList items to KidzAdapter rows. Each row shows the title, the release date
 * and a rating image, with font and colour read from string resources. Positions serve as item
 * IDs.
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
using OnlineVideos.Entities;
using Android.Text;
using Android.Graphics;
using Common.Library;

namespace OnlineVideos.Control
{
    /// <summary>
    /// Adapter for list 
    /// </summary>
    public class KidzListAdapter : BaseAdapter<ShowList>
    {
        #region Inherited method and variable
        public override long GetItemId(int position)
        {
            return position;
        }

        public override ShowList this[int index]
        {
            get
            {
                return items[index];
            }
        }

        public override int Count
        {
            get
            {
                return items.Count;
            }
        }
        private List<ShowList> items;
        private Activity context;
        #endregion

        /// <summary>
        /// Setting items
        /// </summary>
        /// <param name="context"></param>
        /// <param name="items"></param>
        public KidzListAdapter(Activity context, List<ShowList> items)
        {
            this.context = context;
            this.items = items;
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var PreferenceTextFont = this.context.GetString(Resource.String.TextFont);
            Typeface font = Typeface.CreateFromAsset(Application.Context.Assets, PreferenceTextFont);
            var TextFontColor = this.context.GetString(Resource.String.TextFontColor);
            var item = items[position];

            // Reuses a recycled row when one is supplied; otherwise it inflates KidzAdapter
            // without attaching it to the parent.
            View view = convertView ?? context.LayoutInflater.Inflate(Resource.Layout.KidzAdapter, parent, false);

            var titlename = view.FindViewById(Resource.Id.title) as TextView;
            var releasedate = view.FindViewById(Resource.Id.ReleseDate) as TextView;
            var ratingbar = view.FindViewById(Resource.Id.displayratingbar) as RatingBar;
            var imageview = view.FindViewById(Resource.Id.imageview1) as ImageView;
            var play = view.FindViewById(Resource.Id.play) as ImageView;
            titlename.SetText(item.Title, TextView.BufferType.Normal);
            // Two specific app names get a title text size of 25.
            if (AppSettings.AppName == "Story Time" || AppSettings.AppName == "Kidz TV")
            {
                titlename.TextSize = 25;
            }
            titlename.SetTypeface (font, TypefaceStyle.Normal);
            titlename.SetTextColor(Color.ParseColor(TextFontColor));
            // Turns off single-line mode, then limits the title to one line with an ellipsis at
            // the end, so a long title appears as "A very long tit…".
            titlename.SetSingleLine(false);
            titlename.Ellipsize = TextUtils.TruncateAt.End;
            titlename.SetLines(1);
            releasedate.SetText(item.ReleaseDate, TextView.BufferType.Normal);
            releasedate.SetTypeface (font, TypefaceStyle.Normal);
            releasedate.SetTextColor(Color.ParseColor(TextFontColor));
            // LoadRatingImage turns the rating text into a drawable name; GetIdentifier looks that
            // name up among this package's drawables and gives the resource ID set on the image.
            string img1 = ImageHelper.LoadRatingImage(Convert.ToString(item.Rating));
            int indetifier = imageview.Resources.GetIdentifier(img1, "drawable", context.PackageName);
            imageview.SetImageResource(indetifier);

            return view;
        }
       
    }
}
