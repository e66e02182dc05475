/*
 * Binds GameControls items to rows of the MsnDescription layout, labelling each row "Description:"
 * and showing the control's description text. It fills rows the same way as the achievements
 * adapter but hides the second header view. VideocontrolDescription uses it for the rows it loads
 * from the local database.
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
    [Activity(Label = "ControlAdapter")]
    public class ControlAdapter : BaseAdapter<GameControls>
    {
        /// <summary>
        /// Held by reference, so Count and the indexer follow the caller's list as it stands.
        /// </summary>
        List<GameControls> items;
        Activity context;
        public ControlAdapter(Activity context, List<GameControls> items)
            : base()
        {
            this.context = context;
            this.items = items;
        }
        /// <summary>
        /// The position doubles as the row id, so ids are only meaningful while the list order is
        /// unchanged.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }
        public override GameControls this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The font file name comes from the TextFontType string resource, and the typeface is
            // rebuilt for every row shown.
            string defaultTextFont = context.GetString(Resource.String.TextFontType);
            Android.Graphics.Typeface Font = Android.Graphics.Typeface.CreateFromAsset(Application.Context.Assets, defaultTextFont);
            GameControls item = items[position];
            View view = convertView; // re-use an existing view, if one is available
            if (view == null) // otherwise create a new one
                view = context.LayoutInflater.Inflate(Resource.Layout.MsnDescription, parent, false) as RelativeLayout;
            TextView textView1 = view.FindViewById(Resource.Id.textview) as TextView;
            textView1.Text = "Description:";
            textView1.SetTypeface(Font, Android.Graphics.TypefaceStyle.Normal);
            textView1.SetTextColor(Android.Graphics.Color.White);
            TextView textView = view.FindViewById(Resource.Id.displaydescription) as TextView;
            // The control's description fills the value view next to the fixed "Description:"
            // label.
            textView.SetText(item.Controldescription, TextView.BufferType.Normal);
            textView.SetTypeface(Font, Android.Graphics.TypefaceStyle.Normal);
            textView.SetTextColor(Android.Graphics.Color.ParseColor("#ffffff"));

            TextView header = view.FindViewById(Resource.Id.textview2) as TextView;
            // Invisible rather than Gone, so the header view still takes up its space in the row
            // layout.
            header.Visibility = ViewStates.Invisible;

            return view;
        }

    }
}
