/*
 * Loads a show's audio links on a background worker, then shows them in a list whose taps play,
 * pause or resume them through a player kept in Constants and shared beyond this screen. OnCreate
 * reads the show id from the intent, starts the worker and shows a progress dialog, which the
 * completion handler closes after building either the list or an empty-list message. A tap
 * compares the tapped link's URL with Constants.selecteditem to choose between pause, resume or a
 * fresh stream. Play resets the shared player and prepares it asynchronously, PlayerPrepared
 * starts it and PlayerCompletion redraws the rows. Context menu items carry the row position as
 * their id, which OnContextItemSelected reads back to pick the song.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.Net;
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
    /// The "Audio" tab of a show: lists the show's audio links and streams the tapped one through
    /// the shared Constants.mediaPlayer. A second tap on the playing song pauses it, and a tap
    /// on the paused song resumes it. A long press adds the song to or removes it from the favourites.
    /// </summary>
    [Activity(Label = "ShowAudio")]
    public class ShowAudio : Activity
    {
        FlurryAgent _flurryAgent = new FlurryAgent();
        /// <summary>
        /// Replaced as a whole by the worker; its order fixes row positions, which the click and
        /// context menu handlers use as indexes into it.
        /// </summary>
        List<ShowLinks> objAudioList = new List<ShowLinks>();
        ListView listView;
        ProgressDialog _progressDialog;
        string ShowID, TabHeadingTitle;

        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);

                // Also stored in the shared AppSettings.ShowID before loading starts.
                ShowID = Intent.GetStringExtra("KEY_SHOWID");
                AppSettings.ShowID = ShowID;
                // Only MovieDetail passes the title; ShowDetail does not.
                TabHeadingTitle = Intent.GetStringExtra("Title");

                // RunWorkerCompleted is raised back on the thread that called RunWorkerAsync, here
                // the UI thread, so the view setup in worker_RunWorkerCompleted runs there.
                var worker = new BackgroundWorker();
                worker.DoWork += Worker_DoWork;
                worker.RunWorkerCompleted += worker_RunWorkerCompleted;
                worker.RunWorkerAsync();
                // Completion is posted to the UI thread, which is still busy in OnCreate, so
                // _progressDialog is assigned before worker_RunWorkerCompleted cancels it.
                _progressDialog = ProgressDiaLog.createProgressDialog(this);
                _progressDialog.Show();
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in ShowAudio activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Distinct drops repeated entries by ShowLinks equality, and ToList fixes the order
            // that the rows follow.
            objAudioList = OnlineShow.GetShowLinksByType(ShowID, Common.Library.LinkType.audio).Distinct().ToList();
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The layout is set only after loading, so until then the progress dialog stands
                // over an empty screen.
                SetContentView(Resource.Layout.ShowAuido);
                listView = FindViewById<ListView>(Resource.Id.recent);
                TextView message = (TextView)FindViewById(Resource.Id.textview);
                // With no links, the message is styled from string resources for its colour and
                // font asset, and the list gets no adapter, click handler or context menu.
                if (objAudioList.Count == 0)
                {
                    message.Text = "No audios available";
                    message.SetTextColor(Color.ParseColor(GetString(Resource.String.MessageTextColor)));
                    message.SetTypeface(Typeface.CreateFromAsset(Application.Context.Assets, GetString(Resource.String.TextFontType)), TypefaceStyle.Normal);
                }
                else
                {
                    message.Visibility = ViewStates.Gone;
                    listView.Adapter = new ShowLinksAdapter(this, objAudioList);
                    listView.ItemClick += OnListItemClick;
                    RegisterForContextMenu(listView);
                }
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in ShowAudio activity:Device Name:" + Android.OS.Build.Model);
            }
            // Placed after the try so the dialog closes even when the view setup throws.
            _progressDialog.Cancel();
        }

        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                // e.Position indexes objAudioList directly because the adapter is built from this
                // same list.
                ShowLinks item = objAudioList[e.Position];
                // Songs are matched by LinkUrl. For example, with row 2 playing, a tap on row 2
                // pauses it and sets "play", and a second tap calls Start and sets "pause".
                bool sameSong = Constants.mediaPlayer != null && Constants.selecteditem != null && Constants.selecteditem.LinkUrl == item.LinkUrl;
                // The selection and position are recorded before branching, so pause and resume
                // update them as well.
                Constants.selecteditem = item;
                Constants.SelectedSongPosition = e.Position;
                if (sameSong && Constants.mediaPlayer.IsPlaying)
                {
                    Constants.mediaPlayer.Pause();
                    Constants.mediaPlayerStatus = "play";
                }
                else if (sameSong)
                {
                    Constants.mediaPlayer.Start();
                    Constants.mediaPlayerStatus = "pause";
                }
                else
                {
                    NetworkInfo network = ((ConnectivityManager)GetSystemService(ConnectivityService)).ActiveNetworkInfo;
                    // The song is streamed from LinkUrl, so nothing plays or enters the history
                    // without a connection.
                    if (network == null || !network.IsConnected)
                    {
                        Toast.MakeText(this, "No Internet Connnection Available", ToastLength.Long).Show();
                        return;
                    }
                    Play();
                    new History().SaveAudioHistory(item.ShowID.ToString(), item.Title, item.LinkUrl, item.Rating.ToString());
                    GAService.GetGASInstance().Track_App_Event(GAEventCategory.Category3, TabHeadingTitle + " show " + item.Title + " audio played");
                }
                // A new adapter redraws the play/pause images from mediaPlayerStatus.
                listView.Adapter = new ShowLinksAdapter(this, objAudioList);
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnListItemClick event in ShowAudio activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// Streams Constants.selecteditem from the start; at its end the row goes back to "play".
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
                    // Reset returns the existing player to its idle state so SetDataSource accepts
                    // the new URL; this also stops whatever it was playing.
                    Constants.mediaPlayer.Reset();
                }
                // The player is shared, so the handler is removed first to be attached only once.
                Constants.mediaPlayer.Completion -= PlayerCompletion;
                Constants.mediaPlayer.Completion += PlayerCompletion;
                Constants.mediaPlayer.Prepared -= PlayerPrepared;
                Constants.mediaPlayer.Prepared += PlayerPrepared;
                Constants.mediaPlayer.SetDataSource(Constants.selecteditem.LinkUrl);
                // The stream buffers off the UI thread; it starts once the player is prepared.
                Constants.mediaPlayer.PrepareAsync();
                // Set before the stream starts, so the row already shows the pause state while
                // buffering.
                Constants.mediaPlayerStatus = "pause";
            }
            catch (Exception ex)
            {
                // Dropping the player makes the next tap treat any row as a new song and build a
                // fresh MediaPlayer.
                Constants.mediaPlayer = null;
                Constants.mediaPlayerStatus = "play";
                _flurryAgent.onError(ex.Message, ex.StackTrace, "Play method in ShowAudio activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// Starts the player that raised the event, once buffering is done.
        /// </summary>
        void PlayerPrepared(object sender, EventArgs e)
        {
            ((MediaPlayer)sender).Start();
        }

        /// <summary>
        /// The song stays selected after it ends. A later tap on it finds IsPlaying false, takes
        /// the resume branch, and Start replays it from the beginning.
        /// </summary>
        void PlayerCompletion(object sender, EventArgs e)
        {
            Constants.mediaPlayerStatus = "play";
            listView.Adapter = new ShowLinksAdapter(this, objAudioList);
        }

        public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
        {
            // The row position becomes the menu item id so OnContextItemSelected can find the song
            // again.
            int position = ((AdapterView.AdapterContextMenuInfo)menuInfo).Position;
            // The label reflects IsFavourite at the moment the menu opens.
            menu.Add(0, position, 1, objAudioList[position].IsFavourite ? "Remove from Favorite" : "Add to Favorite");
        }

        public override bool OnContextItemSelected(IMenuItem item)
        {
            // FavoritesManager works on Constants.selecteditem, which also names the song the
            // player holds, so it is put back afterwards.
            ShowLinks playing = Constants.selecteditem;
            try
            {
                Constants.selecteditem = objAudioList[item.ItemId];
                if (Constants.selecteditem.IsFavourite)
                    FavoritesManager.RemoveFavoriteSongs(Constants.selecteditem.LinkType);
                else
                    FavoritesManager.SaveFavoriteSongs(Constants.selecteditem.LinkType);
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnContextItemSelected method in ShowAudio activity:Device Name:" + Android.OS.Build.Model);
            }
            Constants.selecteditem = playing;
            // Returning true marks the menu selection as handled.
            return true;
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Paired with OnStopActivity in OnStop, so the analytics session spans the time the
            // screen is visible.
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("ShowAudio activity", true);
        }

        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }
    }
}
