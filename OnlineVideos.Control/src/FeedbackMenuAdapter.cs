/*
 * Binds MenuProperties entries to menu rows built from CustomMenuView. Each row shows the entry's
 * Name in size-20 text with the resource font and colour, plus an icon. The icon is found by
 * turning the entry's ImageUri into a drawable resource name. Reused rows are refilled in place,
 * and positions serve as item ids.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.Graphics;
using Common;
using Android.Webkit;

namespace OnlineVideos.Control
{
    public class FeedbackMenuAdapter : BaseAdapter<MenuProperties>
    {
        List<MenuProperties> items;
        Activity context;
        int index = 1;
        public FeedbackMenuAdapter(Activity context, List<MenuProperties> items)
            : base()
        {
            this.context = context;
            this.items = items;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override MenuProperties this[int position]
        {
            get { return items[position]; }
        }

        public override int Count
        {
            get { return items.Count; }
        }


        public override Android.Views.View GetView(int position, Android.Views.View convertView, ViewGroup parent)
        {
            string fontName = context.GetString(Resource.String.TextFont);
            string fontColor = context.GetString(Resource.String.TextFontColor);
            Typeface face = Typeface.CreateFromAsset(global::Android.App.Application.Context.Assets, fontName);

            MenuProperties item = items[position];
            View view = convertView; // re-use an existing view, if one is available
            if (view == null) // otherwise create a new one
                view = context.LayoutInflater.Inflate(Resource.Layout.CustomMenuView, null);

            TextView textView = view.FindViewById<TextView>(Resource.Id.Title);
            textView.SetText(item.Name, TextView.BufferType.Normal);
            // TextSize is set in scaled pixels (sp), so it follows the user's font-size setting.
            textView.TextSize = 20;
    		textView.SetTypeface(face, 0);
    		textView.SetTextColor(Color.ParseColor(fontColor));
            ImageView imgview = view.FindViewById(Resource.Id.imageview1) as ImageView;
            // Lower-casing first and then removing every ".png" turns a file name into a drawable
            // name. For example, "Share.PNG" becomes "share.png" and then "share".
            var Image = item.ImageUri.ToLower().Replace(".png","");
	
            // GetIdentifier returns 0 when the package has no drawable with that name.
            var imageResource = imgview.Resources.GetIdentifier(Image, "drawable", context.PackageName);
            imgview.SetImageResource(imageResource);
            
            return view;
        }

    }
}
