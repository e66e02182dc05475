/*
 * An Android activity that runs an audio search on a background worker and shows the results as a
 * list or a grid. It then plays a chosen result through a MediaPlayer held in Constants, which
 * other code can also reach. OnCreate starts the worker and shows a progress dialog. The worker
 * fills objAudiosearch from SearchManager using AppSettings.SearchText. The completion handler
 * either shows a "no audios" message or builds the controls. An item click needs a live
 * connection; it records the selection and playlist in Constants and then calls PlayOrPause, which
 * uses Play to prepare the stream asynchronously.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using OnlineVideos.Entities;
using Common.Library;
using OnlineVideos.Data;

using Android.Graphics;
using System.ComponentModel;
using Android.Net;
using Android.Telephony;
using Android.Media;


namespace OnlineVideos.Control
{
    [Activity(Label = "AudioSearch")]
    public class AudioSearch : Activity
    {
        /// <summary>
        /// At most one of these is assigned per layout build: the grid when the screen is at least
        /// 600 dp wide, the list otherwise.
        /// </summary>
        ListView listView;
        GridView gridview;
		/// <summary>
		/// Search results shared by the adapters and the click handler; it stays empty if the
		/// search throws, which leads to the "No audios available" message.
		/// </summary>
		List<ShowLinks> objAudiosearch = new List<ShowLinks>();
        /// <summary>
        /// Created lazily on first show and cancelled by worker_RunWorkerCompleted once the results
        /// are displayed.
        /// </summary>
        ProgressDialog _progressDialog = null;
		flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();
        protected override void OnCreate(Bundle bundle)
        {
			try
			{
				base.OnCreate(bundle);

				_flurryAgent.setLogEnabled(true);
				_flurryAgent.setReportLocation(true);

				BackgroundWorker Worker = new BackgroundWorker();

				Worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
				Worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

				// The worker is started before the dialog is shown; the completion handler cancels
				// it, so both branches below must leave _progressDialog assigned.
				Worker.RunWorkerAsync();

				if (_progressDialog == null)
				{
					_progressDialog = ProgressDiaLog.createProgressDialog(this);
					_progressDialog.Show();
				}
				else {
					_progressDialog.Show();
				}
			}
			catch(Exception ex)
			{
				_flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in AudioSearch activity: Device Name:" + Android.OS.Build.Model);
			}
        }

        /// <summary>
        /// Runs on the worker's thread and only assigns the result list; any exception is reported
        /// and swallowed, so completion still runs with the previous (initially empty) list.
        /// </summary>
        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.objAudiosearch = SearchManager.GetShowsLinksBySearch(AppSettings.SearchText, Common.Library.LinkType.audio);
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "Worker_DoWork method in AudioSearch activity: Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// Chooses the screen from the result count and then closes the progress dialog.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                var context = this;
                var fontType = context.GetString(Resource.String.TextFontType);
                Typeface facetext = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, fontType);
                var ColorTextMessage = context.GetString(Resource.String.MessageTextColor);

                var wm = this.Resources.DisplayMetrics;
                ConvertPixelsToDp(wm.WidthPixels);
                ConvertPixelsToDp(wm.HeightPixels);

                // An empty result uses the TopratedShowLists layout only to display a message,
                // styled with the font and colour read from string resources.
                if (objAudiosearch.Count == 0)
                {
                    
                        SetContentView(Resource.Layout.TopratedShowLists);
                        TextView txtText = (TextView)this.FindViewById(Resource.Id.textview);
                        txtText.Text = "No audios available";
                        txtText.SetTextColor(Android.Graphics.Color.ParseColor(ColorTextMessage));
                        txtText.SetTypeface(facetext, TypefaceStyle.Normal);                    
                }
                else
                {
                    LoadMediaPlayerControls();
                }

                // Reached on both branches; if an earlier step throws, the catch skips this and
                // the dialog stays open.
                _progressDialog.Cancel();
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in AudioSearch activity: Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// Divides by the display density and truncates, e.g. 1080 px at density 3.0 gives 360 dp
        /// and 1366 px at density 2.0 gives 683 dp.
        /// </summary>
        int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }

        /// <summary>
        /// Handles clicks from both the grid and the list; e.Position indexes objAudiosearch
        /// directly because each adapter receives the items in the same order.
        /// </summary>
        protected void OnListItemClick(Object sender, AdapterView.ItemClickEventArgs e)
        {
            ConnectivityManager connectivityManager = (ConnectivityManager)GetSystemService(Context.ConnectivityService);
            NetworkInfo activeConnection = connectivityManager.ActiveNetworkInfo;

            // ActiveNetworkInfo is null when no network is active, so both checks are needed
            // before playing a remote stream.
            if ((activeConnection != null) && activeConnection.IsConnected)
            {
                var objShowLinks = new ShowLinks();

                var selectedAudio = this.objAudiosearch[e.Position];

                Constants.selecteditem = this.objAudiosearch[e.Position];

                // The playlist is replaced with every result's LinkUrl in result order, so
                // SelectedSongPosition indexes both the results and the playlist.
                Constants.SelectedSongPosition = e.Position;
			    Constants.AudioPlayList.Clear();
                Constants.AudioPlayList.AddRange(this.objAudiosearch.Select(k => k.LinkUrl).ToList());

                // Clicking the item whose title matches Constants.linkTitle marks it "pause",
                // which sends PlayOrPause down its pause branch.
                if (Constants.selecteditem.Title == Constants.linkTitle)
                {
                    Constants.selecteditem.Status = "pause";
                }

                PlayOrPause();

                // History is saved only when the selected item's Status reads "play" after the
                // toggle.
                if (Constants.selecteditem.Status == "play")
                {
                    var history = new History();

                    history.SaveAudioHistory(Constants.selecteditem.ShowID.ToString(), Constants.selecteditem.Title, Constants.selecteditem.LinkUrl, Constants.selecteditem.Rating.ToString());
                }
            }
            else
            {                              
                Toast.MakeText(this, "Internet connnection not available", ToastLength.Long).Show();
            }
        }

        protected override void OnStart()
        {
            base.OnStart();
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("AudioSearch activity", true);
        }

        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }

        /// <summary>
        /// Constants.mediaPlayerStatus holds the action the controls offer next, so starting
        /// playback sets it to "pause" and pausing sets it to "play".
        /// </summary>
        public void PlayOrPause()
        {
            try
            {
                if (Constants.selecteditem.Status == "play")
                {
                    Constants.mediaPlayerStatus = "pause";
                    // The controls are rebuilt before Play, so the layout reflects the new status
                    // before preparation starts.
                    LoadMediaPlayerControls();
                    Play();
                }
                else
                {
                    Constants.mediaPlayerStatus = "play";
                    LoadMediaPlayerControls();

                    // Only pauses a player that is actually playing; a stream still preparing is
                    // stopped from starting because OnPlayerPrepared sees the status is no longer
                    // "pause".
                    if (Constants.mediaPlayer.IsPlaying)
                    {
                        Constants.mediaPlayer.Pause();
                    }
                }
                _flurryAgent.LogEvent("PlayOrPause method completed in AudioSearch activity");				
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "PlayOrPause method in AudioSearch activity: Device Name:" + Android.OS.Build.Model);
            }
        }        

        /// <summary>
        /// Builds an intent with only an action string and starts the matching service.
        /// </summary>
        void SendAudioCommand(string action)
        {
            Intent intent = new Intent(action);
            this.StartService(intent);
        }

        /// <summary>
        /// Reuses the shared player when one exists, otherwise creates it, then loads the selected
        /// item's URL.
        /// </summary>
        void Play()
        {
            try
            {
                if (Constants.mediaPlayer == null)
                {
                    Constants.mediaPlayer = new MediaPlayer();
                }
                else
                {
                    // Reset returns the existing player to the idle state, which MediaPlayer
                    // requires before SetDataSource can be called again.
                    Constants.mediaPlayer.Reset();
                }

                Constants.mediaPlayer.SetDataSource(Constants.selecteditem.LinkUrl);
                // PrepareAsync returns at once. Playback starts in the Prepared handler when the
                // stream is ready.
                Constants.mediaPlayer.Prepared -= OnPlayerPrepared;
                Constants.mediaPlayer.Prepared += OnPlayerPrepared;

                // The handler is attached once per activity. When playback finishes, the controls
                // go back to offering "play".
                Constants.mediaPlayer.Completion -= OnPlayerCompletion;
                Constants.mediaPlayer.Completion += OnPlayerCompletion;
                Constants.mediaPlayer.PrepareAsync();
            }
            catch(Exception ex)
            {
                // On failure the controls are rebuilt to offer "play" again and a centred toast
                // reports the problem.
                Constants.mediaPlayerStatus = "play";
                LoadMediaPlayerControls();

                Toast tst = Toast.MakeText(this, "File not support to play", ToastLength.Long);
                tst.SetGravity(GravityFlags.Center, 0, 0);
                tst.Show();

                _flurryAgent.onError(ex.Message, ex.StackTrace, "Play Method in ShowAudio activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// Static, so it holds no reference to this activity; it starts playback only if the user
        /// has not switched to pause while the stream was preparing.
        /// </summary>
        private static void OnPlayerPrepared(object sender, EventArgs e)
        {
            var player = sender as MediaPlayer;
            if (player != null && Constants.mediaPlayerStatus == "pause")
            {
                player.Start();
            }
        }

        /// <summary>
        /// Rebuilds the layout on completion; this depends on the activity still being alive, which
        /// is why OnDestroy detaches it.
        /// </summary>
        private void OnPlayerCompletion(object sender, EventArgs e)
        {
            Constants.mediaPlayerStatus = "play";
            LoadMediaPlayerControls();
        }

        protected override void OnDestroy()
        {
            // The player lives in Constants and can outlast this activity, so the instance
            // completion handler is removed here.
            if (Constants.mediaPlayer != null)
            {
                Constants.mediaPlayer.Completion -= OnPlayerCompletion;
            }
            base.OnDestroy();
        }

        /// <summary>
        /// Stops playback if it is running, then releases the player and clears the shared
        /// reference, so the next Play creates a new MediaPlayer.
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
                _flurryAgent.LogEvent("StopPlayer method completed in AudioSearch activity");
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "StopPlayer method in AudioSearch activity: Device Name:" + Android.OS.Build.Model);
            }
        }

        public void Stop()
        {
            StopPlayer();
        }

        /// <summary>
        /// Each call replaces the whole content view and creates a new adapter holding a fresh copy
        /// of the results, then attaches the click handler to the new view.
        /// </summary>
        public void LoadMediaPlayerControls()
        {
            try
            {
                var wm = this.Resources.DisplayMetrics;
                var width = ConvertPixelsToDp(wm.WidthPixels);
                float height = ConvertPixelsToDp(wm.HeightPixels);

                // The dp width is stored in Constants.SelectedSongStatus.
                Constants.SelectedSongStatus = width;
                // For example, 1920 px at density 2.0 is 960 dp, which gives a grid; in landscape
                // it gets 3 columns because 960 ≥ 900, while 1280 px at density 2.0 is 640 dp and
                // gets 2 columns.
                if (width >= 600)
                {
                    SetContentView(Resource.Layout.TabGrid);
                    gridview = FindViewById<GridView>(Resource.Id.gridview);
                    var list = new List<ShowLinks>(this.objAudiosearch);
                    gridview.Adapter = new ShowLinksAdapter(this, list);
                    RegisterForContextMenu(gridview);
                    gridview.ItemClick += OnListItemClick;

                    if (this.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
                    {
                        RunOnUiThread(delegate()
                        {
                            if (width >= 900)
                                gridview.SetNumColumns(3);
                            else
                                gridview.SetNumColumns(2);
                        });
                    }
                    else
                    {
                        RunOnUiThread(delegate()
                        {
                            gridview.SetNumColumns(2);
                        });
                    }
                }
                else
                {
                    // In the narrow case the layout swap is posted to the UI thread, while the
                    // grid branch sets its layout directly and posts only the column count.
                    RunOnUiThread(delegate()
                    {
                        SetContentView(Resource.Layout.RecentShowList);
                        listView = FindViewById<ListView>(Resource.Id.recent);
                        var list = new List<ShowLinks>(this.objAudiosearch);
                        listView.Adapter = new ShowLinksAdapter(this, list);
                        listView.ItemClick += OnListItemClick;
                    });
                }
                _flurryAgent.LogEvent("LoadMediaPlayerControls method completed in AudioSearch activity");
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "LoadMediaPlayerControls method in AudioSearch activity: Device Name:" + Android.OS.Build.Model);
            }

        }

    }
}
