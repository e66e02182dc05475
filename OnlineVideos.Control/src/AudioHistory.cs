/*
 * Loads the stored audio history and shows it as a list, or as a grid when the screen is at least
 * 600 dp wide, then plays a tapped entry through a MediaPlayer kept in Constants. OnCreate sets
 * the title, starts a BackgroundWorker that reads the history file, and shows a progress dialog.
 * When the worker completes, the list is read again and either an empty-state message or
 * LoadMediaPlayerControls follows, which binds an AudioHistoryAdapter to the chosen view. A tap
 * goes through OnListItemClick, which publishes the selection and playlist to Constants, and then
 * through PlayOrPause and Play. State is shared through statics such as Constants.mediaPlayer,
 * Constants.histroryselecteditem, Constants.mediaPlayerStatus and Constants.notificationStatus, so
 * other screens that use the same player see the changes made here.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Android.OS;
using System.ComponentModel;
using System.Threading;
using Android.Media;

using Android.Gms.Ads;
using Android.Graphics;
using Android.Net;

using System.Timers;
using OnlineVideos.Entities;
using System.IO;
using Android.Views;
using Common.Library;
using Android.Graphics.Drawables;
using Android.Media.Audiofx;
using Javax.Security.Auth;
using Android.Content.Res;
using Android.Provider;
using OnlineVideos.Data;
using OnlineVideos.UI;

using System.Diagnostics;
using flurry;
using Xamarin;
namespace OnlineVideos.Control
{
    [Activity(Label = "Audio History")]
    public class AudioHistory : Android.App.Activity
    {
        MediaPlayer mediaPlayer = new MediaPlayer();
        /// <summary>
        /// History entries in display order; the adapters are built from this list, so an adapter
        /// position indexes straight into it in OnListItemClick.
        /// </summary>
        private List<LinkHistory> objAudioHistory=new List<LinkHistory>();
        /// <summary>
        /// Analytics event name, rebuilt on every tap from the tapped entry's title.
        /// </summary>
        string MovieView;
        private ListView listView;
        private GridView gridview;
        /// <summary>
        /// Screen width in dp, set by LoadMediaPlayerControls; CheckMovieUpdate reads it to choose
        /// between the grid and the list views.
        /// </summary>
        int widthInDp;
        /// <summary>
        /// Created in OnCreate and cancelled by the worker, by the completion handler, or in
        /// OnDestroy.
        /// </summary>
        ProgressDialog _progressDialog;
        FlurryAgent _flurryAgent = new FlurryAgent();
        /// <summary>
        /// OnCreate method in AudioHistory
        /// </summary>
        /// <param name="bundle"></param>
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);

                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);

                string headerfontname, messagefontname, messagecolor, maintitlefontcolor;

                headerfontname = GetString(Resource.String.HeaderTitleFont);
                messagefontname = GetString(Resource.String.TextFontType);
                messagecolor = GetString(Resource.String.MessageTextColor);
                maintitlefontcolor = GetString(Resource.String.HeaderTitleFontColor);

                Typeface headerface = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, headerfontname);
                Typeface messagetypeface = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, messagefontname);
                // For one particular application label, no custom title or layout is set here, and
                // the first layout comes from worker_RunWorkerCompleted.
                if (!(PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Bollywood Cinema"))
                {
                    // Android accepts a window feature only before content is added, so
                    // RequestWindowFeature must come before SetContentView.
                    RequestWindowFeature(WindowFeatures.CustomTitle);
                    SetContentView(Resource.Layout.RecentShowList);

                    // The custom title layout is attached after the content view, and its Title
                    // view is then found and styled.
                    Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);

                    TextView tv = (TextView)FindViewById(Resource.Id.Title);
                    tv.Text = "History";
                    tv.SetTypeface(headerface, TypefaceStyle.Normal);
                    tv.SetTextColor(Color.ParseColor(maintitlefontcolor));
                }

                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                // DoWork loads the list off the UI thread, and the completion handler then builds
                // the views from it.
                worker.RunWorkerAsync();

                // The dialog is shown after the worker has started, so the worker may finish while
                // the dialog is still being created.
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
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in Favorite Audio activity: Device Name:" + Android.OS.Build.Model);
            }

        }

        /// <summary>
        /// Main Page following methods for loading the video details.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>       
        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                AppSettings.MovieTitle = "History";

                // Reads the history entries stored in the audio history file.
                objAudioHistory = new OnlineVideos.Data.History().GetHistoryList(Constants.AudioHistoryFile);
                        
                _progressDialog.Cancel();
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "Worker_DoWork method in Audio History activity: Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// worker_RunWorkerCompleted method  in AudioHistory
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                string messagefontname, messagecolor;
                messagefontname = GetString(Resource.String.TextFontType);
                messagecolor = GetString(Resource.String.MessageTextColor);
                Typeface messagetypeface = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, messagefontname);
                // The list is read again at this point, so the views show what is in the file when
                // the worker finishes.
                objAudioHistory = new OnlineVideos.Data.History().GetHistoryList(Constants.AudioHistoryFile);

                DisplayMetrics displayMetrics = Resources.DisplayMetrics;
                // For example, 1200 px at density 2.0 gives 600 dp, which selects the tablet
                // layouts.
                int _widthInDp = ConvertPixelsToDp(displayMetrics.WidthPixels);

                // With no entries, an empty-state layout replaces the content, chosen by width,
                // and its text view shows the message.
                if (objAudioHistory.Count == 0)
                {
                    if (_widthInDp >= 600)
                    {
                        SetContentView(Resource.Layout.TabGridEmpty);
                    }
                    else
                    {
                        SetContentView(Resource.Layout.TopratedShowLists);
                    }

                    TextView textView = (TextView)FindViewById(Resource.Id.textview);
                    textView.Text = "No audios available";
                    textView.SetTextColor(Color.ParseColor(messagecolor));
                    textView.SetTypeface(messagetypeface, TypefaceStyle.Normal);
                }
                else
                {
                    LoadMediaPlayerControls();
                }
                // The dialog is cancelled only if it is still showing, because the worker may
                // already have cancelled it.
                if (_progressDialog.IsShowing)
                {
                    _progressDialog.Cancel();
                }
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in Audio History activity: Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// OnStart method in AudioHistory
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            // Starts a timed analytics event for this screen, which runs while the activity is
            // visible; OnStop ends the session.
            _flurryAgent.LogTimedEvent("AudioHistory activity", true);
        }

        /// <summary>
        /// OnStop method in AudioHistory
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();
            // Pairs with OnStartActivity in OnStart.
            _flurryAgent.OnStopActivity(this);
        }

        /// <summary>
        /// OnDestroy method in AudioHistory
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The dialog is closed with the activity so that it does not outlive its window.
            if (_progressDialog.IsShowing)
            {
                _progressDialog.Cancel();
            }
        }

        /// <summary>
        /// OnListItemClick method in AudioHistory
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                //instance of connectivity manager
                var networkinfo = ((ConnectivityManager)GetSystemService(Context.ConnectivityService))
                    .ActiveNetworkInfo;

                //check if connected or not
                if (networkinfo != null && networkinfo.IsConnected)
                {
                    LinkHistory objmyvideo = new LinkHistory();                
                    // The position comes from the adapter, which was built from objAudioHistory,
                    // so the index matches the tapped row.
                    objmyvideo = objAudioHistory[e.Position];                   
                                 
                    // The selection, its index, and the URLs of every entry are published to
                    // Constants as a playlist in history order, replacing any earlier playlist.
                    Constants.histroryselecteditem = objAudioHistory[e.Position];
                    Constants.SelectedSongPosition = e.Position;
                    Constants.AudioPlayList.Clear();
                    Constants.AudioPlayList.AddRange(objAudioHistory.Select(k => k.LinkUrl).ToList());
                    Constants.Title = Constants.histroryselecteditem.Title;

                    // When the tapped entry is the one already named in Constants.linkTitle, its
                    // Status is set to "pause", so PlayOrPause pauses it instead of restarting it.
                    if (Constants.histroryselecteditem.Title == Constants.linkTitle)
                    {
                        Constants.histroryselecteditem.Status = "pause";
                    }

                    // Toggles playback according to the selected entry's Status.
                    PlayOrPause();

                    MovieView = "History audio " + objAudioHistory[e.Position].Title + " View";
                    Stopwatch timeo = new Stopwatch();
                    timeo.Start();
                    double time = timeo.Elapsed.TotalSeconds * 1000;

                    // Sends the event under the entry-specific name and then saves the queued
                    // analytics data.
                    Insights.Track(MovieView, new Dictionary<String, String> { { MovieView, time.ToString() } });
                    Insights.Save();
                }
                else
                {
                    // Without a connection nothing is selected or played; only this toast appears.
                    Toast toast = Toast.MakeText(this, "Internet connnection not available", ToastLength.Long);
                    toast.SetGravity(GravityFlags.Center, 0, 0);
                    toast.Show();

                }
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnListItemClick method in Audio History activity: Device Name:" + Android.OS.Build.Model);
            }

        }
        /// <summary>
        /// StopPlayer method in AudioHistory
        /// </summary>
        public void StopPlayer()
        {         
            try
            {
                // Stop is called only while the player is playing, and Release then frees the
                // native player; the reference is cleared because a released player cannot be used
                // again.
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
                _flurryAgent.onError(ex.Message, ex.StackTrace, "StopPlayer method in Audio History activity: Device Name:" + Android.OS.Build.Model);
            }
        }
        /// <summary>
        /// Play method in AudioHistory
        /// </summary>
        private void Play()
        {
            try
            {
                // The first call creates the shared player, and later calls Reset it to the idle
                // state, which SetDataSource requires on a player that has been used.
                if (Constants.mediaPlayer == null)
                {
                    Constants.mediaPlayer = new MediaPlayer();
                }
                else
                {
                    Constants.mediaPlayer.Reset();
                }

                // The source is the URL of the entry chosen in OnListItemClick.
                Constants.mediaPlayer.SetDataSource(Constants.histroryselecteditem.LinkUrl);
                // PrepareAsync buffers the stream off the UI thread; playback starts once the
                // player reports that it is prepared.
                Constants.mediaPlayer.Prepared -= OnPlayerPrepared;
                // As with Completion below, removing the handler before adding it keeps one
                // Prepared handler on a reused player.
                Constants.mediaPlayer.Prepared += OnPlayerPrepared;
                Constants.mediaPlayer.PrepareAsync();

                // The handler is removed before it is added, so a reused player reloads the
                // controls once when the track ends.
                Constants.mediaPlayer.Completion -= OnPlayerCompletion;
                Constants.mediaPlayer.Completion += OnPlayerCompletion;
            }
            catch (Exception ex)
            {
                // On failure the status goes back to "play" and the views are rebuilt, so the
                // controls show the stopped state, and the user sees a toast.
                Constants.mediaPlayerStatus = "play";
                LoadMediaPlayerControls();
                Toast toast = Toast.MakeText(this, "File not support to play", ToastLength.Long);
                toast.SetGravity(GravityFlags.Center, 0, 0);
                toast.Show();

                _flurryAgent.onError(ex.Message, ex.StackTrace, "Play Method in ShowAudio activity:Device Name:" + Android.OS.Build.Model);
            }
        }
        /// <summary>
        /// Runs when PrepareAsync finishes and starts the player that raised the event.
        /// </summary>
        private void OnPlayerPrepared(object sender, EventArgs e)
        {
            ((MediaPlayer)sender).Start();
        }
        /// <summary>
        /// At the end of a track the status returns to "play" and the list or grid is rebuilt.
        /// </summary>
        private void OnPlayerCompletion(object sender, EventArgs e)
        {
            Constants.mediaPlayerStatus = "play";
            LoadMediaPlayerControls();
        }
        /// <summary>
        /// Stop method in AudioHistory
        /// </summary>
        public void Stop()
        {
            // Stops and releases the shared player through StopPlayer.
            StopPlayer();
        }
        /// <summary>
        /// PlayOrPause method in AudioHistory
        /// </summary>
        public void PlayOrPause()
        {
            try
            {
                // An entry whose Status is "play" is played: mediaPlayerStatus becomes "pause" so
                // the controls show pause, the views are rebuilt, and Play loads the URL; any
                // other Status sets "play" and pauses a player that is running.
                if (Constants.histroryselecteditem.Status == "play")
                {
                    Constants.mediaPlayerStatus = "pause";
                    LoadMediaPlayerControls();

                    Play();
                }
                else
                {
                    Constants.mediaPlayerStatus = "play";
                    LoadMediaPlayerControls();

                    // This branch pauses without releasing, so the player and its source remain
                    // loaded.
                    if (Constants.mediaPlayer.IsPlaying)
                    {
                        Constants.mediaPlayer.Pause();
                    }
                }
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "PlayOrPause method in AudioHistory activity: Device Name:" + Android.OS.Build.Model);
            }
        }
        /// <summary>
        /// Sends an audio command to the service
        /// </summary>
        private void SendAudioCommand(string action)
        {
            // The intent carries only the action string, and StartService resolves the target
            // service from it.
            Intent intent = new Intent(action);
            StartService(intent);
        }
        /// <summary>
        /// Method For Check Movie Update
        /// </summary>
        private void CheckMovieUpdate(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Elapsed events of System.Timers.Timer are raised on a thread-pool thread, so the
                // view work is posted to the UI thread; exceptions inside the posted lambda are
                // not caught by this try block.
                RunOnUiThread(() =>
                {
                    // Both branches clear notificationStatus, reload the history file, and rebind
                    // a new adapter to whichever view the current width uses.
                    if (Constants.notificationStatus == "pause")
                    {
                        Constants.notificationStatus = "";
                        objAudioHistory = new OnlineVideos.Data.History().GetHistoryList(Constants.AudioHistoryFile);
                        if (widthInDp >= 600)
                        {
                            gridview = FindViewById<GridView>(Resource.Id.gridview);
                            gridview.Adapter = new AudioHistoryAdapter(this, objAudioHistory);
                            gridview.InvalidateViews();
                        }
                        else
                        {
                            listView = FindViewById<ListView>(Resource.Id.recent);
                            listView.Adapter = new AudioHistoryAdapter(this, objAudioHistory);
                            listView.InvalidateViews();
                        }
                    }
                    else
                    {
                        Constants.notificationStatus = "";
                        objAudioHistory = new OnlineVideos.Data.History().GetHistoryList(Constants.AudioHistoryFile);
                        if (widthInDp >= 600)
                        {
                            gridview = FindViewById<GridView>(Resource.Id.gridview);
                            gridview.Adapter = new AudioHistoryAdapter(this, objAudioHistory);
                            gridview.InvalidateViews();
                        }
                        else
                        {
                            listView = FindViewById<ListView>(Resource.Id.recent);
                            listView.Adapter = new AudioHistoryAdapter(this, objAudioHistory);
                            listView.InvalidateViews();
                        }
                    }
                });
            }
            catch (Exception ex)
            {                
                // Exceptions thrown while posting to the UI thread are caught here and go no
                // further.
                string message = ex.Message;               
            }
        }
        /// <summary>
        /// LoadMediaPlayerControls
        /// </summary>
        public void LoadMediaPlayerControls()
        {            
            try
            {
                // A new 1000 ms timer is wired to CheckMovieUpdate and stored in
                // Constants.notificationtimer, replacing whatever that field held before.
                Constants.notificationtimer = new System.Timers.Timer();
                Constants.notificationtimer.Interval = 1000;
                Constants.notificationtimer.Elapsed += new System.Timers.ElapsedEventHandler(CheckMovieUpdate);
                DisplayMetrics displayMetrics = Resources.DisplayMetrics;
                widthInDp = ConvertPixelsToDp(displayMetrics.WidthPixels);
                int heightInDp = ConvertPixelsToDp(displayMetrics.HeightPixels);
                // The dp width is also stored in Constants.SelectedSongStatus for code that reads
                // it there.
                Constants.SelectedSongStatus = widthInDp;

                // At 600 dp or wider the grid layout is used; narrower screens use the list
                // layout.
                if (widthInDp >= 600)
                {              
                    // The view work goes through RunOnUiThread, which runs at once when the caller
                    // is already on the UI thread.
                    RunOnUiThread(() =>
                  {
                      SetContentView(Resource.Layout.TabGrid);

                      gridview = FindViewById<GridView>(Resource.Id.gridview);



                      gridview.Adapter = new AudioHistoryAdapter(this, objAudioHistory);
                      // Registers the grid so that a long press can open a context menu.
                      RegisterForContextMenu(gridview);
                      gridview.ItemClick += OnListItemClick;

                      // For example, landscape at 960 dp gives three columns, landscape at 800 dp
                      // gives two, and portrait always gives two.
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
                       // Replacing the content view discards the earlier views, so the list is
                       // found again and given a fresh adapter.
                       SetContentView(Resource.Layout.RecentShowList);

                       listView = FindViewById<ListView>(Resource.Id.recent);

                       listView.Adapter = new AudioHistoryAdapter(this, objAudioHistory);
                       RegisterForContextMenu(listView);
                       listView.ItemClick += OnListItemClick;
                   });
                }
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "LoadMediaPlayerControls method in AudioHistory activity: Device Name:" + Android.OS.Build.Model);
            }
        }
        /// <summary>
        /// Divides pixels by the display density and truncates; for example, 1080 px at density
        /// 2.625 is 411.4, which becomes 411 dp.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
        {
            int dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }
    }
}
