/*
 * Binds a list of GameAchievement items to rows of the MsnDescription layout. The list given to
 * the constructor drives both Count and the indexer. GetView fills either a recycled row or a
 * newly inflated one with a fixed "Points:" label, the item's points and its achievement
 * description. All three use the font named by the TextFontType string resource and white text.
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
using OnlineVideos.Data;

namespace OnlineVideos.Control
{
    [Activity(Label = "AcheveAdapter")]
    public class AchieveAdapter : BaseAdapter<GameAchievement>
    {
        /// <summary>
        /// Kept as the caller passed it, not copied, so Count and the indexer read the caller's
        /// list directly.
        /// </summary>
        List<GameAchievement> items;
        Activity context;
        public AchieveAdapter(Activity context, List<GameAchievement> items)
            : base()
        {
            this.context = context;
            this.items = items;
        }
        /// <summary>
        /// The row id is just the position, so an id only keeps pointing at the same item while the
        /// list order stays the same.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }
        public override GameAchievement this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The typeface is built from the app's assets on every GetView call, using the file
            // name stored in the TextFontType string resource.
            string defaultTextFont = context.GetString(Resource.String.TextFontType);
            Android.Graphics.Typeface Font = Android.Graphics.Typeface.CreateFromAsset(Application.Context.Assets, defaultTextFont);
            GameAchievement item = items[position];
            View view = convertView; // re-use an existing view, if one is available
            if (view == null) // otherwise create a new one
                view = context.LayoutInflater.Inflate(Resource.Layout.MsnDescription, parent, false) as RelativeLayout;
            TextView textView1 = view.FindViewById(Resource.Id.textview) as TextView;
            // Only the value views change with the item; this left-hand label is the same on every
            // row.
            textView1.Text = "Points:";
            textView1.SetTypeface(Font, Android.Graphics.TypefaceStyle.Normal);
            textView1.SetTextColor(Android.Graphics.Color.White);
            TextView textView = view.FindViewById(Resource.Id.displaydescription) as TextView;
            // The points value goes into the displaydescription view, beside the fixed label.
            textView.SetText(item.Points, TextView.BufferType.Normal);
            textView.SetTypeface(Font, Android.Graphics.TypefaceStyle.Normal);
            textView.SetTextColor(Android.Graphics.Color.ParseColor("#ffffff"));

            TextView header = view.FindViewById(Resource.Id.textView2) as TextView;
            TextView textView3 = view.FindViewById(Resource.Id.textview3) as TextView;
            textView3.SetText(item.AchievementDescription, TextView.BufferType.Normal);
            textView3.SetTypeface(Font, Android.Graphics.TypefaceStyle.Normal);
            textView3.SetTextColor(Android.Graphics.Color.ParseColor("#ffffff"));
            return view;
        }

    }
}
