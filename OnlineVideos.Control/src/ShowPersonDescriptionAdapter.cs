/*
 * List adapter over CastProfile items that shows each profile's description in the
 * ShowPersonDescription row layout. GetView strips every parenthesized and bracketed span from the
 * description, then applies the resource font, the message color and fixed margins. Rows are
 * recycled through convertView, and the item id is the position.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Android.App;
using Android.Graphics;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using OnlineVideos.Entities;

namespace OnlineVideos.Control
{
    public class ShowPersonDescriptionAdapter : BaseAdapter<CastProfile>
    {
        private List<CastProfile> items;
        private Activity context;

        public ShowPersonDescriptionAdapter(Activity context, List<CastProfile> items)
        {
            this.context = context;
            this.items = items;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override CastProfile this[int position]
        {
            get { return this.items[position]; }
        }

        public override int Count
        {
            get { return this.items.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            string fontname = context.GetString(Resource.String.TextFont);
            string fontcolor = this.context.GetString(Resource.String.MessageTextColor);
            Android.Graphics.Typeface face = Android.Graphics.Typeface.CreateFromAsset(Android.App.Application.Context.Assets, fontname);

            CastProfile item = this.items[position];

            View view = convertView;
            if (view == null) // no view to re-use, create new
                view = this.context.LayoutInflater.Inflate(Resource.Layout.ShowPersonDescription, parent, false);

            // The text is reassigned on every call, so a recycled row does not keep a previous
            // description.
            TextView displaydescription = view.FindViewById(Resource.Id.displaydescription) as TextView;
            
            string description = item.Description;
            // Round brackets are stripped first, then square ones. For example, "Actor (born here)
            // known [1] well" becomes "Actor  known  well", keeping the spaces on both sides of
            // each span. A null Description makes Regex.Replace throw ArgumentNullException.
            description = RemoveBetween(description, '(', ')');
            description = RemoveBetween(description, '[', ']');
            displaydescription.Text = description;

            LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(
                                   LinearLayout.LayoutParams.WrapContent,
                                   LinearLayout.LayoutParams.WrapContent);

            // Margins are in pixels: 10 left and right, 5 top and bottom.
            layoutParams.SetMargins(10, 5, 10, 5);

            displaydescription.SetTypeface(face, Android.Graphics.TypefaceStyle.Normal);
            displaydescription.SetTextColor(Android.Graphics.Color.ParseColor(fontcolor));
            displaydescription.LayoutParameters = layoutParams;

            return view;
        }

        /// <summary>
        /// Builds a pattern that escapes both characters, such as \(.*?\) for round brackets. The
        /// lazy match ends at the first closing character, so "a (b (c) d) e" becomes "a  d) e".
        /// Because dot does not match a newline, a span broken across lines is left in place.
        /// </summary>
        private string RemoveBetween(string s, char begin, char end)
        {
            Regex regex = new Regex(string.Format("\\{0}.*?\\{1}", begin, end));
            return regex.Replace(s, string.Empty);
        }
    }
}
