/*
 * Renders each listening-history entry as a row with its title in the app's font and color, a
 * rating image, and a play-state icon, and writes that play state back into the entry's Status.
 * BaseAdapter supplies the list view with the count, the entries and positions as ids, and GetView
 * builds or refills each row. The play icon depends on shared state in Constants: the row whose
 * Title equals Constants.histroryselecteditem shows the current Constants.mediaPlayerStatus image,
 * and every other row shows "play". Because Status is written during rendering, the list's
 * statuses follow whichever rows were last drawn.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Common.Library;
using flurry;
using OnlineVideos.Data;
using OnlineVideos.Entities;


namespace OnlineVideos.Control
{
    /// <summary>
    /// Custom adapter for Audiohistory listview
    /// </summary>
    public class AudioHistoryAdapter : BaseAdapter<LinkHistory>
    {
        /// <summary>
        /// Keeps the caller's list, not a copy, so the Status values written in GetView are seen by
        /// the caller.
        /// </summary>
        List<LinkHistory> items;
        Activity context;
        public AudioHistoryAdapter(Activity context, List<LinkHistory> items)
        {
           
            this.context=context;
            this.items=items;

        }
        /// <summary>
        /// The position is used as the id, so an id names a row slot and not a particular history
        /// entry if the list changes.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }


        public override LinkHistory this[int position]
        {
            get
            {
               
                return items[position];
            }
        }

        public override int Count
        {
            get { return items.Count; }
            
        }

        /// <summary>
        /// Builds one row: it reuses convertView when given and otherwise inflates CustomLinkView,
        /// then fills the title, rating and play icon from the entry at position.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
            var textfont = context.GetString(Resource.String.TextFont);
            var textfonttype = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, textfont);
            var fontcolor = context.GetString(Resource.String.TextFontColor);
            LinkHistory item = items[position];
            // The "as RelativeLayout" cast gives null when the row's root is some other view type,
            // and the FindViewById calls below would then throw, so the layout root must stay a
            // RelativeLayout.
            view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.CustomLinkView, parent, false)) as RelativeLayout;
            TextView txtTitle=view.FindViewById(Resource.Id.Title) as TextView;
            var displayratingbar = view.FindViewById(Resource.Id.displayratingbar);
            txtTitle.SetText(item.Title, TextView.BufferType.Normal);
            txtTitle.SetTypeface(textfonttype, TypefaceStyle.Normal);
            txtTitle.SetTextColor(Android.Graphics.Color.ParseColor(fontcolor));
            ImageView imageView1 = view.FindViewById(Resource.Id.imageview1) as ImageView;
            ImageView imageView2 = view.FindViewById(Resource.Id.imageview2) as ImageView;

            // The rating value is turned into a drawable name, and GetIdentifier looks up its id
            // in this package. GetIdentifier returns 0 when no drawable has that name.
            var rating1 = ImageHelper.LoadRatingImage(item.ImageRating);

            var drawableResource = imageView2.Resources.GetIdentifier(rating1, "drawable", context.PackageName);

            imageView2.SetImageResource(drawableResource);
            if (Constants.histroryselecteditem != null)
            {
                // Rows are matched by Title, so every entry that shares the selected entry's title
                // shows the player status icon.
                if (Constants.histroryselecteditem.Title == item.Title)
                {
                    // The status is a file-style name such as "Pause.png", which gives the
                    // drawable name "pause".
                    var imageName = Constants.mediaPlayerStatus.ToLower().Replace(".png", "");
                    var drawableResource1 = imageView1.Resources.GetIdentifier(imageName, "drawable", context.PackageName);

                    imageView1.SetImageResource(drawableResource1);
                    // The empty catch ignores any failure in the write-back, such as a stored
                    // SelectedSongPosition that lies outside the list, so the row still renders.
                    try
                    {
                        // A status of 600 or more writes to the stored selected position;
                        // otherwise it writes to the drawn row.
                        if (Constants.SelectedSongStatus >= 600)
                        {
                            items[Constants.SelectedSongPosition].Status = Constants.mediaPlayerStatus;
                        }
                        else
                        {
		                    items[position].Status= Constants.mediaPlayerStatus;
                        }

                    }
                    catch (Exception ex)
                    {
                    }
                }
                else
                {

                    // Rows that are not selected are drawn with the "play" icon, and their Status
                    // is reset to "play" so that an earlier selection's status does not remain.
                    var imageName = "play".ToLower().Replace(".png", "");
                    var drawableResource1 = imageView1.Resources.GetIdentifier(imageName, "drawable", context.PackageName);

                    imageView1.SetImageResource(drawableResource1);
                    try
                    {
                        items[position].Status ="play";
                    }
                    catch (Exception ex)
                    { }
                }
            }
            else
            {

                // With no selected history item, every row shows "play" and gets that status.
                var imageName = "play".ToLower().Replace(".png", "");
                var drawableResource1 = imageView1.Resources.GetIdentifier(imageName, "drawable", context.PackageName);

                imageView1.SetImageResource(drawableResource1);
                try
                {
                    items[position].Status = "play";
                }
                catch (Exception ex)
                { }
            }

            return view;
        }


    }
}
