/*
 * Binds a list of ShowLinks to VideoCustomLinkView rows, showing each item's title in a font and
 * colour read from string resources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    [Activity(Label = "FavoritesSongsListAdapter")]
    public class FavoritesSongsListAdapter : BaseAdapter<ShowLinks>
    {
        #region Local variable declaration
        List<ShowLinks> items;
        Activity context;
        #endregion
        /// <summary>
        /// Getting items and context from class
        /// </summary>
        /// <param name="context"></param>
        /// <param name="items"></param>
        public FavoritesSongsListAdapter(Activity context, List<ShowLinks> items)
        {
            this.context = context;
            this.items = items;
        }
        /// <summary>
        /// IDs are simply positions, so they shift when items are removed.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }
        /// <summary>
        /// Getting position from list 
        /// </summary>
        public override ShowLinks this[int position]
        {
            get { return items[position]; }
        }
        /// <summary>
        /// Counting items size present in list
        /// </summary>
        public override int Count
        {
            get { return items.Count; }
        }
        /// <summary>
        /// Bind the List
        /// </summary>
        /// <param name="position"></param>
        /// <param name="convertView"></param>
        /// <param name="parent"></param>
        /// <returns></returns>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The font name and colour are read from string resources, and the typeface is loaded
            // from assets on every call.
            var PreferenceTextFont = this.context.GetString(Resource.String.TextFont);
            Typeface Custom_tf = Typeface.CreateFromAsset(Application.Context.Assets, PreferenceTextFont);
            var TextFontColor = this.context.GetString(Resource.String.TextFontColor);
            var item = items[position];
           
            // Reuses a recycled row when the list supplies one; otherwise it inflates
            // VideoCustomLinkView without attaching it, because the list adds the row itself.
            View view = convertView ?? context.LayoutInflater.Inflate(Resource.Layout.VideoCustomLinkView, parent, false);
            var titlename = view.FindViewById(Resource.Id.Title) as TextView;
            var imageView = view.FindViewById<ImageView>(Resource.Id.imageview1);
            titlename.SetText(item.Title, TextView.BufferType.Normal);
            titlename.SetTypeface (Custom_tf, TypefaceStyle.Normal);
            // For one specific AppSettings.AppName, the title text size is raised to 25.
            if (AppSettings.AppName == "Story Time")
            {
                titlename.TextSize = 25;
            }
            titlename.SetTextColor(Color.ParseColor(TextFontColor));
            
            return view;
        }
    }
}
