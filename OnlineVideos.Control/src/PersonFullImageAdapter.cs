/*
 * Binds a list of gallery images to rows built from the GalleryFullImageView layout, one row per
 * GalleryImageInfo, with each row ID equal to its position. GetView reuses the recycled row when
 * it is given one. It then starts a background download of the item's FullImage URL and hands the
 * decoded bitmap back to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Android.Widget;
using Android.Content;
using Android.Views;
using Android.Graphics;
using Android.App;
using System.Threading.Tasks;
using OnlineVideos.Entities;
using OnlineVideos.Library;


namespace OnlineVideos.Control
{
   public class PersonFullImageAdapter : BaseAdapter<GalleryImageInfo>
    {
       List<GalleryImageInfo> items;
       Activity context;

       public PersonFullImageAdapter(Activity context, List<GalleryImageInfo> items)
           : base()
       {
           this.context = context;
           this.items = items;
       }

       public override long GetItemId(int position)
       {
           return position;
       }
       public override GalleryImageInfo this[int position]
       {
           get { return items[position]; }
       }
       public override int Count
       {
           get { return items.Count; }
       }

       public override View GetView(int position, View convertView, ViewGroup parent)
       {

           GalleryImageInfo item = items[position];

           // Because convertView is reused, one ImageView can serve several positions over time,
           // which is what the Tag check below guards against.
           var view = convertView ?? context.LayoutInflater.Inflate(Resource.Layout.GalleryFullImageView, parent, false);

           LinearLayout _layout = (LinearLayout)view;
           ImageView _imageview = _layout.FindViewById(Resource.Id.imageview) as ImageView;

           try
           {


               // The image is fetched and decoded off the UI thread, then set if the row still shows
               // this position. Any failure is swallowed, and the ImageView keeps what it already
               // showed, which is an earlier image when the view was recycled.
               _imageview.Tag = position;
               // Example: a row first used for position 2 is recycled for position 7, so its Tag
               // becomes 7. When the download for 2 finishes, "2" does not equal "7", and that
               // bitmap is dropped.
               Task.Run(async () =>
               {
                   try
                   {
                       System.Net.HttpWebRequest request = (HttpWebRequest)WebRequest.Create(item.FullImage);
                       request.Method = HttpMethod.Get;
                       // Get response and read it as a bitmap
                       using (var response = (HttpWebResponse)await request.GetResponseAsync())
                       using (var stream = response.GetResponseStream())
                       {
                           // DecodeStream returns null for data it cannot decode, and that null is
                           // still passed on to SetImageBitmap.
                           Bitmap bitmap = BitmapFactory.DecodeStream(stream);
                           context.RunOnUiThread(() =>
                           {
                               if (_imageview.Tag != null && _imageview.Tag.ToString() == position.ToString())
                                   _imageview.SetImageBitmap(bitmap);
                           });
                       }
                   }
                   catch (Exception)
                   {
                   }
               });
           }
           catch (Exception)
           {


           }

           return view;
       }
    }
}
