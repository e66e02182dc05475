/*
 * A list adapter for GameVehicles where each row shows the vehicle name in the configured font and
 * an image downloaded from the item's Image URL. Each download runs in the background, and the
 * result is posted back to the UI thread. The ImageView's Tag records which URL the row is
 * currently bound to, so a late download cannot overwrite a row that has since been reused for
 * another item.
 */
using System;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using OnlineVideos.Entities;
using System.Net;
using Android.Graphics;
using System.Threading.Tasks;
using OnlineVideos.Library;
using Android.App;

namespace OnlineVideos.Control
{
    [Activity(Label = "ShowVehicleAdapter")]
    public class ShowVehicleAdapter : BaseAdapter<GameVehicles>
    {
        List<GameVehicles> items;
        Activity context;
        public ShowVehicleAdapter(Activity context, List<GameVehicles> items)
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
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
            String fontName_XML = context.GetString(Resource.String.TextFont);
            Typeface tf = Typeface.CreateFromAsset(global::Android.App.Application.Context.Assets, fontName_XML);
            string tilesfontcolor = context.GetString(Resource.String.TextFontColor);
            GameVehicles item = items[position];
            // Reuses convertView when one is given and inflates ShowCastView otherwise, so the
            // image code below has to deal with rows that are rebound to new items.
            view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.ShowCastView, parent, false)) as LinearLayout;
            var personname = view.FindViewById(Resource.Id.displaypersonname) as TextView;
            var rolename = view.FindViewById(Resource.Id.displayrolename);
            var movieImage = view.FindViewById(Resource.Id.imageview) as ImageView;
            personname.SetText(item.Name, TextView.BufferType.Normal);
            personname.SetTypeface(tf, TypefaceStyle.Normal);
            personname.SetTextColor(Android.Graphics.Color.ParseColor(tilesfontcolor));
            // The row's image is cleared, then fetched in the background and set on the UI
            // thread only if the row still shows the same item.
            movieImage.SetImageBitmap(null);
            string imageUrl = item.Image;
            // Example: a row bound to vehicle A is scrolled and rebound to B before A's download
            // finishes; the Tag now holds B's URL, so A's callback fails the check and B's image
            // is not replaced.
            movieImage.Tag = imageUrl;
            // Task.Run lets GetView return at once; nothing is cached, so each bind of a row
            // starts a new download, even for an image seen before.
            Task.Run(async () =>
            {
                try
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(imageUrl);
                    request.Method = HttpMethod.Get;
                    // Any failure here (bad URL, network, decode) is logged and the row's image stays cleared.
                    Bitmap bitmap;
                    using (var response = (HttpWebResponse)await request.GetResponseAsync())
                    using (var stream = response.GetResponseStream())
                    {
                        // BitmapFactory returns null when the stream is not a decodable image, in
                        // which case the row's image stays cleared.
                        bitmap = global::Android.Graphics.BitmapFactory.DecodeStream(stream);
                    }
                    // Views may only be changed on the UI thread, so the bitmap is applied through
                    // RunOnUiThread and not from the background task.
                    context.RunOnUiThread(() =>
                    {
                        if (movieImage.Tag != null && movieImage.Tag.ToString() == imageUrl)
                            movieImage.SetImageBitmap(bitmap);
                    });
                }
                catch (Exception exe)
                {
                    global::Android.Util.Log.Error("ShowVehicleAdapter", exe.ToString());
                }
            });
            // The view is returned before the image arrives, so the row first appears without an
            // image.
            return view;
        }
    }
}
