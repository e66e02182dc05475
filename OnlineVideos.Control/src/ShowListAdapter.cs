/*
 * Binds a list of ShowList items to rows of the CustomListView layout, reusing recycled rows. Each
 * row shows a title and a release date in a font and colour taken from resources, and a rating
 * drawable named by ImageHelper. The tile image is read from a file in the app's personal folder
 * when that file exists. Otherwise the file name is turned into a bundled drawable name. Titles
 * get a larger size when the app name setting matches one exact value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using OnlineVideos.Entities;
using Android.Graphics;
using Android.Text;
using System.IO;
using Common.Library;


namespace OnlineVideos.Control
{
    public class ShowListAdapter : BaseAdapter<ShowList>
    {
        #region Constructors
        List<ShowList> items;
        Activity context;
        public ShowListAdapter(Activity context, List<ShowList> items)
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
        public override ShowList this[int position]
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
            View view = convertView;

           //TextFont Load Here
            string fontname = context.GetString(Resource.String.TextFont);
            Typeface typeface = Typeface.CreateFromAsset(Application.Context.Assets, fontname);
            string fontcolr = context.GetString(Resource.String.TextFontColor);


            var item = items[position];
           
            if (view == null)
                view = context.LayoutInflater.Inflate(Resource.Layout.CustomListView, parent, false);

            var obj_mTitlename = view.FindViewById(Resource.Id.title) as TextView;
            var obj_mReleseDate = view.FindViewById(Resource.Id.ReleseDate) as TextView;
            var displayratingbar = view.FindViewById(Resource.Id.displayratingbar) as Android.Widget.ImageView;
            var mTileImg = view.FindViewById(Resource.Id.imageview) as ImageView;
            var mRating = view.FindViewById(Resource.Id.imageview1) as ImageView;
            var playimg = view.FindViewById(Resource.Id.play) as ImageView;

            #region Design

            obj_mTitlename.SetText(item.Title, TextView.BufferType.Normal);
            // The check is an exact string comparison against the app name setting, and every
            // other app keeps the size set in the layout.
            if (Common.Library.AppSettings.AppName== "Story Time")
            {
                obj_mTitlename.TextSize = 25;
            }
            obj_mTitlename.SetTypeface(typeface, TypefaceStyle.Normal);
            obj_mTitlename.SetTextColor(Color.ParseColor(fontcolr));
            // Wrapping is allowed, but SetLines(2) fixes the height at two lines, so a longer
            // title is cut and ends with an ellipsis.
            obj_mTitlename.SetSingleLine(false);
            obj_mTitlename.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
            obj_mTitlename.SetLines(2);  

            obj_mReleseDate.SetText(item.ReleaseDate, TextView.BufferType.Normal);
            obj_mReleseDate.SetTypeface(typeface, TypefaceStyle.Normal); 
            obj_mReleseDate.SetTextColor(Color.ParseColor(fontcolr));
            //Rating Deveploment
            String ratingimage = ImageHelper.LoadRatingImage(item.Rating.ToString());
            var res_rate = mRating.Resources.GetIdentifier(ratingimage, "drawable", context.PackageName);
            mRating.SetImageResource(res_rate);


            // A tile file downloaded into the personal folder takes priority over a drawable
            // bundled with the app.
            String tileimage = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), item.TileImage);
            if (File.Exists(tileimage)) {

                // The file stream is closed once decoding ends, and the decoded bitmap stays on
                // the ImageView.
                using (var streamReader = File.OpenRead(tileimage))
                    {
                        var bitmap = BitmapFactory.DecodeStream(streamReader);
                        mTileImg.SetImageBitmap(bitmap);
                    }
                
            }
            else
            {
                // The file name is turned into a drawable name. It is lowercased, ".jpg" or ".png"
                // is stripped, listed punctuation and spaces are removed, each digit is spelled
                // out, and "+" becomes "plus". For example, "Movie-2 (Part 1).jpg" becomes
                // "movietwopartone". Any other extension only loses its dot, so "a.gif" becomes
                // "agif".
                String imgname = item.TileImage.ToLower().Replace(".jpg", "").Replace(".png", "").Replace(".", "").Replace("&", "").Replace("-", "").Replace("(", "").Replace(")", "").Replace("/", "").Replace("_", "").Replace("0", "zero").Replace("1", "one").Replace("2", "two").Replace("3", "three").Replace("4", "four").Replace("5", "five").Replace("6", "six").Replace("7", "seven").Replace("8", "eight").Replace("9", "nine").Replace("!", "").Trim().Replace(" ", "").Replace("+", "plus").Replace("\"", "");
                // If no drawable has the built name, GetIdentifier returns 0.
                var resImage = mTileImg.Resources.GetIdentifier(imgname, "drawable", context.PackageName);
                mTileImg.SetImageResource(resImage);
            }
            #endregion

            return view;
        }
    }

}
