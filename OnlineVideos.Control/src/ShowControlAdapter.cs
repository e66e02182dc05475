/*
 * Binds GameControls items to rows of the HelpMenu layout and shows only each control's name. The
 * name uses the font and colour named by the TextFont and TextFontColor string resources.
 * DisplayGameControls lists its controls with this adapter. Because the indexer and GetItemId both
 * use the position, a tapped position maps straight back to the same list.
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

namespace OnlineVideos.Control
{
    [Activity(Label = "ShowControlAdapter")]
    public class ShowControlAdapter : BaseAdapter<GameControls>
    {
        /// <summary>
        /// Kept by reference, so the activity's list and this adapter always hold the same items.
        /// </summary>
        List<GameControls> items;
        Activity context;
        public ShowControlAdapter(Activity context, List<GameControls> items)
            : base()
        {
            this.context = context;
            this.items = items;
        }
        /// <summary>
        /// Ids are positions, matching how the list activity indexes its own list on a click.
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
            string defaultTextFont = context.GetString(Resource.String.TextFont);
            // The colour resource must hold text that Color.ParseColor accepts, such as "#ffffff",
            // or building the row throws.
            string DefaultFontColor = context.GetString(Resource.String.TextFontColor);
            Android.Graphics.Typeface Font = Android.Graphics.Typeface.CreateFromAsset(Application.Context.Assets, defaultTextFont);
            GameControls item = items[position];
            View view = convertView; // re-use an existing view, if one is available
            if (view == null) // otherwise create a new one
                view = context.LayoutInflater.Inflate(Resource.Layout.HelpMenu, parent, false) as RelativeLayout;

            var title = view.FindViewById(Resource.Id.Title) as TextView;
            // Only the name is shown here; the description appears on the detail screen.
            title.SetText(item.ControlName, TextView.BufferType.Normal);
            title.SetTypeface(Font, Android.Graphics.TypefaceStyle.Normal);
            title.SetTextColor(Android.Graphics.Color.ParseColor(DefaultFontColor));

            return view;
        }

    }
}
