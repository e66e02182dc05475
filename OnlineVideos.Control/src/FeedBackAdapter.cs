/*
 * Binds a list of FeedBack entries to list-view rows, each showing the entry's name in the app's
 * configured font and an icon looked up among the package's drawables. The adapter keeps a
 * reference to the caller's list, so Count and the indexer reflect later changes to that list.
 * GetView reuses the recycled row when the list view passes one in, and otherwise inflates the
 * showFeedBack layout.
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
    public class FeedBackAdapter : BaseAdapter<FeedBack>
    {
        List<FeedBack> items;
        Activity context;
        public FeedBackAdapter(Activity context, List<FeedBack> items)
        {
            this.context = context;
            this.items = items;

        }
        public override long GetItemId(int position)
        {
            // The row position serves as the ID, so IDs follow the order of the list rather than
            // any field of FeedBack.
            return position;
        }
        public override FeedBack this[int position]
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
            // The typeface is created from the asset named by the TextFontType string on every
            // call, so once for each row that is bound.
            Typeface font = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, fontType);
            var item = items[position];
            // A recycled row is expected to come from this same layout, so the Title and imageview
            // lookups below find the same views in it.
            View view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.showFeedBack, parent, false)) as RelativeLayout;
            var title = view.FindViewById(Resource.Id.Title) as TextView;
            var image = view.FindViewById(Resource.Id.imageview) as ImageView;
            title.SetText(item.Name, TextView.BufferType.Normal);
            title.SetTypeface(font, TypefaceStyle.Normal);
            // Lowercasing happens before the extension is removed, so an upper-case extension is
            // stripped too. For example, "Facebook.PNG" becomes "facebook.png" and then
            // "facebook", the drawable's resource name.
            var imageName = item.ImageName.ToLower().Replace(".png", "");
            // GetIdentifier returns 0 when no drawable has that name, and that 0 is passed
            // straight to SetImageResource.
            var resourceId = image.Resources.GetIdentifier(imageName, "drawable", context.PackageName);
            image.SetImageResource(resourceId);
            return view;
        }
    }
}
