/*
 * Plays the bookmarked segments of one show back to back in a fullscreen landscape activity.
 * OnCreate loads the show's PlayListTable rows ordered by ID. youtub then resolves the current
 * row's link to a stream address, loads it into a fresh VideoView and starts a one-second timer.
 * When playback passes the row's end time, the timer calls youtub for the next row. Once the index
 * reaches the row count, the activity goes back. PreparedVideo seeks to the row's start and
 * attaches a VideoControllerView limited to that segment.
 */
using System;
using Android.App;
using System.Linq;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Widget;
using flurry;
using OnlineVideos.Data;
using OnlineVideos.UI;
using System.Net;
using Common.Library;
using System.Collections.Generic;
using OnlineVideos.Entities;
using SQLite;
using System.Threading.Tasks;
using Android.Views;
using System.Timers;

namespace OnlineVideos.Control
{
    [Activity(Label = "PlayMixVideos", ScreenOrientation = ScreenOrientation.Landscape)]
    public class PlayMixVideos : Activity
    {
        int PlayListIndex;
        TimeSpan starttime, endtime;
        VideoView _videoView;
        Timer timer;
        VideoControllerView mediaController;
        readonly FlurryAgent _flurryAgent = new FlurryAgent();
        Android.App.ProgressDialog _progressDialog;
        List<PlayListTable> listforplaylist = new List<PlayListTable>();
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            base.RequestWindowFeature(WindowFeatures.NoTitle);

            base.Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);

            SetContentView(Resource.Layout.PlaymixVideos);

