/*
 * Shows a bookmark list with one row per PlayListTable entry, giving its number, start time and
 * end time. Tapping a row's delete icon stores that entry and its position in shared Constants
 * fields and then starts a shared timer.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Common.Library;
using OnlineVideos.Data;
using OnlineVideos.Entities;
using OnlineVideos.UI;
using System.Collections.Generic;

namespace OnlineVideos.Control
{
    public class BookMarkListAdapter : BaseAdapter<PlayListTable>
    {
        /// <summary>
        /// This holds the caller's list by reference, so changes made to it show on the next Count
        /// or GetView call.
        /// </summary>
        private List<PlayListTable> items;
        private Activity context;

        public BookMarkListAdapter(Activity context, List<PlayListTable> items)
        {
            this.context = context;
            this.items = items;
        }

        public override long GetItemId(int position)
        {
            // The row position doubles as the id, so an entry's id changes when earlier entries
            // are removed.
            return position;
        }

        public override PlayListTable this[int position]
        {
            get { return items[position]; }

        }

        public override int Count
        {
            get { return items.Count; }
        }

        /// <summary>
        /// Rows are recycled through convertView, so the Click handler is attached once per row and
        /// reads the row's current position from the delete icon's Tag.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            PlayListTable item = items[position];
            var view = convertView;
            if (view == null)
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.CustomBookMarkList, null);
            }

            view.FindViewById<TextView>(Resource.Id._txtBookMarkNo).Text = item.BookMarkNo;
            view.FindViewById<TextView>(Resource.Id._txtBookMarkStartTime).Text = item.StartTime;
            view.FindViewById<TextView>(Resource.Id._txtBookMarkEndTime).Text = item.EndTime;
            // The number column gets a fixed width of 46 pixels on every bind.
            view.FindViewById<TextView>(Resource.Id._txtBookMarkNo).SetWidth(46);
            view.FindViewById<ImageView>(Resource.Id._imgDeleteBookMark).Tag = position;
            if (convertView == null)
            view.FindViewById<ImageView>(Resource.Id._imgDeleteBookMark).Click += (s, e) =>
            {
                int rowPosition = (int)((ImageView)s).Tag;
                // Position and item are written to Constants before the timer starts, so the
                // timer's work sees this row. items[rowPosition] is read at click time, so the
                // list must still hold that index.
                Constants.BookMarkPosition = rowPosition;
                Constants.BookMarkItem = items[rowPosition];
                Constants.TimerStatus = true;
                Constants.videoMixItemDelteTimer.Start();
            };

            return view;
        }

    }
}
