/*
 * Lists the audio tracks of category 18 and plays a tapped track through a media player kept in
 * the shared static Comm.mediaPlayer field. OnCreate starts a BackgroundWorker that fetches the
 * tracks off the UI thread and shows a progress dialog meanwhile. The worker's completion handler
 * checks connectivity and either builds a list or grid through LoadMediaPlayerControls or shows a
 * no-connection message. A tap stores the chosen item and its position in Comm, then PlayOrPause
 * prepares the stream or pauses it, rebuilding the controls each time. A context menu adds or
 * removes favourites, depending on what check finds in Favourites.xml.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Graphics;
using Android.Views;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using Android.Media;
using System.Xml.Linq;
using System.Linq;
using System.Text;
using OnlineVideos.Entities;
using Android.Runtime;
using Android.Content;
using Android.Content.PM;
using OnlineVideos.Data;
using flurry;
using Comm = Common.Library.Constants;
using System.Diagnostics;
using System.ComponentModel;
using Android.Util;
using Android.Net;
using Xamarin;

namespace OnlineVideos.Control
{
    [Activity(Label = "Telugu Audios")]
    public class TeluguTopAudios : Android.App.Activity
    {
        /// <summary>
        /// Category id passed to GetallAudios; TeluguTopSongs passes the same value 18 to
        /// GetallVideos.
        /// </summary>
        int CatId = 18;
        MediaPlayer mediaPlayer = new MediaPlayer();
        private int widthInDp;
        /// <summary>
        /// Event name sent to Insights. LoadMediaPlayerControls sets it to the page-view name. A
        /// tap overwrites it with a per-track name only when the track's Language is exactly
        /// "Telugu"; otherwise the previous name is sent again.
        /// </summary>
        string MovieView;
        private ListView listView;
        private GridView gridview;
        /// <summary>
        /// Backs the adapter and is replaced as a whole by the worker. The tap handler and
        /// OnContextItemSelected index it by adapter position, so positions must follow this list's
        /// order.
        /// </summary>
        List<OnlineVideos.Entities.ShowLinks> objChapterList = new List<OnlineVideos.Entities.ShowLinks>();
        FlurryAgent _flurryAgent = new FlurryAgent();
        /// <summary>
        /// Created on first use in OnCreate and cancelled by the worker's completion handler.
        /// </summary>
        private ProgressDialog _progressDialog;
        protected override void OnCreate(Bundle bundle)
        {

            try
            {
                base.OnCreate(bundle);
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);

                string showId1 = Intent.GetStringExtra("KEY_SHOWID");
                // BackgroundWorker raises RunWorkerCompleted through the synchronization context
                // captured by RunWorkerAsync, here the UI thread. The completion handler can
                // therefore change views.
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                worker.RunWorkerCompleted += worker_RunWorkerCompleted;
                (worker).RunWorkerAsync();


                // The dialog stays up until the completion handler cancels it.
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
                // Every handler in this activity reports failures to Flurry with a location label
                // and the device model instead of letting them propagate.
                _flurryAgent.onError(ex.Message, ex.StackTrace, "TeluguTopAudios activity" + ":Device Name:" + Android.OS.Build.Model);
            }
        }
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // If GetallAudios throws, BackgroundWorker catches the exception and passes it to the
            // completion handler as e.Error. The assignment is then skipped, so the list keeps its
            // earlier contents, empty at first.
            objChapterList = new List<OnlineVideos.Entities.ShowLinks>(OnlineVideos.Data.OnlineShow.GetallAudios(CatId));
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                Android.App.Activity activity = this;
                // The font file name and the text color come from string resources. The color
                // string must be in a form Color.ParseColor accepts, such as #RRGGBB.
                string typeface = activity.GetString(Resource.String.TextFontType);
                string message = activity.GetString(Resource.String.MessageTextColor);
                Typeface typeFace = Typeface.CreateFromAsset(Application.Context.Assets, typeface);

                // Connectivity is checked only after loading. With no active, connected network, a
                // text view saying so replaces the track list.
                var connectivityManager = (ConnectivityManager)GetSystemService("connectivity");
                var activeConnection = connectivityManager.ActiveNetworkInfo;
                if ((activeConnection != null) && activeConnection.IsConnected)
                {
                    LoadMediaPlayerControls();
                }
                else
                {
                    SetContentView(Resource.Layout.TopratedShowLists);
                    TextView txt1 = (TextView)FindViewById(Resource.Id.textview);
                    txt1.Text = "No Internet Connection available";
                    txt1.SetTextColor(Color.ParseColor(message));
                    txt1.SetTypeface(typeFace, TypefaceStyle.Normal);
                }
                // Cancel is reached on both branches. If an earlier step throws, the catch skips
                // it and the dialog stays on screen.
                _progressDialog.Cancel();
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted in TeluguTopAudios activity" + ":Device Name:" + Android.OS.Build.Model);

            }
        }
        /// <summary>
        /// Handles taps from either the list or the grid, since LoadMediaPlayerControls attaches it
        /// to whichever view it builds.
        /// </summary>
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                var connectivityManager = (ConnectivityManager)GetSystemService("connectivity");
                var activeConnection = connectivityManager.ActiveNetworkInfo;
                if ((activeConnection != null) && activeConnection.IsConnected)
                {
                    new OnlineVideos.Entities.ShowLinks();
                    // These shared Comm fields are what Play, PlayOrPause and the history call
                    // below read next.
                    Comm.selecteditem = objChapterList[e.Position];
                    Comm.SelectedSongPosition = e.Position;
                    // The choice between starting and pausing depends on the tapped item's Status,
                    // not on whether the player is running.
                    PlayOrPause();
                    if (objChapterList[e.Position].Language == "Telugu")
                    {
                        MovieView = "Telugu Newrelese audio song " + objChapterList[e.Position].Title + " play";
                    }

                    Stopwatch watch = new Stopwatch();
                    watch.Start();
                    double elpTime = watch.Elapsed.TotalSeconds * 1000;
                    string eventName = MovieView;

                    var parameters = new Dictionary<string, string> {
                            { 
                                MovieView, 
                                elpTime.ToString()}
                        };
                    Insights.Track(eventName, parameters);
                    Insights.Save();

                    // History is saved only when connected. ShowID and Rating are passed as
                    // strings.
                    new History().SaveAudioHistory(Comm.selecteditem.ShowID.ToString(), Comm.selecteditem.Title, Comm.selecteditem.LinkUrl, Comm.selecteditem.Rating.ToString());
                }
                else
                {
                    Toast.MakeText(this, "No Internet Connnection Available", ToastLength.Long).Show();
                }
                // This line runs on both branches. When offline, it uses whatever item an earlier
                // tap left in Comm.selecteditem.
                _flurryAgent.LogTimedEvent(OnlineShow.GetMovieTitle(Comm.selecteditem.ShowID.ToString()) + "_" + Comm.selecteditem.Title + "- TeluguTopAudio song ", true);
            }
            catch (Exception ex)
            {
                // The title is guarded against null because this catch also covers failures that
                // occur before any selection is stored.
                _flurryAgent.onError(ex.Message, ex.StackTrace, (Comm.selecteditem != null ? Comm.selecteditem.Title : "") + "OnListItemClick event in TeluguTopAudios activity:Device Name:" + Android.OS.Build.Model);

            }
        }
        /// <summary>
        /// Stops the player if it is playing, releases it, and clears the shared field. The next
        /// Play then creates a fresh player instead of resetting this one.
        /// </summary>
        public void StopPlayer()
        {
            try
            {
                if (Comm.mediaPlayer != null)
                {
                    if (Comm.mediaPlayer.IsPlaying)
                    {
                        Comm.mediaPlayer.Stop();
                    }
                    Comm.mediaPlayer.Release();
                    Comm.mediaPlayer = null;
                }
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "StopPlayer method in TeluguTopAudios activity");

            }
        }
        /// <summary>
        /// Reuses the shared player after Reset, or creates one. Preparation is asynchronous, and
        /// playback starts once the stream is prepared.
        /// </summary>
        void Play()
        {
            try
            {
                if (Comm.mediaPlayer == null)
                {
                    Comm.mediaPlayer = new MediaPlayer();
                }
                else
                {
                    // Reset returns the reused player to the idle state, which MediaPlayer
                    // requires before SetDataSource.
                    Comm.mediaPlayer.Reset();

                }

                Comm.mediaPlayer.SetDataSource(Comm.selecteditem.LinkUrl);
                // Removing the handler before adding it keeps a single Prepared handler on a
                // player reused across tracks. Without the removal, each new track would add
                // another Start call.
                Comm.mediaPlayer.Prepared -= OnPlayerPrepared;
                Comm.mediaPlayer.Prepared += OnPlayerPrepared;
                Comm.mediaPlayer.PrepareAsync();
                // The handler is removed before it is added, so a reused player rebuilds the
                // screen once when a song ends.
                Comm.mediaPlayer.Completion -= OnPlayerCompletion;
                Comm.mediaPlayer.Completion += OnPlayerCompletion;
            }

            catch (Exception ex)
            {

                // Clearing the shared field makes the next Play build a new player rather than
                // reset this one.
                Comm.mediaPlayer = null;
                _flurryAgent.onError(ex.Message, ex.StackTrace, "Play Method in TeluguTopAudios activity:Device Name:" + Android.OS.Build.Model);

            }
        }
        /// <summary>
        /// Starts playback once asynchronous preparation finishes. Sender is the shared player that
        /// prepared.
        /// </summary>
        private void OnPlayerPrepared(object sender, EventArgs e)
        {
            ((MediaPlayer)sender).Start();
        }
        /// <summary>
        /// When a track ends, the shared status returns to "play", the value PlayOrPause also sets
        /// when pausing, and the list or grid is rebuilt.
        /// </summary>
        private void OnPlayerCompletion(object sender, EventArgs e)
        {
            Comm.mediaPlayerStatus = "play";
            LoadMediaPlayerControls();
        }
        /// <summary>
        /// Public entry point that delegates to StopPlayer.
        /// </summary>
        public void Stop()
        {
            StopPlayer();
        }
        /// <summary>
        /// When the item's Status is "play", mediaPlayerStatus becomes "pause" and the stream is
        /// started. Any other Status sets mediaPlayerStatus to "play" and pauses the player only if
        /// it is playing.
        /// </summary>
        public void PlayOrPause()
        {
            try
            {
                if (Comm.selecteditem.Status == "play")
                {
                    Comm.mediaPlayerStatus = "pause";
                    // The controls are rebuilt before Play, so the view already shows the new
                    // state while the stream prepares.
                    LoadMediaPlayerControls();
                    Play();

                }
                else
                {
                    Comm.mediaPlayerStatus = "play";
                    LoadMediaPlayerControls();
                    // This branch expects Comm.mediaPlayer to exist. If it is null, the access
                    // throws and the catch logs it.
                    if (Comm.mediaPlayer.IsPlaying)
                    {
                        Comm.mediaPlayer.Pause();
                    }
                }
            }
            catch (Exception ex)
            {

                _flurryAgent.onError(ex.Message, ex.StackTrace, "PlayOrPause Method in TeluguTopAudios activity:Device Name:" + Android.OS.Build.Model);

            }

        }
        /// <summary>
        /// Chooses the layout from the screen width in dp. At 600 dp or more it builds a grid with
        /// 2 columns, or 3 in landscape at 900 dp or more; below 600 dp it builds a list. For
        /// example, 1280 px at density 2.0 gives 640 dp, which yields a 2-column grid in either
        /// orientation.
        /// </summary>
        public void LoadMediaPlayerControls()
        {
            try
            {
                DisplayMetrics metrics1 = Resources.DisplayMetrics;
                widthInDp = ConvertPixelsToDp(metrics1.WidthPixels);
                int heightInDp = ConvertPixelsToDp(metrics1.HeightPixels);
                // The current width in dp is also published in the shared Comm.SelectedSongStatus
                // field.
                Comm.SelectedSongStatus = widthInDp;
                if (widthInDp >= 600)
                {
                    // Each call inflates a new layout and attaches a new adapter and click handler
                    // to the freshly found view, so repeated rebuilds do not stack handlers on one
                    // view.
                    SetContentView(Resource.Layout.TabGrid);
                    gridview = FindViewById<GridView>(Resource.Id.gridview);
                    gridview.Adapter = new ShowLinksAdapter(this, objChapterList);
                    ((AdapterView)gridview).ItemClick += OnListItemClick;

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
                    // When already on the UI thread, RunOnUiThread runs the action at once, so the
                    // list is in place before the tracking below.
                    RunOnUiThread(() =>
                    {
                        SetContentView(Resource.Layout.TopratedShowList);
                        listView = FindViewById<ListView>(Resource.Id.Toprated);
                        listView.Adapter = new ShowLinksAdapter(this, objChapterList);
                        // Only the list branch registers a context menu.
                        RegisterForContextMenu(listView);
                        listView.ItemClick += OnListItemClick;
                    });
                }
                MovieView = "Telugu Newrelese music page view";
                Stopwatch watch = new Stopwatch();
                watch.Start();
                double elpTime = watch.Elapsed.TotalSeconds * 1000;
                string eventName = MovieView;

                var parameters = new Dictionary<string, string> {
                            { 
                                MovieView, 
                                elpTime.ToString()}
                        };
                Insights.Track(eventName, parameters);
                Insights.Save();
            }
            catch (Exception ex)
            {

                _flurryAgent.onError(ex.Message, ex.StackTrace, "LoadMediaPlayerControls Method in TeluguTopAudios activity:Device Name:" + Android.OS.Build.Model);

            }
        }

        /// <summary>
        /// Divides pixels by density and truncates. For example, 1080 px at density 2.625 gives
        /// 411.4, which becomes 411 dp.
        /// </summary>
        int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }
        /// <summary>
        /// Returns true only when Favourites.xml in the personal folder exists and has a Show
        /// element with a matching id that holds an Audio child with a matching no. Both values are
        /// compared as strings, so the caller's ToString forms must match the stored attributes
        /// exactly.
        /// </summary>
        public bool check(string ShowId, string LinkOrder)
        {
            string Source = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
            string path = System.IO.Path.Combine(Source, "Favourites.xml");
            bool isone = false;
            var xdoc = new XDocument();
            if (System.IO.File.Exists(path))
                if (XDocument.Load(path).Root.Elements("Show").
                    Where(i => i.Attribute("id").Value == ShowId).Elements("Audio").
                    Where(i => i.Attribute("no").Value == LinkOrder).FirstOrDefault() != null)
                {
                    isone = true;
                }
                else
                {
                    isone = false;
                }
            return isone;
        }
        /// <summary>
        /// If the application label is "Video Mix", the menu offers a title edit; otherwise it
        /// offers a favourite toggle whose text depends on check. Each item's id is the adapter
        /// position, which OnContextItemSelected uses to index objChapterList.
        /// </summary>
        public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
        {
            try
            {
                AdapterView.AdapterContextMenuInfo info = (AdapterView.AdapterContextMenuInfo)menuInfo;
                ShowLinks link;
                if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Video Mix")
                {
                    menu.Add(2, info.Position, 2, "Edit Video Title");
                }
                else
                {
                    // The same 600 dp threshold as LoadMediaPlayerControls decides the view type,
                    // so the cast matches the view that was built.
                    if (widthInDp < 600)
                    {
                        object obj = ((ListView)v).GetItemAtPosition(info.Position);
                        Java.Lang.Object javaObj = (Java.Lang.Object)obj;
                        // The adapter returns a Java object; its Instance property is read by
                        // reflection and cast to ShowLinks.
                        link = javaObj.GetType().GetProperty("Instance").GetValue(javaObj, null) as ShowLinks;
                    }
                    else
                    {
                        object obj = ((GridView)v).GetItemAtPosition(info.Position);
                        Java.Lang.Object javaObj = (Java.Lang.Object)obj;
                        link = javaObj.GetType().GetProperty("Instance").GetValue(javaObj, null) as ShowLinks;
                    }

                    if (check(link.ShowID.ToString(), link.LinkOrder.ToString()))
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
                _flurryAgent.onError(ex.Message, ex.StackTrace, Comm.selecteditem.Title + "OnCreateContextMenu Method in ShowVideo activity:Device Name:" + Android.OS.Build.Model);

            }
        }
        /// <summary>
        /// Always returns true, marking the selection as handled. The action is chosen by comparing
        /// the item's title text, so these strings must match those added in OnCreateContextMenu.
        /// </summary>
        public override bool OnContextItemSelected(IMenuItem item)
        {
            try
            {
                Comm.selecteditem = objChapterList[item.ItemId];
                if (item.GroupId == 0)
                {
                    if (item.TitleFormatted.ToString() == "Add to Favorite")
                    {
                        FavoritesManager.SaveFavoriteSongs(Comm.selecteditem.LinkType);
                    }
                    else
                    {
                        FavoritesManager.RemoveFavoriteSongs(Comm.selecteditem.LinkType);
                    }
                }
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, Comm.selecteditem.Title + "OnContextItemSelected Method in ShowVideo activity:Device Name:" + Android.OS.Build.Model);

            }
            return true;
        }
        /// <summary>
        /// Starts the Flurry session for this activity, which OnStop ends, and logs a timed event
        /// named for this screen.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setLogEvents(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.LogTimedEvent("TeluguTopAudios activity", true);
        }
        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }

    }
}
