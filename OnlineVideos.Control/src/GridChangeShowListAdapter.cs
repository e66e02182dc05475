/*
 * Turns each show held by a shared item loader into a list or grid cell. The count and indexer
 * read the loader's MySimpleItems list directly, so whatever the loader has added shows up once
 * the owner calls NotifyDataSetChanged. Each cell shows the title and release date in a font and
 * color read from string resources, plus a rating drawable. Its tile image comes from app storage
 * or, if that file is absent, from a drawable whose name is derived from the file name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.Telephony;
using Android.Graphics;
using OnlineVideos.Entities;
using Common.Library;

namespace OnlineVideos.Control
{
    public class GridChangeShowListAdapter : BaseAdapter<ShowList>
    {
        List<ShowList> items;
        private readonly MySimpleItemLoader _mySimpleItemLoader;
        private readonly Context _context;

        /// <summary>
        /// Keeps a reference to the loader rather than a copy of its items, so paging done through
        /// the loader changes what this adapter reports.
        /// </summary>
        public GridChangeShowListAdapter(Context context, MySimpleItemLoader mySimpleItemLoader)
        {
            _context = context;
            _mySimpleItemLoader = mySimpleItemLoader;
        }

        /// <summary>
        /// The id is just the position, so an item's id changes if the items ahead of it change.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override int Count
        {
            get
            {
                return _mySimpleItemLoader.MySimpleItems.Count;
            }
        }

        public override ShowList this[int position]
        {
            get
            {
                return _mySimpleItemLoader.MySimpleItems[position];
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The font asset path and the color string both come from resources, and the typeface
            // is built again on every call.
            var fonttype = _context.GetString(Resource.String.TextFont);
            Android.Graphics.Typeface face = Android.Graphics.Typeface.CreateFromAsset(Android.App.Application.Context.Assets, fonttype);
            var fontcolor = _context.GetString(Resource.String.TextFontColor);

            var item = _mySimpleItemLoader.MySimpleItems[position];
            // A recycled cell is reused as is, and only a missing one is inflated. Passing false
            // leaves attaching the new view to the parent list itself.
            var view = (convertView ?? LayoutInflater.From(_context).Inflate(Resource.Layout.CustomListView, parent, false)) as View;

            var textView = view.FindViewById(Resource.Id.title) as TextView;
            var releseDate = view.FindViewById(Resource.Id.ReleseDate) as TextView;
            var displayratingbar = view.FindViewById(Resource.Id.displayratingbar);
            var displaysubtitle = view.FindViewById(Resource.Id.displaysubtitle);
            var imageButton = view.FindViewById(Resource.Id.imageview) as ImageView;
            var imageButton1 = view.FindViewById(Resource.Id.imageview1) as ImageView;

            textView.SetText(item.Title, TextView.BufferType.Normal);
            textView.SetTypeface(face, TypefaceStyle.Normal);
            textView.SetTextColor(Android.Graphics.Color.ParseColor(fontcolor));
            
            releseDate.SetText(item.ReleaseDate, TextView.BufferType.Normal);
            releseDate.SetTypeface(face, TypefaceStyle.Normal);
            releseDate.SetTextColor(Android.Graphics.Color.ParseColor(fontcolor));
            
            // The rating is turned into text and mapped by the helper to a drawable name. That
            // name is then looked up as a drawable in this app's package.
            var rimage = ImageHelper.LoadRatingImage(item.Rating.ToString());
            var id2 = imageButton1.Resources.GetIdentifier(rimage, "drawable", _context.PackageName);
            imageButton1.SetImageResource(id2);

            var textView3 = new TextView(_context);            
            textView3.SetText(item.SubTitle, TextView.BufferType.Normal);
            textView3.SetTypeface(face, TypefaceStyle.Normal);
            textView3.SetTextColor(Android.Graphics.Color.ParseColor(fontcolor));

            // Looks first for the tile image under the app's personal files folder.
            var sdCardImagePath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), item.TileImage);

            if (System.IO.File.Exists(sdCardImagePath))
            {
                // The stream is disposed once the bitmap has been decoded from it.
                using (var imageFile = System.IO.File.OpenRead(sdCardImagePath))
                {
                    Bitmap imageBitmap = BitmapFactory.DecodeStream(imageFile);
                    imageButton.SetImageBitmap(imageBitmap);
                }
            }
            else
            {
                var result = string.Empty;
                // Reduces the file name to a resource-style name: lower case, ".jpg" and the
                // listed punctuation removed, each digit spelled out, spaces dropped. For example
                // "Movie-1.jpg" becomes "movie-1", then "movie1", then "movieone".
                result = item.TileImage.ToLower().Replace(".jpg", "").Replace(".", "").Replace("&", "").Replace("-", "").Replace("+", "").Replace("(", "").Replace(")", "").Replace("/", "").Replace("_", "").Replace("0", "zero")
                .Replace("1", "one").Replace("2", "two").Replace("3", "three").Replace("4", "four").Replace("5", "five").Replace("6", "six").Replace("7", "seven").Replace("8", "eight").Replace("9", "nine").Replace("!", "").Trim().Replace(" ", "");
                // GetIdentifier returns 0 when no drawable has the derived name.
                var id = imageButton.Resources.GetIdentifier(result, "drawable", _context.PackageName);
                imageButton.SetImageResource(id);
            }

            return view;
        }
    }
}