            // Convert.ToInt32 gives 0 for a missing extra. Waiting on Result means the list is
            // complete before youtub first reads it.
            int showid = Convert.ToInt32(Intent.GetStringExtra("ShowId"));
            listforplaylist = Task.Run(async () =>
           {
           return await Constants.connection.Table<PlayListTable>().Where(i => i.ShowID == showid).OrderBy(j => j.ID).ToListAsync();
           }).Result;
            youtub();

        }
        public void youtub()
        {
            try
            {
                // The dialog is created once and shown again on each call. PreparedVideo cancels
                // it when the stream is ready.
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
            catch (Exception)
            {

            }
            try
            {

                // Past the last row, leave the activity rather than index beyond the list.
                if (PlayListIndex == listforplaylist.Count)
                {
                    OnBackPressed();
                    return;
                }
                var linkurl = listforplaylist.ElementAt(PlayListIndex).LinkUrl;
                AppSettings.YoutubeUri = string.Empty;
                AppSettings.LinkUrl = linkurl;
                if (AppSettings.LinkUrl != "")
                {
                    AppSettings.YoutubeUri = string.Empty;
                    if (AppSettings.LinkUrl.StartsWith("http://www.dailymotion.com"))
                    {
                        // No result is assigned here. The check below reads AppSettings.YoutubeUri
                        // as it stands after this call.
                        DownloadManagerDailyMotion.dailyDownload(AppSettings.LinkUrl, dailyQuality.Mobile240);
                    }
                    else if (AppSettings.LinkUrl.StartsWith("http://vimeo.com/") || AppSettings.LinkUrl.Contains("vimeo.com"))
                    {
                        // Only the part before the first '&' is passed on.
                        AppSettings.YoutubeUri = DownloadManagerDailyMotion.GetDownloadvideoUrlforVimeoSite(AppSettings.LinkUrl.Split('&')[0]);
                    }
                    else if (AppSettings.LinkUrl.StartsWith("http://www.veoh.com"))
                    {
                        AppSettings.YoutubeUri = DownloadManagerDailyMotion.GetVideoUrlForVeohSite(AppSettings.LinkUrl);

                    }
                    else if (AppSettings.LinkUrl.StartsWith("http://www.metacafe.com"))
                    {
                        AppSettings.YoutubeUri = DownloadManagerDailyMotion.GetDownloadVideoUrlFromMetacafeSite(AppSettings.LinkUrl);
                    }
                    else if (AppSettings.LinkUrl.StartsWith("http://www.sevenload.com"))
                    {
                        // The address is built from the text after the link's last '-', placed
                        // between a fixed prefix and suffix.
                        AppSettings.YoutubeUri = "http://ak.cdn.sevenload.net/slcom-production/cdn/" + AppSettings.LinkUrl.Substring(AppSettings.LinkUrl.LastIndexOf("-") + 1) + "/mobile-h264.main-md.mp4";

                    }
                    else
                    {
                            if (AppSettings.LinkUrl.Contains("youtube.com"))
                            {
                                if (AppSettings.LinkUrl.StartsWith("http://www.youtube.com/v/"))
                                {
                                    // Embed-style /v/ links are rewritten to the watch?v= form,
                                    // with a fixed parameter suffix stripped.
                                    AppSettings.LinkUrl = AppSettings.LinkUrl.Replace("&amp;hl=en&amp;fs=1&amp;rel=0", "").Replace("http://www.youtube.com/v/", "http://www.youtube.com/watch?v=");

                                }
                                // Downloads the page HTML synchronously and extracts a stream
                                // address from it.
                                AppSettings.YoutubeUri = DownloadManagerHelper.GetYotubeUrl(new WebClient().DownloadString(AppSettings.LinkUrl));

                            }
                            else
                            {
                                AppSettings.YoutubeUri = AppSettings.LinkUrl;
                            }
                    }
                }
                // An empty address means the row could not be resolved. The else branch skips that
                // row by advancing the index and recursing.
                if (!string.IsNullOrEmpty(AppSettings.YoutubeUri))
                {

                    Android.Net.Uri videoFileUri = Android.Net.Uri.Parse(AppSettings.YoutubeUri);
                    // Setting the layout again gives each row a fresh VideoView, so the Prepared
                    // handler is attached only to the new view.
                    SetContentView(Resource.Layout.PlaymixVideos);
                    _videoView = (VideoView)FindViewById(Resource.Id.SampleVideoView);
                    _videoView.SetVideoURI(videoFileUri);
                    _videoView.Prepared += PreparedVideo;
                    // A StartTime of "00:01:30" parses to 90000 ms, which is the unit the player
                    // and controller use.
                    starttime = TimeSpan.Parse(listforplaylist.ElementAt(PlayListIndex).StartTime);
                    endtime = TimeSpan.Parse(listforplaylist.ElementAt(PlayListIndex).EndTime);

                    if (PlayListIndex == listforplaylist.Count)
                    {
                        PlayListIndex = 0;
                        OnBackPressed();
                    }
                    // The index is advanced now, while this row plays, so the timer's next youtub
                    // call picks up the following row.
                    PlayListIndex++;
                    timer = new Timer();
                    timer.Interval = 1000d;
                    // Elapsed runs off the UI thread. Once the position reaches endtime, stopping
                    // the timer and advancing are posted to the UI thread.
                    timer.Elapsed += (s, e) =>
                    {
                        if (_videoView.CurrentPosition >= endtime.TotalMilliseconds)
                        {
                            RunOnUiThread(() =>
                            {
                                timer.Stop();
                                youtub();
                            }
                           );
                        }

                    };
                    timer.Start();
                }
                else
                {
                    PlayListIndex++;
                    youtub();
                }

            }
            catch (Exception ex)
            {
                Exceptions.SaveOrSendExceptions("Exception in youtub Method In Youtube.xaml.cs file", ex);
            }
        }
        protected override void OnStop()
        {
            base.OnStop();
            // Stops the segment timer so it cannot advance to another row after the activity
            // stops.
            if (timer != null)
            {
                timer.Stop();
            }
            _flurryAgent.OnStopActivity(this);
        }
        private void PreparedVideo(object sender, EventArgs e)
        {


            ViewGroup anchor = (ViewGroup)_videoView.RootView;


            // The controller covers only this segment: start and end in ms, full screen, no left
            // padding, and a height divisor of 4.
            mediaController = new VideoControllerView(this, (int)starttime.TotalMilliseconds, (int)endtime.TotalMilliseconds, true, 0
                , 4);
            // Playback starts at the row's start time, not at the start of the video.
            _videoView.SeekTo((int)starttime.TotalMilliseconds);
            _videoView.Start();
            // SetMediaPlayer must come before SetAnchorView, which reads the player's size and
            // Duration.
            mediaController.SetMediaPlayer(_videoView);
            mediaController.SetAnchorView(anchor);
            mediaController.ChangeProgress();

            Handler m = new Handler();
            // The controls appear 4 s after playback starts. The dialog shown by youtub closes
            // here.
            m.PostDelayed(ShowMediaControls, 4000);
            _progressDialog.Cancel();

        }
        void ShowMediaControls()
        {
            mediaController.Show();
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Pairs with OnStopActivity in OnStop.
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("PlayMixVideos activity", true);
        }
    }
}
