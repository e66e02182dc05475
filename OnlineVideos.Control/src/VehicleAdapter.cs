/*
 * A list adapter that shows each GameVehicles entry as one row holding only its description, in
 * the font from the TextFontType resource and in fixed white text.
 */
using System;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using OnlineVideos.Entities;
using Android.Graphics;
using OnlineVideos.Library;
using Android.App;

namespace OnlineVideos.Control
{
    [Activity(Label = "VehicleAdapter")]
    public class VehicleAdapter : BaseAdapter<GameVehicles>
    {
        List<GameVehicles> items;
        Activity context;
        public VehicleAdapter(Activity context, List<GameVehicles> items)
            : base()
        {
            this.context = context;
            this.items = items;
        }

        /// <summary>
        /// Row ids are list positions, not vehicle ids.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }
        public override GameVehicles this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Count; }
        }
        /// <summary>
        /// Reuses convertView when one is given and inflates ShowPersonDescription otherwise; the
        /// description is set on every call, so recycled rows show the current item.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            String fontName_XML = context.GetString(Resource.String.TextFontType);
            Typeface tf = Typeface.CreateFromAsset(global::Android.App.Application.Context.Assets, fontName_XML);
            GameVehicles item = items[position];
            View view = (convertView ?? context.LayoutInflater.Inflate(
                Resource.Layout.ShowPersonDescription,
                parent,
                false)) as RelativeLayout;
            var description_text = view.FindViewById(Resource.Id.displaydescription) as TextView;
            description_text.SetText(item.Description, TextView.BufferType.Normal);
            description_text.SetTypeface(tf, TypefaceStyle.Normal);
            // The color is the literal "#ffffff", not a resource, so this text does not follow the
            // theme colors the other adapters read.
            description_text.SetTextColor(Android.Graphics.Color.ParseColor("#ffffff"));
            return view;
        }
    }
}
