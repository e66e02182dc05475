/*
 * Shows a Favorites screen with three tabs (Movies, Songs, Audios), each hosting another activity,
 * and restyles the tab labels and backgrounds whenever the selection changes. The selected tab
 * index is kept in tabid, which the options menu callbacks read so that the menu's first item
 * shows only on the Songs tab. Selecting any options item downloads every Bollywood favorite not
 * yet marked downloaded. For each one it fetches the YouTube watch page, pulls a stream address
 * from it, saves the bytes as a file, and sets the favorite's database row to DownloadStatus "1"
 * before the list is rebound. A shared timer from Constants is hooked up in OnCreate and released
 * in OnDestroy, and it opens the options menu when it fires.
 */
namespace OnlineVideos.Control
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;

    using Android.App;
    using Android.Content;
    using Android.Content.PM;
    using Android.Graphics;
    using Android.OS;
    using Android.Preferences;
    using Android.Runtime;
    using Android.Support.V4.View;
    using Android.Util;
    using Android.Views;
    using Android.Views.InputMethods;
    using Android.Widget;

    using Common.Library;

    using Java.Lang;

    using OnlineVideos.Data;
    using OnlineVideos.Entities;
    using OnlineVideos.UI;

    using SQLite;

    /// <summary>
    /// The favorites.
    /// </summary>
    [Activity(Label = "Favorites", Theme = "@style/CustomTheme")]
    public class MovieFavorites : TabActivity
    {
        #region Fields

        /// <summary>
        /// The wb.
        /// </summary>
        private WebClient wb = new WebClient();

        /// <summary>
        /// The listview.
        /// </summary>
        private ListView listview;

        /// <summary>
        /// The tabid.
        /// </summary>
        private int tabid;

        /// <summary>
        /// The title.
        /// </summary>
        private string title;

        /// <summary>
        /// The linkurl.
        /// </summary>
        private string linkurl;

        /// <summary>
        /// The link id.
        /// </summary>
        private int linkId;

        /// <summary>
        /// The _progress dialog.
        /// </summary>
        private ProgressDialog _progressDialog;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The onclick delete.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void BookMarItemkDeleteTimer(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The shared timer is stopped first so that one firing opens the menu only once. The
            // menu call is sent to the UI thread because Elapsed runs on a thread-pool thread by
            // default, and any exception from opening the menu is swallowed.
            Constants.videoMixItemDelteTimer.Stop();
            this.RunOnUiThread(() => { try { this.OpenOptionsMenu(); } catch (System.Exception) { } });
        }
        #endregion

        #region Methods

        /// <summary>
        /// The on create.
        /// </summary>
        /// <param name="bundle">
        /// The bundle.
        /// </param>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            try
            {
                this.Intent.GetStringExtra("Title");

                var displayMetrics = this.Resources.DisplayMetrics;

                this.ConvertPixelsToDp(displayMetrics.WidthPixels);

                this.ConvertPixelsToDp(displayMetrics.HeightPixels);
                MovieFavorites objMovies = this;
                var headerColor = objMovies.GetString(Resource.String.HeaderTitleFontColor);
                var headerFontType = objMovies.GetString(Resource.String.HeaderTitleFont);

                // RequestWindowFeature has to come before SetContentView or Android throws. The
                // custom title layout is then installed with SetFeatureInt once the content is
                // set.
                this.RequestWindowFeature(WindowFeatures.CustomTitle);
                this.SetContentView(Resource.Layout.Detail);
                this.Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);
                // The font asset path and header colour come from string resources. ParseColor
                // throws on a malformed colour string, and the empty catch below swallows it,
                // which leaves the tabs and timer unset.
                Typeface font1 = Typeface.CreateFromAsset(Application.Context.Assets, headerFontType);
                TextView txtView = (TextView)this.FindViewById(Resource.Id.Title);

                txtView.Text = "Favorites";
                // Records the label text in the app-wide AppSettings.Title.
                AppSettings.Title = txtView.Text;
                txtView.SetTypeface(font1, TypefaceStyle.Normal);
                txtView.SetTextColor(Color.ParseColor(headerColor));

                // Create each tab content and set the indicator
                TabHost.TabSpec spec;

                // Each tab hosts its own activity, launched by intent. The order of AddTab fixes
                // the indexes at Movies 0, Songs 1 and Audios 2, which tabid and both menu
                // callbacks rely on.
                Intent intent = new Intent(this, typeof(FavoriteMovies));
                intent.AddFlags(ActivityFlags.NewTask);
                spec = this.TabHost.NewTabSpec("Movies");
                spec.SetIndicator("Movies");
                spec.SetContent(intent);
                this.TabHost.AddTab(spec);

                intent = new Intent(this, typeof(FavoriteVideos));
                intent.AddFlags(ActivityFlags.NewTask);
                spec = this.TabHost.NewTabSpec("Songs");
                spec.SetIndicator("Songs");
                spec.SetContent(intent);
                this.TabHost.AddTab(spec);

                intent = new Intent(this, typeof(FavoriteAudios));
                intent.AddFlags(ActivityFlags.NewTask);
                spec = this.TabHost.NewTabSpec("Audios");
                spec.SetIndicator("Audios");
                spec.SetContent(intent);
                this.TabHost.AddTab(spec);
                // The TabChanged handler is not attached yet, so the initial tab (index 0) is
                // styled directly here. Later changes go through LayoutTabHost_TabChanged.
                this.changeTextColor(this.TabHost.CurrentTab);
                this.TabHost.TabChanged += new EventHandler<TabHost.TabChangeEventArgs>(this.LayoutTabHost_TabChanged);
                // Sets a 100 ms interval and adds this activity's handler. Each OnCreate adds one
                // handler and OnDestroy removes it, so the shared timer does not keep calling into
                // a destroyed screen.
                Constants.videoMixItemDelteTimer.Interval = 100;
                Constants.videoMixItemDelteTimer.Elapsed += this.BookMarItemkDeleteTimer;
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// The delete timer is shared through Constants, so this screen's handler leaves it here.
        /// </summary>
        protected override void OnDestroy()
        {
            Constants.videoMixItemDelteTimer.Elapsed -= this.BookMarItemkDeleteTimer;
            base.OnDestroy();
        }

        /// <summary>
        /// The on create options menu.
        /// </summary>
        /// <param name="menu">
        /// The menu.
        /// </param>
        /// <returns>
        /// </returns>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            this.MenuInflater.Inflate(Resource.Layout.Web_BrowseFile_menu, menu);
            // tabid stays 0 until the first TabChanged, so the first menu built hides item 0. Only
            // the Songs tab (1) shows it.
            if (this.tabid == 0)
            {
                menu.GetItem(0).SetVisible(false);
            }
            else if (this.tabid == 1)
            {
                menu.GetItem(0).SetVisible(true);
            }
            else
            {
                menu.GetItem(0).SetVisible(false);
            }
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// The on prepare options menu.
        /// </summary>
        /// <param name="menu">
        /// The menu.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            // This runs before every menu display, so the item's visibility follows the tab
            // selected at that moment rather than when the menu was first inflated.
            if (this.tabid == 0)
            {
                menu.GetItem(0).SetVisible(false);
            }
            else if (this.tabid == 1)
            {
                menu.GetItem(0).SetVisible(true);
            }
            else
            {
                menu.GetItem(0).SetVisible(false);
            }
            return base.OnPrepareOptionsMenu(menu);
        }

        /// <summary>
        /// AppSettings.YoutubeUri is a single app-wide value, so with several pages in flight it
        /// holds whichever address was extracted most recently.
        /// </summary>
        private void webForveoh_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            try
            {
                // Takes the watch page HTML and gets a stream address from it; the bytes are then
                // fetched by the favourite's own client (the user state), whose DownloadDataCompleted
                // handler saves the file.
                AppSettings.YoutubeUri = DownloadManagerHelper.GetYotubeUrl(e.Result);
                ((WebClient)e.UserState).DownloadDataAsync(new Uri(AppSettings.YoutubeUri.ToString(), UriKind.Absolute));
            }
            catch (System.Exception ex)
            {
                // A failed page fetch (e.Result throws when the download reported an error) or a
                // failed extraction is caught here. That favorite's client is then never started
                // and its DownloadStatus stays unchanged.
                var str = ex.Message;
            }
        }
        /// <summary>
        /// The on options item selected.
        /// </summary>
        /// <param name="item">
        /// The item.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            try
            {
                // Only Bollywood-type favorites are considered, and the selected item is not
                // checked, so any menu item starts the run. Without network nothing is queued.
                List<ShowLinks> objFavoriteVideos = FavoritesManager.GetFavoriteByType(LinkType.Bollywood);

                if (AppSettings.IsNetworkAvailable)
                {
                    // The shared playlist is cleared and refilled with the LinkUrl of favorites
                    // whose DownloadStatus is null or "0". For example, three favorites with
                    // statuses "1", null and "0" queue the second and third. The title, linkurl
                    // and linkId fields end up holding the last queued favorite.
                    Constants.YoutubePlayList.Clear();
                    foreach (var obj in objFavoriteVideos)
                    {
                        if (obj.DownloadStatus == null || obj.DownloadStatus == "0")
                        {
                            this.title = obj.Title + ".mp4";
                            this.linkurl = obj.LinkUrl;
                            this.linkId = obj.LinkID;
                            Constants.YoutubePlayList.Add(this.linkurl);
                        }
                    }
                   
                    // For each queued URL, selecteditem is replaced by a new ShowLinks carrying
                    // only that LinkUrl. First then finds the matching favorite, so two favorites
                    // with the same URL both map to the first of them.
                    for (int i = 0; i < Constants.YoutubePlayList.Count; i++)
                    {
                        Constants.selecteditem = new ShowLinks();
                        Constants.selecteditem.LinkUrl = Constants.YoutubePlayList[i];
                        // Each download has its own favourite and client, so files and rows do not mix.
                        ShowLinks pending = objFavoriteVideos.First(obj => obj.LinkUrl == Constants.selecteditem.LinkUrl);
                        var wb = new WebClient();
                        // LinkUrl is used as the YouTube video id in the watch page address.
                        string webForveoh = "http://www.youtube.com/watch?v=" + Constants.selecteditem.LinkUrl;
                        var wcForveoh = new WebClient 
                                 { 
                                     Headers =
                                    { 
                                        [HttpRequestHeader.UserAgent] = "Mozilla/5.0 (Windows; U; Windows NT 6.1; de; rv:1.9.2.12) Gecko/20101026 Firefox/3.6.12" 
                                    }
                                }; 
                        // The per-favorite client wb is passed as the user state, so the page
                        // handler knows which client should fetch the stream bytes. wcForveoh is
                        // used only for the HTML.
                        wcForveoh.DownloadStringAsync(new Uri(webForveoh), wb);
                        wcForveoh.DownloadStringCompleted += this.webForveoh_DownloadStringCompleted;

                        // Progress goes to the static handler, which only clears the shared stream
                        // address at 100 percent.
                        wb.DownloadProgressChanged += wcDownloadList_DownloadProgressChanged;
                        wb.DownloadDataCompleted += (s, e) =>
                            {
                                // A failed download or file write leaves DownloadStatus
                                // unchanged, so the favorite is picked again next time.
                                if (e.Error == null && this.CopyFile(e.Result, pending.Title + ".mp4"))
                                {
                                    // The row is looked up by LinkID, and this handler blocks
                                    // until both the read and the update have finished.
                                    ShowLinks desToUpdate = Task.Run(async () => await Constants.connection.Table<ShowLinks>().Where(link => link.LinkID == pending.LinkID).FirstOrDefaultAsync()).Result;
                                    desToUpdate.DownloadStatus="1";
                                    // The update is stored before the list refresh below reads it.
                                    Task.Run(async () => await Constants.connection.UpdateAsync(desToUpdate)).Wait();
                                    // The favorites are reloaded after the update so the adapter
                                    // shows the new status. The reassignment also replaces the
                                    // captured list that later completion handlers see.
                                    if (objFavoriteVideos.Count != 0)
                                    {
                                        objFavoriteVideos = FavoritesManager.GetFavoriteByType(LinkType.Bollywood);
                                        this.listview = this.FindViewById<ListView>(Resource.Id.recent);
                                        this.listview.Adapter = new BollywoodFavoriteListAdapter(this, objFavoriteVideos);
                                    }
                                  
                                }
                            };
                    }
                }

                
            }
            catch (System.Exception e)
            {
                var str = e.Message;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Handles download progress changes.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The download progress event args.
        /// </param>
        public static void wcDownloadList_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                double bytesIn = double.Parse(e.BytesReceived.ToString());
                double totalBytes = double.Parse(e.TotalBytesToReceive.ToString());
                // When a download reports 100 percent, the shared stream address is reset to
                // empty. Any exception in this handler is discarded.
                if (e.ProgressPercentage == 100)
                {
                    AppSettings.YoutubeUri = string.Empty;
                }
            }
            catch (System.Exception ex)
            {
                var str = ex.Message;
            }
        }

        public bool CopyFile(byte[] streamInBytes, string fileName)
        {
            try
            {
                // The file goes under the MyDocuments special folder, named after the favorite's
                // title plus ".mp4".
                string newPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), fileName);
                // If a file with that name already exists, nothing is written and true is still
                // returned, so the favorite is marked downloaded. Favorites with the same title
                // share one file.
                if (!System.IO.File.Exists(newPath))
                {
                    using (System.IO.FileStream outputStream = System.IO.File.Create(newPath))
                    {
                        byte[] buffer = streamInBytes;
                        // The MemoryStream reads from the same array it fills, so the first Read
                        // copies the bytes onto themselves and returns the full length. The array
                        // is written once, and the next Read returns 0, which ends the loop. An
                        // empty array yields an empty file.
                        System.IO.Stream _mems = new System.IO.MemoryStream(buffer);
                        while (_mems.Read(buffer, 0, buffer.Length) > 0)
                        {
                            outputStream.Write(buffer, 0, buffer.Length);
                        }
                    }
                }
                return true;
            }
            catch (System.Exception e)
            {
                // A write error returns false, so the caller does not mark the favorite downloaded.
                var str = e.Message;
                return false;
            }
        }

        /// <summary>
        /// The convert pixels to dp.
        /// </summary>
        /// <param name="pixelValue">
        /// The pixel value.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private int ConvertPixelsToDp(float pixelValue)
        {
            // Divides by the display density and truncates. For example, 1080 px at density 3.0
            // gives 360 dp, and 1000 px at 2.625 gives 380.95, which is cut to 380.
            int dp = (int)(pixelValue / this.Resources.DisplayMetrics.Density);
            return dp;
        }

        /// <summary>
        /// The layout tab host_ tab changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void LayoutTabHost_TabChanged(object sender, TabHost.TabChangeEventArgs e)
        {
            // Keeps tabid in step with the selected tab for the options menu callbacks, then
            // restyles the tabs.
            this.tabid = this.TabHost.CurrentTab;
            this.changeTextColor(this.tabid);
        }

        /// <summary>
        /// Change the color of textview tabs in the tabhost.
        /// </summary>
        /// <param name="k">
        /// The k. k-> counter
        /// </param>
        private void changeTextColor(int k)
        {
            // Any failure, such as a bad colour string or a missing title view, stops the styling
            // silently, possibly partway through the tabs.
            try
            {
                // Each tab's title gets bottom padding 6, size 20 and the selected or normal text
                // colour. The resource strings and typeface are reloaded for every tab.
                for (int b = 0; b < this.TabHost.TabWidget.ChildCount; b++)
                {
                    MovieFavorites objMovies = this;
                    var fontType = objMovies.GetString(Resource.String.TextFontType);
                    var textColor = objMovies.GetString(Resource.String.TextColor);
                    var textSelectedColor = objMovies.GetString(Resource.String.TextSelectedColor);
                    var tabColor = objMovies.GetString(Resource.String.TabColor);
                    var tabSelectedColor = objMovies.GetString(Resource.String.TabSelectedColor);

                    Typeface font = Typeface.CreateFromAsset(Application.Context.Assets, fontType);

                    if (k != b)
                    {
                        TextView tv = (TextView)this.TabHost.TabWidget.GetChildAt(b).FindViewById(Android.Resource.Id.Title);
                        tv.SetPadding(0, 0, 0, 6);
                        tv.TextSize = 20;
                        tv.SetTypeface(font, TypefaceStyle.Normal);
                        tv.SetTextColor(Color.ParseColor(textColor));
                    }
                    else
                    {
                        TextView txt = (TextView)this.TabHost.TabWidget.GetChildAt(k).FindViewById(Android.Resource.Id.Title);
                        txt.SetPadding(0, 0, 0, 6);
                        txt.TextSize = 20;
                        txt.SetTypeface(font, TypefaceStyle.Normal);
                        txt.SetTextColor(Color.ParseColor(textSelectedColor));
                    }

                    // The inner loop repaints every tab background on each outer pass. With three
                    // tabs and k = 1, backgrounds are set nine times, ending with tab 1 in
                    // TabSelectedColor and the others in TabColor.
                    for (int v = 0; v < this.TabHost.TabWidget.ChildCount; v++)
                    {
                        if (k != v)
                        {
                            this.TabHost.TabWidget.GetChildAt(v).SetBackgroundColor(Color.ParseColor(tabColor));
                        }
                        else
                        {
                            this.TabHost.TabWidget.GetChildAt(k).SetBackgroundColor(Color.ParseColor(tabSelectedColor));
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        #endregion
    }
}
