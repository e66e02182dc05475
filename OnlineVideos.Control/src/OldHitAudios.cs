/*
 * Loads a category's old-hit audio list on a BackgroundWorker, shows it as a list on narrow
 * screens or a grid on wide ones, and streams the tapped song through the shared
 * Constants.mediaPlayer. OnCreate starts the worker and a progress dialog. The completion handler
 * picks an analytics label from CatId, builds the views and closes the dialog. A tap stores the
 * item in Constants.selecteditem, which Play reads for its URL, and PlayOrPause changes
 * Constants.mediaPlayerStatus before rebuilding the views. Long-press menus add or remove
 * favourites, using the row position as the menu item id so the selection handler can index
 * objChapterList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Net;
using System.ComponentModel;
using System.IO;
using Xamarin;
using System.Xml.Linq;
using System.Diagnostics;
using flurry;
using OnlineVideos.Data;
using OnlineVideos.Entities;
using Common.Library;


namespace OnlineVideos.Control
{
    [Activity(Label = "OldHitAudios")]
    public class OldHitAudios : Android.App.Activity
    {

        /// <summary>
        /// Read once when the activity is constructed, so a later change to Constants.CatId does
        /// not affect this instance. It selects which list GetOldHitAudios returns and which
        /// analytics label the completion handler uses.
        /// </summary>
        private int CatId = Constants.CatId;
        Android.Media.MediaPlayer mediaPlayer = new Android.Media.MediaPlayer();
        private int widthInDp;
        private string MovieView;
        private ListView listView;
        private GridView gridview;
        private FlurryAgent _flurryAgent = new FlurryAgent();
        /// <summary>
        /// Starts empty and is replaced as a whole by Worker_DoWork. The click and menu handlers
        /// index this list by position, so it has to be the same list the adapter was built from.
        /// </summary>
        private List<ShowLinks> objChapterList = new List<ShowLinks>();
        /// <summary>
        /// Null until the first OnCreate; cancelled in worker_RunWorkerCompleted once the views are
        /// built.
        /// </summary>
        private ProgressDialog _progressDialog;

        /// <summary>
        /// Until the worker completes there is no content view; an exception while starting the
        /// worker or the dialog is only logged.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);

                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);

                string ShowId = Intent.GetStringExtra("KEY_SHOWID");

                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

                // If GetOldHitAudios throws on the worker, the completion handler still runs and
                // builds the views from the empty list, because the assignment in Worker_DoWork
                // never happened.
                worker.RunWorkerAsync();

                if (_progressDialog == null)
                {
                    _progressDialog = ProgressDiaLog.createProgressDialog(this);
                    _progressDialog.Show();
                }
                else
                {
                    _progressDialog.Show();
                }

            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in TopAudios activity:Device Name:" + Android.OS.Build.Model);
            }

        }

        /// <summary>
        /// Runs off the UI thread and replaces objChapterList with a copy of the fetched collection
        /// only after the fetch returns.
        /// </summary>
        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            objChapterList = new List<ShowLinks>(OnlineVideos.Data.OnlineShow.GetOldHitAudios(CatId));
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Category ids 18 and 19 map to the Telugu and Tamil labels, and any other id is
                // labelled Hindi.
                if (CatId == 18)
                {
                    MovieView = "Telugu Oldhits music page View";
                }
                else if (CatId == 19)
                {
                    MovieView = "Tamil Oldhits music page View";
                }
                else
                {
                    MovieView = "Hindi Oldhits music page view";
                }

                // The views are built only after the list is filled, so the adapter sees the
                // loaded songs. LoadMediaPlayerControls traps its own exceptions, so Cancel is
                // still reached if building the views fails.
                LoadMediaPlayerControls();
                _progressDialog.Cancel();


            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in TopAudios activity:Device Name:" + Android.OS.Build.Model);

            }

        }

        /// <summary>
        /// Attached to ItemClick of whichever list or grid LoadMediaPlayerControls last built.
        /// e.Position indexes objChapterList, which backs that adapter.
        /// </summary>
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {

            try
            {
                ConnectivityManager connectivityManager;
                connectivityManager = (ConnectivityManager)this.GetSystemService(Context.ConnectivityService);
                NetworkInfo activeNetworkInfo = connectivityManager.ActiveNetworkInfo;
                // With no active, connected network, playback and history are skipped and a toast
                // is shown instead.
                if (activeNetworkInfo != null && activeNetworkInfo.IsConnected)
                {


                    ShowLinks selectedShow = new ShowLinks();
                    // These statics are shared with other screens. Play takes its stream URL from
                    // Constants.selecteditem, so it must be set before PlayOrPause is called.
                    Constants.selecteditem = objChapterList[e.Position];
                    Constants.SelectedSongPosition = e.Position;
                    PlayOrPause();
                    // Language only picks the analytics label, and any value other than Hindi or
                    // Telugu is labelled Tamil. For example, a Telugu song titled X gives "Telugu
                    // Oldhits audio song X play".
                    if (objChapterList[e.Position].Language == "Hindi")
                    {
                        MovieView = "Hindi Oldhits audio song " + objChapterList[e.Position].Title + " play";
                    }
                    else if (objChapterList[e.Position].Language == "Telugu")
                    {
                        MovieView = "Telugu Oldhits audio song " + objChapterList[e.Position].Title + " play";

                    }
                    else
                    {
                        MovieView = "Tamil Oldhits audio song " + objChapterList[e.Position].Title + " play";

                    }

                    Stopwatch stopwatch = new Stopwatch();
                    stopwatch.Start();
                    double elapsedMilliseconds = stopwatch.Elapsed.TotalSeconds * 1000f;
                    Insights.Track(MovieView, new Dictionary<string, string>
                        {
                            { MovieView, elapsedMilliseconds.ToString()},
                        }
                    );

                    Insights.Save();
                    History history = new History();

                    // Stores the tapped song's show id, title, URL and rating in the audio
                    // history.
                    history.SaveAudioHistory(Constants.selecteditem.ShowID.ToString(), Constants.selecteditem.Title, Constants.selecteditem.LinkUrl, Constants.selecteditem.Rating.ToString());


                }
                else
                    Toast.MakeText(this, "No Internet Connnection Available", ToastLength.Long).Show();


                // Runs whether or not the network check passed, and logs the movie title looked up
                // by ShowID joined with the song title.
                _flurryAgent.LogTimedEvent(OnlineVideos.Data.OnlineShow.GetMovieTitle(Constants.selecteditem.ShowID.ToString()) + "_" + Constants.selecteditem.Title + "- TopAudio song ", true);



            }
            catch (Exception ex)
            {

                // This logging line reads Constants.selecteditem.Title only when a selection exists.
                _flurryAgent.onError(ex.Message, ex.StackTrace, (Constants.selecteditem != null ? Constants.selecteditem.Title : "") + "OnListItemClick event in TopAudios activity:Device Name:" + Android.OS.Build.Model);
            }

        }
        /// <summary>
        /// Stops the player if it is playing, then Release frees the native player. Clearing the
        /// static afterwards makes the next Play create a fresh instance rather than reuse the
        /// released one.
        /// </summary>
        public void StopPlayer()
        {
            try
            {

                if (Constants.mediaPlayer != null)
                {
                    if (Constants.mediaPlayer.IsPlaying)
                        Constants.mediaPlayer.Stop();

                    Constants.mediaPlayer.Release();
                    Constants.mediaPlayer = null;

                }

            }
            catch (Exception ex)
            {

                _flurryAgent.onError(ex.Message, ex.StackTrace, "StopPlayer method in TopAudios activity");
            }

        }
        /// <summary>
        /// Reuses the shared player when there is one: Reset returns it to the idle state that
        /// SetDataSource requires. When the static is null, a new player is created.
        /// </summary>
        private void Play()
        {
            try
            {
                if (Constants.mediaPlayer == null)
                    Constants.mediaPlayer = new Android.Media.MediaPlayer();
                else
                    Constants.mediaPlayer.Reset();

                Constants.mediaPlayer.SetDataSource(Constants.selecteditem.LinkUrl);
                // Handlers are removed before being added, so a reused player keeps a single
                // Prepared and Completion handler from this activity.
                Constants.mediaPlayer.Prepared -= OnPlayerPrepared;
                Constants.mediaPlayer.Prepared += OnPlayerPrepared;
                Constants.mediaPlayer.Completion -= OnPlayerCompletion;
                Constants.mediaPlayer.Completion += OnPlayerCompletion;
                // Buffering happens off the calling thread; playback starts in OnPlayerPrepared.
                Constants.mediaPlayer.PrepareAsync();
            }
            catch (Exception ex)
            {
                // Clearing the static on failure makes the next Play start from a new player
                // rather than one left in an error state.
                Constants.mediaPlayer = null;
                _flurryAgent.onError(ex.Message, ex.StackTrace, "Play Method in TopAudios activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// Starts whichever player raised the event, once asynchronous preparation has finished.
        /// </summary>
        private void OnPlayerPrepared(object sender, EventArgs e)
        {
            ((Android.Media.MediaPlayer)sender).Start();
        }

        /// <summary>
        /// When a song ends, the shared status goes back to "play" and the views are rebuilt.
        /// </summary>
        private void OnPlayerCompletion(object sender, EventArgs e)
        {
            Constants.mediaPlayerStatus = "play";
            LoadMediaPlayerControls();
        }

        public void Stop()
        {
            StopPlayer();
        }

        /// <summary>
        /// Branches on the tapped item's Status. A value of "play" sets the shared status to
        /// "pause", rebuilds the views and starts streaming. Any other value sets the status to
        /// "play", rebuilds the views and pauses the player if it is playing. In both branches the
        /// status changes and the views are rebuilt before the player is touched.
        /// </summary>
        public void PlayOrPause()
        {
            try
            {
                if (Constants.selecteditem.Status == "play")
                {
                    Constants.mediaPlayerStatus = "pause";
                    LoadMediaPlayerControls();
                    Play();
                }
                else
                {
                    Constants.mediaPlayerStatus = "play";
                    LoadMediaPlayerControls();
                    if (Constants.mediaPlayer.IsPlaying)
                        Constants.mediaPlayer.Pause();

                }
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "PlayOrPause Method in TopAudios activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// Each call rebuilds the whole content view: it creates a new adapter over objChapterList
        /// and attaches the click handler to the newly inflated view. Width in dp picks the layout,
        /// with 600 dp or more using the grid and anything narrower using the list. For example,
        /// 1080 px at density 3.0 is 360 dp and gives the list, while 1920 px at density 2.0 is 960
        /// dp and gives the grid with three columns in landscape.
        /// </summary>
        public void LoadMediaPlayerControls()
        {

            try
            {

                DisplayMetrics dm = this.Resources.DisplayMetrics;
                widthInDp = ConvertPixelsToDp(dm.WidthPixels);
                float heightInDp = ConvertPixelsToDp(dm.HeightPixels);

                // The screen width in dp is published through Constants.SelectedSongStatus.
                Constants.SelectedSongStatus = widthInDp;

                // OnCreateContextMenu uses the same 600 dp threshold to decide whether the
                // long-pressed view is a ListView or a GridView.
                if (widthInDp >= 600)
                {
                    SetContentView(Resource.Layout.TabGrid);
                    gridview = FindViewById<GridView>(Resource.Id.gridview);
                    gridview.Adapter = new ShowLinksAdapter(this, objChapterList);
                    gridview.ItemClick += OnListItemClick;

                    // Landscape screens of 900 dp or more get three columns; narrower landscape
                    // screens and all portrait screens get two.
                    if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
                    {
                        if (widthInDp >= 900)
                        {
                            gridview.SetNumColumns(3);
                        }
                        else
                        {
                            gridview.SetNumColumns(2);
                        }
                    }
                    else
                    {
                        gridview.SetNumColumns(2);
                    }
                }
                else
                {

                    // Only the list branch goes through RunOnUiThread. Registering the list for a
                    // context menu sends its long-presses to OnCreateContextMenu.
                    RunOnUiThread(() =>
                    {
                        SetContentView(Resource.Layout.RecentShowList);
                        listView = FindViewById<ListView>(Resource.Id.recent);
                        listView.Adapter = new ShowLinksAdapter(this, objChapterList);
                        RegisterForContextMenu(listView);
                        listView.ItemClick += OnListItemClick;
                    });

                }
                MovieView = "Hindi music page view";

                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                double elapsedMilliseconds = stopwatch.Elapsed.TotalSeconds * 1000f;
                Insights.Track(MovieView, new Dictionary<string, string>
                            {
                                { MovieView, elapsedMilliseconds.ToString()},
                            }
                        );

                Insights.Save();

            }
            catch (Exception ex)
            {

                _flurryAgent.onError(ex.Message, ex.StackTrace, "LoadMediaPlayerControls Method in TopAudios activity:Device Name:" + Android.OS.Build.Model);
            }

        }

        /// <summary>
        /// Divides by the display density and truncates toward zero. For instance, 1080 px at
        /// density 2.625 is 411.43 and is returned as 411.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }


        /// <summary>
        /// Returns true only when Favourites.xml exists in the personal documents folder and
        /// contains a Show element whose id equals ShowId, with an Audio child whose no attribute
        /// equals LinkOrder. A missing file gives false, and the file is reread on every call.
        /// </summary>
        public bool check(string ShowId, string LinkOrder)
        {

            string path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "Favourites.xml");
            bool result = false;
            XDocument document = new XDocument();

            if (File.Exists(path))
            {
                document = XDocument.Load(path);

                var showResult = document
                              .Root
                              .Elements("Show")
                              .Where(i => (string)i.Attribute("id").Value == ShowId).Elements("Audio")
                              .Where(i => (string)i.Attribute("no").Value == LinkOrder).FirstOrDefault();


                if (showResult != null)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }


            }
            return result;
        }

        /// <summary>
        /// Each item added here uses the row position as its item id, which OnContextItemSelected
        /// uses to index objChapterList. When the app label is "Video Mix", only an edit entry in
        /// group 2 is added. Otherwise a single favourite entry is added in group 0, and its title
        /// depends on check.
        /// </summary>
        public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
        {
            try
            {

                AdapterView.AdapterContextMenuInfo info = (AdapterView.AdapterContextMenuInfo)menuInfo;


                ShowLinks Item;

                string AppName = this.PackageManager.GetApplicationLabel(this.ApplicationInfo);
                if (AppName == "Video Mix")
                {
                    var menu2 = menu.Add(2, info.Position, 2, "Edit Video Title");
                }
                else
                {
                    if (widthInDp < 600)
                    {
                        var item = ((ListView)v).GetItemAtPosition(info.Position);
                        // The adapter row exposes its ShowLinks through a property named Instance,
                        // which is read by reflection.
                        Item = item.GetType().GetProperty("Instance").GetValue(item, null) as ShowLinks;

                    }
                    else
                    {
                        var item = ((GridView)v).GetItemAtPosition(info.Position);
                        Item = item.GetType().GetProperty("Instance").GetValue(item, null) as ShowLinks;

                    }

                    // OnContextItemSelected matches these menu titles by exact text, so the two
                    // places must change together.
                    if (check(Item.ShowID.ToString(), Item.LinkOrder.ToString()) == true)
                    {
                        menu.Add(0, info.Position, 1, "Remove from Favorite");
                    }
                    else
                    {
                        menu.Add(0, info.Position, 1, "Add to Favorite");
                    }
                }
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, Constants.selecteditem.Title + "OnCreateContextMenu Method in ShowVideo activity:Device Name:" + Android.OS.Build.Model);

            }


        }

        /// <summary>
        /// Only group 0 items are acted on; the edit entry in group 2 falls through. The method
        /// returns true in every case, which tells Android the selection was handled.
        /// </summary>
        public override bool OnContextItemSelected(IMenuItem item)
        {
            try
            {
                Constants.selecteditem = objChapterList[item.ItemId];
                if (item.GroupId == 0)
                {
                    if (item.TitleFormatted.ToString() == "Add to Favorite")
                    {

                        // Favourites are saved and removed by the item's LinkType.
                        FavoritesManager.SaveFavoriteSongs(Constants.selecteditem.LinkType);

                    }
                    else
                    {

                        FavoritesManager.RemoveFavoriteSongs(Constants.selecteditem.LinkType);

                    }
                }


            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, Constants.selecteditem.Title + "OnContextItemSelected Method in ShowVideo activity:Device Name:" + Android.OS.Build.Model);
            }

            return true;

        }
        /// <summary>
        /// Paired with OnStop, so the analytics session covers the activity's visible lifetime.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setLogEvents(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.LogTimedEvent("TopAudios activity", true);
        }
        protected override void OnStop()
        {
            base.OnStop();

            _flurryAgent.OnStopActivity(this);

        }
    }
}
