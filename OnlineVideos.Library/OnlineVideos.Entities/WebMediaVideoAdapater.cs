/*
 * Binds the found media list to checkbox rows and keeps the checked addresses in a shared list, so
 * selections outlive recycled rows and are restored as rows scroll back; GetView reuses inflated
 * rows, binding each to its current item.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Common.Library;
using OnlineVideos.UI;

namespace OnlineVideos.Entities
{
    /// <summary>
    /// Rows of found media (layout CustomListViewForWebMedia: Title, imageview, checkbox). Checking a row
    /// puts its address in Constants.SaveSelectedUrls, where the save actions pick it up.
    /// </summary>
    public class WebMediaVideoAdapater : BaseAdapter<DownloadPivot>
    {
        private readonly Activity _context;
        private readonly List<DownloadPivot> _items;
        /// <summary>
        /// Maps each row's checkbox to the item it shows now; recycling rebinds a box to another
        /// item, so the handler looks it up here rather than capturing one.
        /// </summary>
        private readonly Dictionary<CompoundButton, DownloadPivot> _rows = new Dictionary<CompoundButton, DownloadPivot>();

        public WebMediaVideoAdapater(Activity context, List<DownloadPivot> items)
        {
            _context = context;
            _items = items;
        }

        public override DownloadPivot this[int position] { get { return _items[position]; } }
        public override int Count { get { return _items.Count; } }
        public override long GetItemId(int position) { return position; }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = _items[position];
            var view = convertView;
            if (view == null)
            {
                // The handler is attached only when a row is first inflated, so reused rows never
                // get a second one.
                view = _context.LayoutInflater.Inflate(Id("CustomListViewForWebMedia", "layout"), parent, false);
                var box = view.FindViewById<CompoundButton>(Id("checkbox", "id"));
                box.CheckedChange += (sender, e) => Select(_rows[box], e.IsChecked);
            }
            view.FindViewById<TextView>(Id("Title", "id")).Text = item.title;
            var check = view.FindViewById<CompoundButton>(Id("checkbox", "id"));
            // Must precede setting Checked: that fires CheckedChange, which reads _rows[check];
            // set in this order, the event only repeats the saved state, adding nothing already
            // listed and removing nothing absent.
            _rows[check] = item;
            check.Checked = Constants.SaveSelectedUrls.Contains(item.Downloaduri.ToString());
            var image = view.FindViewById<ImageView>(Id("imageview", "id"));
            // With no picture, the bitmap is cleared so a reused row keeps no old image.
            byte[] picture = string.IsNullOrEmpty(item.DownLoadVideoImage) ? null : OnlineVideosHelper.GetBytes(item.DownLoadVideoImage);
            image.SetImageBitmap(picture == null ? null : BitmapFactory.DecodeStream(new MemoryStream(picture)));
            return view;
        }

        private static void Select(DownloadPivot item, bool selected)
        {
            string url = item.Downloaduri.ToString();
            if (selected && !Constants.SaveSelectedUrls.Contains(url))
                Constants.SaveSelectedUrls.Add(url);
            else if (!selected)
                Constants.SaveSelectedUrls.Remove(url);
        }

        private int Id(string name, string type)
        {
            return _context.Resources.GetIdentifier(name, type, _context.PackageName);
        }
    }
}
