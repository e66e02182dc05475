/*
 * Shows one prepared bitmap per row from a list of GalleryImageInfo, using the ShowPersonImageView
 * layout. Recycled rows are reused, and each row's id is its position. No decoding happens here,
 * so each item must already hold its bitmap.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using OnlineVideos.Entities;

namespace OnlineVideos.Control
{
    public class ShowPersonGalleryAdapter : BaseAdapter<GalleryImageInfo>
    {

        #region Constructors
        List<GalleryImageInfo> items;
        Activity context;
        public ShowPersonGalleryAdapter(Activity context, List<GalleryImageInfo> items)
            : base()
        {
            this.context = context;
            this.items = items;
        }
        #endregion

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

            get
            {
                return items.Count;

            }
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {          
            var item = items[position];
            // The cast applies only to a newly inflated view, and the layout's root must be a
            // LinearLayout for view to be non-null.
            View view = convertView ?? context.LayoutInflater.Inflate(Resource.Layout.ShowPersonImageView, parent, false) as LinearLayout;       
            var img = view.FindViewById(Resource.Id.imageview) as ImageView;
            // The bitmap is taken straight from the item, so each call sets it again on the
            // recycled ImageView.
            img.SetImageBitmap(item.PersonBitmapImage);
            return view;
        }
    }

}
