/*
 * Binds a list of ShowLinks to rows of the CustomLinkView layout, reusing a recycled row when the
 * list view passes one in. Each row gets the item's title in a font loaded from assets and a
 * colour read from string resources, a rating drawable named by ImageHelper, and a play-state
 * icon. The icon comes from shared static state in Constants: selecteditem decides which row is
 * current, and mediaPlayerStatus names that row's drawable. Drawing a row also writes the chosen
 * status back into an item's Status, so GetView changes the list as well as the views.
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
using Common.Library;
using Android.Media;
using Android.Graphics.Drawables;
using Android.Text;
using Common;
using OnlineVideos.Data;



namespace OnlineVideos.Control
{
    public class ShowLinksAdapter : BaseAdapter<ShowLinks>
    {
        #region Constructors
        /// <summary>
        /// The caller's list is held by reference, and Count and the indexer read it directly, so
        /// changes the caller makes show up once the adapter is asked to redraw.
        /// </summary>
        List<ShowLinks> items;
        Activity context;
        public ShowLinksAdapter(Activity context, List<ShowLinks> items)
            : base()
        {
            this.context = context;
            this.items = items;
        }
        #endregion

        /// <summary>
        /// The id is just the position, so ids move with the items if the list is reordered.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }
        public override ShowLinks this[int position]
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
            // convertView is either null or a row the list view is recycling, and reusing it
            // avoids inflating a new row.
            View view = convertView;
           //TextFont Load Here
            string fontname = context.GetString(Resource.String.TextFont);
            // The typeface is created from the asset again on each GetView call, so once for every
            // row drawn.
            Typeface typeface = Typeface.CreateFromAsset(Application.Context.Assets, fontname);
            string fontcolr = context.GetString(Resource.String.TextFontColor);
                             
            var item = items[position];
            if (view == null)
                view = context.LayoutInflater.Inflate(Resource.Layout.CustomLinkView, parent, false);

            var obj_mTitlename = view.FindViewById(Resource.Id.Title) as TextView;
            obj_mTitlename.SetText(item.Title, TextView.BufferType.Normal);
            obj_mTitlename.SetTypeface(typeface, TypefaceStyle.Normal);             
            // ParseColor throws if the resource string is not a colour in a form such as
            // "#RRGGBB".
            obj_mTitlename.SetTextColor(Color.ParseColor(fontcolr));

            var mRating = view.FindViewById(Resource.Id.imageview2) as ImageView;
            // The rating is turned into text and mapped to a drawable name, and GetIdentifier
            // returns 0 when no drawable of that name exists in the package.
            String ratingimage = ImageHelper.LoadRatingImage(item.Rating.ToString());
            var res_rate = mRating.Resources.GetIdentifier(ratingimage, "drawable", context.PackageName);
            mRating.SetImageResource(res_rate);       


            var playImg = view.FindViewById(Resource.Id.imageview1) as ImageView;


            // Only the row whose Title equals the selected item's Title shows the player status
            // icon. Every other row, and every row when nothing is selected, gets "play". Because
            // the match is by title, two items with the same title both show the status.
            if (Constants.selecteditem != null)
            {
                
                if (Constants.selecteditem.Title == item.Title)
                {

                    var status1 = Constants.mediaPlayerStatus;
                    // Before the player has reported any status, the current row falls back to the
                    // "play" icon.
                    if (Constants.mediaPlayerStatus == null)
                    {
                        status1 = "play";
                        // The drawable name is the status lowercased with ".png" removed; for
                        // example "Pause.png" becomes "pause".
                        String lowerimagename = status1.ToLower().Replace(".png", "");
                        var res_playimage = playImg.Resources.GetIdentifier(lowerimagename, "drawable", context.PackageName);
                        playImg.SetImageResource(res_playimage);
                        // Any exception from the write-back is discarded, so the row is still
                        // returned.
                        try
                        {
                            items[position].Status = "play";
                        }
                        catch (System.Exception ex)
                        {
                            ex.Message.ToString();
                        }
                    }
                    else
                    {
                        // The player status text is used directly as a drawable name, so each
                        // status value needs a drawable with that name.
                        String lowerimagename = status1.ToLower().Replace(".png", "");
                        var res_playimage = playImg.Resources.GetIdentifier(lowerimagename, "drawable", context.PackageName);
                        playImg.SetImageResource(res_playimage);
                        try
                        {
                            // At 600 or above, the status is written to the item at
                            // SelectedSongPosition instead of the drawn one.
                            if (Constants.SelectedSongStatus >= 600)
                            {
                                items[Constants.SelectedSongPosition].Status = Constants.mediaPlayerStatus;
                            }
                            else
                            {
                                items[position].Status = Constants.mediaPlayerStatus;
                            }
                        }
                        catch (System.Exception ex)
                        {
                            ex.Message.ToString();
                        }
                    }
                }
                else
                {
                    // "play" is already lowercase with no ".png", so the name stays "play".
                    String lowerimagename = "play".ToLower().Replace(".png", "");
                    var res_playimage = playImg.Resources.GetIdentifier(lowerimagename, "drawable", context.PackageName);
                    playImg.SetImageResource(res_playimage);
                    try
                    {
                        items[position].Status = "play";
                    }
                    catch (System.Exception ex)
                    {
                        ex.Message.ToString();
                    }
                }
            }
            else
            {
                String lowerimagename = "play".ToLower().Replace(".png", "");
                var res_playimage = playImg.Resources.GetIdentifier(lowerimagename, "drawable", context.PackageName);
                playImg.SetImageResource(res_playimage);
                try
                {
                    // Even with no selected item, each row drawn resets its item's Status to
                    // "play".
                    items[position].Status = "play";
                }
                catch (System.Exception)
                {
                }
            }
            return view;
        }
    }

}
