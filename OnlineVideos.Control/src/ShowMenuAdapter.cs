/*
 * Binds MenuProperties to rows of the CustomMenuView layout. Each row gets the item name, sized by
 * app name or display width, and an icon named by the item's ImageUri. The row at position 0 also
 * shows a play-all button. When YouTube favourites exist, GetView tags that button and adds a
 * click handler. The handler refills the shared Constants.YoutubePlayList, sets
 * Constants.selecteditem to its first entry, sets FavVideosAutoPlay and starts a player activity.
 * For one app name with no network, the handler builds the list from downloaded favourites and
 * opens WebFullImage instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using OnlineVideos.Entities;
using Android.Graphics;
using Android.Text;
using Common;
using Common.Library;
using Android.Graphics.Drawables;
using OnlineVideos.Data;


namespace OnlineVideos.Control
{

    public class ShowMenuAdapter : BaseAdapter<MenuProperties>
    {
        #region Constructors
        List<MenuProperties> items;
        /// <summary>
        /// Holds the last file name built by the offline play-all handler, and is written only
        /// there.
        /// </summary>
        String title;
        Activity context;
        /// <summary>
        /// Starts at 1 and drops to 0 once the play-all button is wired. The wiring itself is done
        /// once per row view, on a position-0 row seen while favourites exist.
        /// </summary>
        int index = 1;
        public ShowMenuAdapter(Activity context, List<MenuProperties> items)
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
        public override MenuProperties this[int position]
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
           

            // The text size follows the display width in pixels: 20 when the width is 750 or more,
            // otherwise 17. The app-name case sets 25 and takes precedence.
            var display = context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>().DefaultDisplay;
            int displaywidth = display.Width;


            //TextFont Load Here
            string fontname = context.GetString(Resource.String.TextFont);
            string fontcolr = context.GetString(Resource.String.TextFontColor);
            Typeface typeface = Typeface.CreateFromAsset(Application.Context.Assets, fontname);
            
           
            var item = items[position];
            View view = convertView;

            if (view == null)
            {
                // Unlike the other adapters, this row is inflated with no parent, so the root
                // element's own layout parameters are not applied.
                view = context.LayoutInflater.Inflate(Resource.Layout.CustomMenuView, null);
            }

            var obj_mTitlename = view.FindViewById<TextView>(Resource.Id.Title);
            obj_mTitlename.SetText(item.Name, TextView.BufferType.Normal);
            if (AppSettings.AppName == "Story Time")
            {
                obj_mTitlename.TextSize = 25;
            }
            else if ( displaywidth >= 750)
            {
                obj_mTitlename.TextSize = 20;
            }
            else
            {
                obj_mTitlename.TextSize = 17;
            }
            obj_mTitlename.SetTypeface(typeface, TypefaceStyle.Normal);
            obj_mTitlename.SetTextColor(Color.ParseColor(fontcolr));
            var playImg = view.FindViewById(Resource.Id.imageview1) as ImageView;
            // Visibility is reset on every call because a recycled row that was at position 0 may
            // come back at another position. Invisible still keeps the button's space in the
            // layout.
            view.FindViewById<ImageView>(Resource.Id.imgPlayallFavVideos).Visibility = position == 0 ? ViewStates.Visible : ViewStates.Invisible;
            // The row icon's drawable name is ImageUri lowercased with ".png" removed; for example
            // "Songs.png" becomes "songs".
            String lowerimagename = item.ImageUri.ToLower().Replace(".png", "");

            #region Design

            //for playallfavvideos 


            if (AppSettings.AppName == "Bollywood Cinema")
            {
                // The try covers only the wiring. The click handler runs later, outside it.
                try
                {
                    // If there are no YouTube favourites, the button stays unwired and the check
                    // runs again on the next position-0 call.
                    if (position == 0 && view.FindViewById<ImageView>(Resource.Id.imgPlayallFavVideos).Tag == null)
                    {
                        if (FavoritesManager.GetFavoriteByType(LinkType.Youtube).Count != 0)
                        {
                            index = 0;
                            view.FindViewById<ImageView>(Resource.Id.imgPlayallFavVideos).Tag = "playall";
                            var res_playimage1 = playImg.Resources.GetIdentifier("play", "drawable", context.PackageName);
                            view.FindViewById<ImageView>(Resource.Id.imgPlayallFavVideos).SetImageResource(res_playimage1);
                            view.FindViewById<ImageView>(Resource.Id.imgPlayallFavVideos).SetPadding(50, 20, 0, 10);
                            view.FindViewById<ImageView>(Resource.Id.imgPlayallFavVideos).Click += (a, b) =>
                            {
                                // Network availability is read when the button is clicked, not
                                // when it is wired.
                                if (AppSettings.IsNetworkAvailable)
                                {
                                    Constants.FavVideosAutoPlay = true;

                                    // Click events arrive on the UI thread, where RunOnUiThread
                                    // runs the action at once.
                                    context.RunOnUiThread(() =>
                                    {

                                        // Favourites are read again at click time, so the playlist
                                        // reflects favourites added or removed after wiring. Clear
                                        // then AddRange replaces the shared list in place.
                                        var favs = Data.FavoritesManager.GetFavoriteByType(LinkType.Youtube);
                                        Constants.YoutubePlayList.Clear();
                                        Constants.YoutubePlayList.AddRange(favs.Select((Func<ShowLinks, string>)(k => k.LinkUrl)).ToList());

                                        if (Constants.YoutubePlayList.Count != 0)
                                        {

                                            // The new selected item has only LinkUrl set and a
                                            // null Title, so in ShowLinksAdapter it matches only
                                            // rows whose Title is also null.
                                            Constants.selecteditem = new ShowLinks();
                                            Constants.selecteditem.LinkUrl = Constants.YoutubePlayList[0];
                                            // Only when the device model string equals this exact
                                            // value does playback go to VideoPlayer; every other
                                            // device gets YoutubePlayer.
                                            if (Android.OS.Build.Model.Equals("MB860"))
                                            {
                                                context.StartActivity(typeof(VideoPlayer));


                                            }
                                            else
                                            {
                                                context.StartActivity(typeof(YoutubePlayer));

                                            }
                                        }

                                    });

                                }
                                else
                                {
                                    Constants.FavVideosAutoPlay = true;
                                    context.RunOnUiThread(() =>
                                    {

                                        var favs = Data.FavoritesManager.GetFavoriteByType(LinkType.Youtube);
                                        Constants.YoutubePlayList.Clear();

                                        foreach (var fav in favs)
                                        {
                                            // Offline, only favourites whose DownloadStatus is
                                            // exactly "1" are queued. Each becomes a file name
                                            // rather than a URL; for example, title "Song" gives
                                            // "Song.mp4".
                                            if (fav.DownloadStatus == "1")
                                            {
                                                title = fav.Title + ".mp4";
                                                Constants.YoutubePlayList.Add(title);
                                            }
                                        }


                                        // If no favourite is downloaded, nothing is started, but
                                        // FavVideosAutoPlay stays true and the shared playlist is
                                        // left empty.
                                        if (Constants.YoutubePlayList.Count > 0)
                                        {

                                            Constants.selecteditem = new ShowLinks();
                                            Constants.selecteditem.LinkUrl = Constants.YoutubePlayList[0];
                                            // Title is set to the same first file name that
                                            // LinkUrl holds.
                                            Constants.Title = Constants.YoutubePlayList.FirstOrDefault();
                                            context.StartActivity(typeof(WebFullImage));
                                        }
                                    });



                                }
                            };

                        }

                    }
                }
                catch (Exception ex)
                {
                    // Any exception thrown during wiring is discarded, and the row is still given
                    // its icon below.
                    ex.Message.ToString();
                }
            }
            else
            {
                // For every other app name, the wiring is the same but has no try and no offline
                // branch: a click always queues the favourites' LinkUrl values, whatever the
                // network state.
                if (position == 0 && view.FindViewById<ImageView>(Resource.Id.imgPlayallFavVideos).Tag == null)
                {
                    if (FavoritesManager.GetFavoriteByType(LinkType.Youtube).Count != 0)
                    {
                        index = 0;
                        view.FindViewById<ImageView>(Resource.Id.imgPlayallFavVideos).Tag = "playall";
                        var res_playimage1 = playImg.Resources.GetIdentifier("play", "drawable", context.PackageName);
                        view.FindViewById<ImageView>(Resource.Id.imgPlayallFavVideos).SetImageResource(res_playimage1);
                        view.FindViewById<ImageView>(Resource.Id.imgPlayallFavVideos).SetPadding(60, 20, 0, 0);
                        view.FindViewById<ImageView>(Resource.Id.imgPlayallFavVideos).Click += (a, b) =>
                        {
                            

                            Constants.FavVideosAutoPlay = true;
                            context.RunOnUiThread(() =>
                            {

                                var favs = Data.FavoritesManager.GetFavoriteByType(LinkType.Youtube);
                                Constants.YoutubePlayList.Clear();
                                Constants.YoutubePlayList.AddRange(favs.Select((Func<ShowLinks, string>)(k => k.LinkUrl)).ToList());

                                if (Constants.YoutubePlayList.Count != 0)
                                {

                                    Constants.selecteditem = new ShowLinks();
                                    Constants.selecteditem.LinkUrl = Constants.YoutubePlayList[0];
                                    if (Android.OS.Build.Model.Equals("MB860"))
                                    {
                                        context.StartActivity(typeof(VideoPlayer));


                                    }
                                    else
                                    {
                                        context.StartActivity(typeof(YoutubePlayer));

                                    }
                                }

                            });

                        };

                    }

                }
            }

                // The row icon is set after the button logic for every position, whether or not
                // the button was wired.
                var res_playimage = playImg.Resources.GetIdentifier(lowerimagename, "drawable", context.PackageName);
                
                playImg.SetImageResource(res_playimage);


            #endregion
            return view;
        }
    }

}
