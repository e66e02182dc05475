/*
 * Shows the user's favorite songs in a list or grid and plays a tapped one through a MediaPlayer
 * kept in shared Constants. On create, favorites load on a BackgroundWorker while a progress
 * dialog shows. When loading completes, the handler shows either an empty-state message or a list
 * or grid chosen by screen width. A tap sets the shared selection and playlist, then goes through
 * PlayOrPause, which flips Constants.mediaPlayerStatus, rebuilds the controls and then calls Play
 * or pauses. Play keeps its Prepared and Completion handlers in static fields so a later call can
 * detach them first. A long press offers removal from favorites, after which the list is reloaded
 * and rebound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using OnlineVideos.Data;
using OnlineVideos.Entities;
using System.ComponentModel;
using Android.Media;
using System.Diagnostics;
using Common.Library;
using System.Timers;
using Android.Graphics;
using Android.Util;
using Android.Net;
using Xamarin;
using flurry;

namespace OnlineVideos.Control
{
    [Activity(Label = "FavoriteAudios")]
    public class FavoriteAudios : Android.App.Activity
    {
        #region Local Variable Declaration
        /// <summary>
        /// Analytics event name built on each tap from a fixed prefix, the song title and a suffix;
        /// it is also the property key sent with the event.
        /// </summary>
        string MovieView;
        MediaPlayer mediaPlayer = new MediaPlayer();
        ListView listView;
        GridView gridview;
        /// <summary>
        /// Current favorites. Their order matches adapter positions, so click positions and
        /// context-menu item IDs index straight into this list. It starts empty, so a failed load
        /// leads to the empty-state message.
        /// </summary>
        List<ShowLinks> objFavoriteAudios = new List<ShowLinks>();
        /// <summary>
        /// Created in OnCreate and dismissed by the worker's completion handler or by OnDestroy.
        /// </summary>
        ProgressDialog _progressDialog;
        /// <summary>
        /// Screen width in dp, set when loading completes; CheckMovieUpdate and
        /// OnContextItemSelected use it to choose between the grid and the list view.
        /// </summary>
        int widthInDp;
        FlurryAgent _flurryAgent = new FlurryAgent();
        /// <summary>
        /// Static, so a handler attached by an earlier Play call, even one from another instance of
        /// this activity, can be detached from the shared player before a new one is added;
        /// otherwise each call would add one more Start or one more list rebuild.
        /// </summary>
        static EventHandler preparedHandler;
        static EventHandler completionHandler;
        #endregion
        protected override void OnCreate(Bundle bundle)
        {
            try
            { 
            base.OnCreate(bundle);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
           
            var HeaderTitleFont = this.GetString(Resource.String.HeaderTitleFont);
            var TextFontType = this.GetString(Resource.String.TextFontType);
            var MessageTextColor = this.GetString(Resource.String.MessageTextColor);
            var HeaderTitleFontColor = this.GetString(Resource.String.HeaderTitleFontColor);
            Typeface font = Typeface.CreateFromAsset(Application.Context.Assets,HeaderTitleFont);
            Typeface messagefont = Typeface.CreateFromAsset(Application.Context.Assets, TextFontType);

            // The custom title bar is set up unless the application label equals one specific
            // name; the window feature is requested before SetContentView, as Android requires.
            if ((PackageManager.GetApplicationLabel(ApplicationInfo)).ToString() != "Bollywood Cinema")
            {
                this.RequestWindowFeature(WindowFeatures.CustomTitle);
                this.SetContentView(Resource.Layout.RecentShowList);
                this.Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);
                TextView custom_title = (TextView)this.FindViewById(Resource.Id.Title);
                custom_title.Text = "Favorites";
                custom_title.SetTypeface(font, TypefaceStyle.Normal);
                custom_title.SetTextColor(Color.ParseColor(HeaderTitleFontColor));
            }
            // Favorites are read off the UI thread; the dialog shown below stays up until
            // worker_RunWorkerCompleted cancels it.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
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
                // Any failure during setup is only logged; the activity stays open with whatever
                // had been set up before the failure.
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in Favorite Audio activity: Device Name:" + Android.OS.Build.Model);
            }
        }
        /// <summary>
        /// Database operation by worker thread
        /// Fetching Favorite audios from database in background
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {

            try
            {
                // Sets the shared title before loading; if the load throws, the exception is
                // logged and objFavoriteAudios keeps its previous contents.
                AppSettings.MovieTitle = "Favorites";
                objFavoriteAudios = FavoritesManager.GetFavoriteByType(LinkType.Songs);
                
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in Favorite Audio activity: Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// Working thread completed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try 
            {
            var TextFontType = this.GetString(Resource.String.TextFontType);
            var MessageTextColor = this.GetString(Resource.String.MessageTextColor);
            Typeface messagefont = Typeface.CreateFromAsset(Application.Context.Assets, TextFontType);
            DisplayMetrics metrics = this.Resources.DisplayMetrics;
            float widthPixels = metrics.WidthPixels;
            // Stores the width for later rebinding; for example 1080 px at density 3.0 gives 360
            // dp, which selects the list layout.
            widthInDp = ConvertPixelsToDp(widthPixels);
            // With no favorites, a layout with a single message replaces the player list.
            if (objFavoriteAudios.Count == 0)
            {
                this.SetContentView(Resource.Layout.TopratedShowLists);
                TextView txt = (TextView)FindViewById(Resource.Id.textview);
                txt.Text = "No audios available";
                txt.SetTextColor(Color.ParseColor(MessageTextColor));
                txt.SetTypeface (messagefont, TypefaceStyle.Normal);
            }
            else
            {
                this.LoadMediaPlayerControls();
            }
            // Cancels the dialog only if it is still showing.
            if (_progressDialog.IsShowing)
            {
                _progressDialog.Cancel();
            }
           
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in Favorite Audio activity: Device Name:" + Android.OS.Build.Model);

            }
        }

        /// <summary>
        /// Action when item in the list is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Playback loads from each item's LinkUrl, so without an active connected network a
            // tap only shows a toast.
            ConnectivityManager connectivityManager = (ConnectivityManager)GetSystemService(Context.ConnectivityService);
            NetworkInfo activeConnection = connectivityManager.ActiveNetworkInfo;
            if ((activeConnection != null) && activeConnection.IsConnected)
            {
                ShowLinks showdescription = new ShowLinks();
                ShowLinks selecteditem = objFavoriteAudios[e.Position];
                Constants.selecteditem = objFavoriteAudios[e.Position];
                // Publishes the selection to shared Constants and rebuilds the playlist from every
                // favorite's LinkUrl in list order, so SelectedSongPosition points to the same
                // song in AudioPlayList.
                Constants.SelectedSongPosition = e.Position;
                Constants.AudioPlayList.Clear();
                Constants.Title = Constants.selecteditem.Title;
                Constants.AudioPlayList.AddRange(objFavoriteAudios.Select(k => k.LinkUrl).ToList());
                
                // Tapping the song whose title matches Constants.linkTitle sets its status to
                // pause, which sends PlayOrPause down its pause branch instead of starting
                // playback again.
                if (Constants.selecteditem.Title == Constants.linkTitle)
                {
                    Constants.selecteditem.Status = "pause";
                }
                this.PlayOrPause();
                MovieView = "Favorite audio " + objFavoriteAudios[e.Position].Title + " play";
                // The value sent is the milliseconds between Start and the read of Elapsed on the
                // next line, stored under the event-name key.
                var MovieViewprocess = new Stopwatch();
                MovieViewprocess.Start();
                var MovieViewtotalTimeTakenToProcess = MovieViewprocess.Elapsed.TotalSeconds * 1000;
                var MovieViewproperties = new Dictionary<string, string>();
                MovieViewproperties.Add(MovieView, (MovieViewtotalTimeTakenToProcess).ToString());
                Insights.Track(MovieView, MovieViewproperties);
                Insights.Save();
            }
            else
            {
                Toast toast = Toast.MakeText(this, "Internet connnection not available", ToastLength.Long);
                toast.SetGravity(GravityFlags.Center, 0, 0);
                toast.Show();

            }
           
        }
        public void StopPlayer()
        {
            try
            {
                // Stops the player only if it is playing, then releases it and clears the shared
                // field, so the next Play creates a fresh MediaPlayer.
                if (Constants.mediaPlayer != null)
                {
                    if (Constants.mediaPlayer.IsPlaying == true)
                    {
                        Constants.mediaPlayer.Stop();
                    }
                    Constants.mediaPlayer.Release();
                    Constants.mediaPlayer = null;



                }
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "StopPlayer method in Favorite Audio activity: Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// Playing a audio
        /// </summary>
        private void Play()
        {
            try
            {
                // Reuses the shared player when one exists; Reset returns it to the idle state
                // that SetDataSource requires.
                if (Constants.mediaPlayer == null)
                {
                    Constants.mediaPlayer = new MediaPlayer();
                }
                else
                {
                    Constants.mediaPlayer.Reset();
                }
                Constants.mediaPlayer.SetDataSource(Constants.selecteditem.LinkUrl);
                // PrepareAsync returns at once, so Start runs from Prepared once the source is ready.
                if (preparedHandler != null)
                {
                    Constants.mediaPlayer.Prepared -= preparedHandler;
                }
                preparedHandler = (o, s) =>
                {
                    Constants.mediaPlayer.Start();
                };
                Constants.mediaPlayer.Prepared += preparedHandler;
                Constants.mediaPlayer.PrepareAsync();

                if (completionHandler != null)
                {
                    Constants.mediaPlayer.Completion -= completionHandler;
                }
                // When a track ends, the status goes back to play and the list is rebuilt.
                completionHandler = (o, s) =>
            {
                Constants.mediaPlayerStatus = "play";
                this.LoadMediaPlayerControls();
            };
                Constants.mediaPlayer.Completion += completionHandler;
            }
            catch (Exception ex)
            {
                // Any failure while setting up playback, such as a source the player rejects,
                // restores the play status and rebuilds the list before showing the toast and
                // logging the error.
                Constants.mediaPlayerStatus = "play";
                this.LoadMediaPlayerControls();
                Toast toast = Toast.MakeText(this, "File not support to play", ToastLength.Long);
                toast.SetGravity(GravityFlags.Center, 0, 0);
                toast.Show();
                _flurryAgent.onError(ex.Message, ex.StackTrace, "Play Method in ShowAudio activity:Device Name:" + Android.OS.Build.Model);
            }
        }
        /// <summary>
        /// Stopping a song
        /// </summary>
        public void Stop()
        {

            this.StopPlayer();

        }
        /// <summary>
        /// Function called when click play or pause button
        /// Checks whether song is in play or pause state
        /// </summary>
        public void PlayOrPause()
        {
            try
            {
                // Status values are compared as text. "play" sets the shared status to pause and
                // starts playback; any other value sets it to play and pauses the player if it is
                // playing.
                if (Constants.selecteditem.Status == "play")
                {
                    Constants.mediaPlayerStatus = "pause";
                    this.LoadMediaPlayerControls();
                    this.Play();
                }
                else
                {
                    Constants.mediaPlayerStatus = "play";
                    this.LoadMediaPlayerControls();
                    // If no shared player exists yet, reading IsPlaying throws and the catch below
                    // logs it; the status and list have already been updated by then.
                    if (Constants.mediaPlayer.IsPlaying == true)
                    {
                        Constants.mediaPlayer.Pause();
                    }
                }
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "PlayOrPause method in Favorite Audio activity: Device Name:" + Android.OS.Build.Model);
            }
        }
        /// <summary>
        /// Starts a service through an implicit intent that carries only the given action string.
        /// </summary>
        private void SendAudioCommand(string action)
        {
            var intent = new Intent(action);
            this.StartService(intent);
        }
        /// <summary>
        /// Timer called for notifing the state of song whether in play or pause state
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckMovieUpdate(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Elapsed fires on a timer thread, so view work is posted to the UI thread; the
                // catch here covers only the posting, not the work inside the lambda.
                RunOnUiThread(() =>
                {
                    // Both branches clear notificationStatus, reread favorites from the database
                    // and bind a new adapter to whichever view matches the stored width.
                    if (Constants.notificationStatus == "pause")
                    {
                        Constants.notificationStatus = "";
                        objFavoriteAudios = FavoritesManager.GetFavoriteByType(LinkType.Songs);
                        if (widthInDp >= 600)
                        {
                            gridview = FindViewById<GridView>(Resource.Id.gridview);

                            gridview.Adapter = new ShowLinksAdapter(this, objFavoriteAudios);
                            gridview.InvalidateViews();
                        }
                        else
                        {
                            listView = FindViewById<ListView>(Resource.Id.recent);
                            listView.Adapter = new ShowLinksAdapter(this, objFavoriteAudios);
                            listView.InvalidateViews();
                        }
                    }
                    else
                    {
                        Constants.notificationStatus = "";
                        objFavoriteAudios = FavoritesManager.GetFavoriteByType(LinkType.Songs);
                        if (widthInDp >= 600)
                        {
                            gridview = FindViewById<GridView>(Resource.Id.gridview);
                            gridview.Adapter = new ShowLinksAdapter(this, objFavoriteAudios);
                            gridview.InvalidateViews();
                        }
                        else
                        {
                            listView = FindViewById<ListView>(Resource.Id.recent);
                            listView.Adapter = new ShowLinksAdapter(this, objFavoriteAudios);
                            listView.InvalidateViews();
                        }
                    }

                   

                });
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
            }

        }
        /// <summary>
        /// Functions which loads all audios
        /// </summary>
        public void LoadMediaPlayerControls()
        {          
            try
            {
                // Each call replaces the shared timer and subscribes CheckMovieUpdate; with a 1000
                // ms interval it runs about once a second while the timer is started.
                Constants.notificationtimer = new System.Timers.Timer();
                Constants.notificationtimer.Interval = 1000;
                Constants.notificationtimer.Elapsed += new ElapsedEventHandler(this.CheckMovieUpdate);
                DisplayMetrics metrics = this.Resources.DisplayMetrics;
                float widthPixels = metrics.WidthPixels;
                // This local width shadows the widthInDp field and is also stored in
                // Constants.SelectedSongStatus.
                int widthInDp = this.ConvertPixelsToDp(widthPixels);
                float heightPixels = metrics.HeightPixels;
                int heightInDp = this.ConvertPixelsToDp(heightPixels);
                Constants.SelectedSongStatus = widthInDp;
            
                // A width of 600 dp or more uses the grid. For example, 1600 px at density 2.0
                // gives 800 dp, so 2 columns; 1920 px at 2.0 gives 960 dp, so 3 columns in
                // landscape and 2 in portrait.
                if (widthInDp >= 600)
                {
                    RunOnUiThread(() =>
                    {
                        // SetContentView builds fresh views on each call, so the ItemClick handler
                        // added here is attached once to each new grid.
                        this.SetContentView(Resource.Layout.TabGrid);
                        gridview = FindViewById<GridView>(Resource.Id.gridview);
                        gridview.Adapter = new ShowLinksAdapter(this, objFavoriteAudios);
                        // Registering lets a long press open the menu built in
                        // OnCreateContextMenu.
                        RegisterForContextMenu(gridview);
                        gridview.ItemClick += new EventHandler<AdapterView.ItemClickEventArgs>(OnListItemClick);
                        if (this.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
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
                    });
                }
                else
                {
                    RunOnUiThread(() =>
                   {
                       this.SetContentView(Resource.Layout.RecentShowList);
                       listView = FindViewById<ListView>(Resource.Id.recent);
                       listView.Adapter = new ShowLinksAdapter(this, objFavoriteAudios);
                       // Same as the grid path: a fresh list view each call, with one click
                       // handler and long-press menu registration.
                       RegisterForContextMenu(listView);
                       listView.ItemClick += new EventHandler<AdapterView.ItemClickEventArgs>(OnListItemClick);
                   });
                }

            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "LoadMediaPlayerControls method in Favorite Audio activity: Device Name:" + Android.OS.Build.Model);
            }
           
        }
        /// <summary>
        /// Onlong press on an item menu will be displayed
        /// </summary>
        /// <param name="menu"></param>
        /// <param name="v"></param>
        /// <param name="menuInfo"></param>
        public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
        {
            try
            {
                AdapterView.AdapterContextMenuInfo info = (AdapterView.AdapterContextMenuInfo)menuInfo;
                // The menu item ID is the row's adapter position, which OnContextItemSelected uses
                // to index objFavoriteAudios; for example, a long press on the third row gives ID
                // 2.
                menu.Add(0, info.Position, 1, "Remove from favorites");
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, Constants.selecteditem.Title + "OnCreateContextMenu Method in TopRatedShows activity:Device Name:" + Android.OS.Build.Model);
            }
        }
        /// <summary>
        /// Action when menu is selected
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public override bool OnContextItemSelected(IMenuItem item)
        {
            var MessageTextColor = this.GetString(Resource.String.MessageTextColor);
            var TextFontType = this.GetString(Resource.String.TextFontType);
            Typeface messagefont = Typeface.CreateFromAsset(Application.Context.Assets, TextFontType);
            // Sets the shared selection and AppSettings.ShowID from the chosen row, then calls
            // FavoritesManager.RemoveFavoriteSongs with the row's LinkType before reloading the
            // list.
            Constants.selecteditem = objFavoriteAudios[item.ItemId];
            AppSettings.ShowID = Constants.selecteditem.ShowID.ToString();
            FavoritesManager.RemoveFavoriteSongs(Constants.selecteditem.LinkType);
            objFavoriteAudios = FavoritesManager.GetFavoriteByType(LinkType.Songs);
            // Rebinds to the view matching the width measured on load; an empty list swaps in the
            // message layout instead.
            if (objFavoriteAudios.Count == 0)
            {
                this.SetContentView(Resource.Layout.TopratedShowLists);
                TextView txt = (TextView)FindViewById(Resource.Id.textview);
                txt.Text = "No audios available";
                txt.SetTextColor(Color.ParseColor(MessageTextColor));
                txt.SetTypeface(messagefont, TypefaceStyle.Normal);
            }
            else
            {
                if (widthInDp >= 600)
                {
                    gridview = FindViewById<GridView>(Resource.Id.gridview);
                    gridview.Adapter = new ShowLinksAdapter(this, objFavoriteAudios);

                }
                else
                {
                    listView = FindViewById<ListView>(Resource.Id.recent);
                    listView.Adapter = new ShowLinksAdapter(this, objFavoriteAudios);
                }
            }
            // Returning true marks the menu selection as handled.
            return true;
        }

        private int ConvertPixelsToDp(float pixelValue)
        {
            // Divides pixels by display density and truncates toward zero; for example, 1000 px at
            // density 1.5 gives 666 dp.
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }

        protected override void OnStart()
        {
            base.OnStart();
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            // Starts a timed analytics event named for this activity each time the activity
            // becomes visible.
            _flurryAgent.LogTimedEvent("FavoriteAudios activity", true);

        }
        protected override void OnStop()
        {
            base.OnStop();
            // Ends the analytics session started by OnStartActivity in OnStart.
            _flurryAgent.OnStopActivity(this);
        }

        #region "Activity destroy"

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Cancels the progress dialog if it is still showing, so it is not left attached to a
            // destroyed activity.
            if (_progressDialog.IsShowing)
            {
                _progressDialog.Cancel();
            }
        }
        #endregion
    }
}
