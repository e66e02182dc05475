/*
 * Loads a list of top audio tracks for the current category on a background worker and plays the
 * tapped track through a media player held in the shared Constants holder. OnCreate starts a
 * BackgroundWorker: its DoWork fills objChapterList from OnlineShow.GetTopChatAudios, and its
 * completion handler records an analytics event, builds the list or grid, and closes the progress
 * dialog. A tap checks connectivity, stores the selection in Constants and calls PlayOrPause,
 * which either starts Play or pauses. Constants holds the selected item, the player and the status
 * string. Each step catches its own exceptions and reports them to the analytics agent instead of
 * rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Media;
using OnlineVideos.Data;
using OnlineVideos.Control;
using Common.Library;
using OnlineVideos.Entities;
using System.ComponentModel;
using Android.Net;

namespace OnlineVideos.Control
{
	[Activity (Label = "HindiTopAudios")]			
    public class TopChatAudios : Android.App.Activity
    {
        
        /// <summary>
        /// Screen width in dp, set by LoadMediaPlayerControls. OnCreateContextMenu reads it to
        /// decide whether the view is a ListView or a GridView, so it must match the layout that
        /// was last built.
        /// </summary>
        int widthInDp;
        private flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();
        /// <summary>
        /// Replaced as a whole by the worker. Item clicks use e.Position and context menus use
        /// item.ItemId as indexes into this list, so its order must match the order the adapter
        /// shows.
        /// </summary>
        private List<ShowLinks> objChapterList= new List<ShowLinks>();
        /// <summary>
        /// Read once when the activity is constructed. It chooses both the category to fetch and
        /// the page name used for analytics.
        /// </summary>
        private int CatId = Constants.CatId;
        string MovieView;
        private MediaPlayer mediaPlayer = new MediaPlayer();
        private ListView listView;
        private GridView gridview;
        /// <summary>
        /// Created lazily in OnCreate and cancelled by worker_RunWorkerCompleted once the views are
        /// built.
        /// </summary>
        private ProgressDialog _progressDialog;
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
                
                string showId = Intent.GetStringExtra("KEY_SHOWID");
                // The fetch runs off the UI thread. The completion handler then builds the views
                // from the filled list.
                BackgroundWorker worker = new BackgroundWorker ();
                worker.DoWork += new DoWorkEventHandler (Worker_DoWork);
                worker.RunWorkerCompleted+= new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                       worker.RunWorkerAsync ();
                
                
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
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in TopAudios activity:Device Name:" + Android.OS.Build.Model);

            }
        }
        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {

            // Runs on the worker thread and copies the returned sequence into a new list. If the
            // call throws, the worker captures the exception and the list keeps its previous
            // contents, which start out empty.
            objChapterList = new List<ShowLinks>(OnlineShow.GetTopChatAudios(CatId));
        }
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Category 18 maps to the Telugu page name, 19 to Tamil, and any other id to
                // Hindi. LoadMediaPlayerControls also reuses this name for its own event.
                if (CatId == 18)
                {
                    MovieView = "Telugu Topchat music page View";
                }
                else if (CatId == 19)
                {
                    
                    MovieView = "Tamil Topchat music page View";
                }
                else
                {
                    MovieView = "Hindi Topchat music page view";
                }

                Stopwatch watch = new Stopwatch();
                watch.Start();
                // The stopwatch is read right after Start, so this is only the tiny elapsed time
                // in milliseconds. For example, 0.00002 s becomes 0.02.
                double time = watch.Elapsed.TotalSeconds * 1000;

                // The page name serves both as the event name and as the dictionary key for the
                // timing value. Save flushes the queued events.
                Xamarin.Insights.Track(MovieView, new System.Collections.Generic.Dictionary<String, String> { { MovieView, time.ToString() } });
                Xamarin.Insights.Save();
                // The views are built before the dialog is cancelled, so the user never sees a
                // blank screen between the two.
                LoadMediaPlayerControls();
                _progressDialog.Cancel();
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in TopAudios activity:Device Name:" + Android.OS.Build.Model);
            }
        }
        
        /// <summary>
        /// Attached to both the ListView and the GridView. e.Position is the tapped index in
        /// objChapterList.
        /// </summary>
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                var networkInfo = (ConnectivityManager)GetSystemService(ConnectivityService);

                // Playback starts only when an active network reports it is connected. Otherwise
                // the user gets a toast and nothing plays.
                if (networkInfo.ActiveNetworkInfo != null && networkInfo.ActiveNetworkInfo.IsConnected)
                {
                    ShowLinks selecteditem = new ShowLinks();
                    Constants.selecteditem = objChapterList[e.Position];
                    // PlayOrPause reads Constants.selecteditem.Status, so the selection has to be
                    // stored before the call.
                    Constants.SelectedSongPosition = e.Position;
                    PlayOrPause();

                    // The language picks the event prefix. Any language other than Hindi or Telugu
                    // is labelled Tamil.
                    if (objChapterList[e.Position].Language == "Hindi")
                    {
                        MovieView = "Hindi Topchat audio song " + objChapterList[e.Position].Title + " play";
                    }
                    else if (objChapterList[e.Position].Language == "Telugu")
                    {
                        MovieView = "Telugu Topchat audio song " + objChapterList[e.Position].Title + " play";
                    }
                    else
                    {
                        MovieView = "Tamil Topchat audio song " + objChapterList[e.Position].Title + " play";
                    }
                    Stopwatch watch = new Stopwatch();
                    watch.Start();
                    double time = watch.Elapsed.TotalSeconds * 1000;

                    Xamarin.Insights.Track(MovieView, new System.Collections.Generic.Dictionary<String, String> { { MovieView, time.ToString() } });
                    Xamarin.Insights.Save();
                    History History = new History();
                    // Each tap writes a history entry with the id, title, URL and rating passed as
                    // strings.
                    History.SaveAudioHistory(Constants.selecteditem.ShowID.ToString(), Constants.selecteditem.Title, Constants.selecteditem.LinkUrl, Constants.selecteditem.Rating.ToString());
                }
                else
                {
                    Toast.MakeText(this, "No Internet Connnection Available", ToastLength.Long).Show();

                }
            // This sits outside the connectivity branch, so it also runs when offline, using
            // whatever selecteditem holds. If nothing was ever selected, the exception goes to the
            // handler below, which guards the title against null.
            _flurryAgent.LogTimedEvent(OnlineShow.GetMovieTitle(Constants.selecteditem.ShowID.ToString()) + "_" + Constants.selecteditem.Title + "- TopAudio song ", true);
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, (Constants.selecteditem != null ? Constants.selecteditem.Title : "") + "OnListItemClick event in TopAudios activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// Stops the player only if it is playing, releases its native resources and clears the
        /// shared reference so the next Play builds a new one. It does nothing when no player
        /// exists.
        /// </summary>
        public void StopPlayer()
        {
            try
            {
                if (Constants.mediaPlayer != null)
                {
                    if (Constants.mediaPlayer.IsPlaying)
                    {
                        Constants.mediaPlayer.Stop();
                    }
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
        /// Always plays through a new MediaPlayer built for the selected item's LinkUrl.
        /// </summary>
        private void Play()
        {
            try
            {
                if (Constants.mediaPlayer == null)
                {
                    Constants.mediaPlayer = new MediaPlayer();
                }
                else
                {
                    // The previous player is released and replaced, so its handlers go with it.
                    Constants.mediaPlayer.Release();
                    Constants.mediaPlayer = new MediaPlayer();
                }

                Constants.mediaPlayer.SetDataSource(Constants.selecteditem.LinkUrl);
                // Prepare runs in the background, and playback starts once the stream is ready.
                Constants.mediaPlayer.Prepared += (preparedSender, preparedArgs) =>
                {
                    ((MediaPlayer)preparedSender).Start();
                };
                // PrepareAsync returns at once. Playback starts from the Prepared handler once the
                // stream is buffered.
                Constants.mediaPlayer.PrepareAsync();
                // Each play uses a fresh player, so only one completion handler is attached.
                Constants.mediaPlayer.Completion += (sender, e) =>
                {
                    // When a track ends, the status goes back to "play" and the controls are
                    // rebuilt.
                    Constants.mediaPlayerStatus = "play";
                    LoadMediaPlayerControls();
                };
            }
            catch (Exception ex)
            {
                // Clearing the reference after a failure makes the next Play start from the null
                // branch.
                Constants.mediaPlayer = null;
                _flurryAgent.onError(ex.Message, ex.StackTrace, "Play Method in TopAudios activity:Device Name:" + Android.OS.Build.Model);
            }

        }

        /// <summary>
        /// Same as StopPlayer.
        /// </summary>
        public void Stop()
        {
            StopPlayer();
        }
        /// <summary>
        /// Chooses by the selected item's Status, not by the player's state. For "play",
        /// mediaPlayerStatus becomes "pause" and a new track starts. For anything else, the status
        /// becomes "play" and a playing player is paused.
        /// </summary>
        public void PlayOrPause()
        {
            try
            {
                
                if (Constants.selecteditem.Status == "play")
                {
                    Constants.mediaPlayerStatus = "pause";
                    // The layout is rebuilt before playback is requested.
                    LoadMediaPlayerControls();
                    Play();
                }
                else
                {
                    Constants.mediaPlayerStatus = "play";
                    LoadMediaPlayerControls();
                    if (Constants.mediaPlayer.IsPlaying)
                    {
                        Constants.mediaPlayer.Pause();
                    }
                }
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "PlayOrPause Method in TopAudios activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// Builds the layout by screen width in dp. For example, 1080 px at density 3.0 is 360 dp
        /// and gets the list. 1920 px at density 2.0 is 960 dp and gets the grid, with 3 columns in
        /// landscape.
        /// </summary>
        public void LoadMediaPlayerControls()
        {
            try
            {
                DisplayMetrics dm = Resources.DisplayMetrics;
                widthInDp = ConvertPixelsToDp(dm.WidthPixels);
                ConvertPixelsToDp(dm.HeightPixels);
                Constants.SelectedSongStatus = widthInDp;
                if (widthInDp >= 600)
                {
                    // Every call inflates a fresh layout and a new adapter, then attaches the
                    // click handler to the new view.
                    SetContentView(Resource.Layout.TabGrid);

                    gridview = FindViewById<GridView>(Resource.Id.gridview);
                    gridview.Adapter = new ShowLinksAdapter(this, objChapterList);
                    gridview.ItemClick += OnListItemClick;
                    // Only landscape at 900 dp or more gets 3 columns. Every other wide case gets
                    // 2.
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

                    // RunOnUiThread runs the block at once when already on the UI thread, and
                    // otherwise posts it there.
                    RunOnUiThread(() =>
                    {
                        SetContentView(Resource.Layout.RecentShowList);
                        listView = FindViewById<ListView>(Resource.Id.recent);
                        listView.Adapter = new ShowLinksAdapter(this, objChapterList);
                        // Only the list view is registered here for a context menu.
                        RegisterForContextMenu(listView);
                        listView.ItemClick += OnListItemClick;
                    });
                }

                // Same near-zero timing as above, logged under the current page or song name.
                Stopwatch watch = new Stopwatch();
                watch.Start();
                double time = watch.Elapsed.TotalSeconds * 1000;
                Xamarin.Insights.Track(MovieView, new System.Collections.Generic.Dictionary<String, String> { { MovieView, time.ToString() } });
                Xamarin.Insights.Save();
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "LoadMediaPlayerControls Method in TopAudios activity:Device Name:" + Android.OS.Build.Model);
            }

        }


        int ConvertPixelsToDp(float pixelValue)
        {
            // Integer cast truncates. For example, 1080 px at density 2.625 is 411.43 and becomes
            // 411.
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }

        /// <summary>
        /// Builds a favourite toggle for the long-pressed row, but only if the track already has a
        /// row in the local database.
        /// </summary>
        public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
        {
            try
            {

                AdapterView.AdapterContextMenuInfo info = (AdapterView.AdapterContextMenuInfo)menuInfo;
                ShowLinks data;
                if (widthInDp < 600)
                {
                    // The adapter returns a Java wrapper. Reflection reads its Instance property
                    // to recover the managed ShowLinks.
                    Java.Lang.Object obj = ((ListView)v).GetItemAtPosition(info.Position);
                    var pi = obj.GetType().GetProperty("Instance");
                    data = pi.GetValue(obj, null) as ShowLinks;
                }
                else
                {
                    Java.Lang.Object obj = ((GridView)v).GetItemAtPosition(info.Position);
                    var pi = obj.GetType().GetProperty("Instance");
                    data = pi.GetValue(obj, null) as ShowLinks;
                }

                // Matches on ShowID, LinkID and LinkType. .Result blocks the UI thread until the
                // query finishes. If no row matches, no menu item is added.
                if (Task.Run<ShowLinks>(async delegate { return (await Constants.connection.Table<ShowLinks>().Where(i => i.ShowID == data.ShowID && i.LinkID == data.LinkID && i.LinkType == data.LinkType).FirstOrDefaultAsync()); }
                ).Result != null)
                {
                    // The same query runs again to read IsFavourite.
                    if (Task.Run<ShowLinks>(async delegate { return (await Constants.connection.Table<ShowLinks>().Where(i => i.ShowID == data.ShowID && i.LinkID == data.LinkID && i.LinkType == data.LinkType).FirstOrDefaultAsync()); }).Result.IsFavourite == false)
                    {
                        // The row position becomes the item id, which OnContextItemSelected uses
                        // as an index back into objChapterList.
                        menu.Add(0, info.Position, 1, "add to Favorite");
                    }
                    else
                    {
                        menu.Add(0, info.Position, 1, "remove from Favorite");
                    }
                }

            }
            catch (Exception ex)
            {
                {
                    _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreateContextMenu Method in TopAudios activity:Device Name:" + Android.OS.Build.Model);
                }

            }
        }

        public override bool OnContextItemSelected(IMenuItem item)
        {
            try
            {
                // item.ItemId is the position stored when the menu was built.
                Constants.selecteditem = objChapterList[item.ItemId];
                FavoritesManager.SaveFavoriteSongs(Constants.selecteditem.LinkType);
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnContextItemSelected Method in TopAudios activity:Device Name:" + Android.OS.Build.Model);
            }
            // Returns true so the selection counts as handled, even after an exception.
            return true;
        }
        /// <summary>
        /// Starts the analytics session and a timed event for this screen each time the activity
        /// becomes visible.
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
            // Closes the analytics session that OnStart opened.
            _flurryAgent.OnStopActivity(this);
        }
    }
}
