/*
 * Runs an Android screen for marking start and end points on a playing video, listing the marked
 * segments in a grid, saving them as playlist rows for the current show, previewing them one after
 * another, and deleting them. Two lists move together: one holds grid rows with times formatted as
 * hh:mm:ss, the other holds preview segments with raw TimeSpan strings and the link they belong
 * to. Both are copied into shared lists on Constants after each change, so a shared delete timer
 * can later rebuild them. youtub turns AppSettings.LinkUrl into a playable uri and, in preview
 * mode, chains segments through a one-second polling timer. Static flags pair each Start press
 * with the next End press.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using System.Net;


using OnlineVideos.UI;
using OnlineVideos.Data;
using Common.Library;
using OnlineVideos.Entities;
using Android.Util;
using System.Windows.Threading;
using flurry;
using System.Threading.Tasks;
using SQLite;
using System.Threading;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Timers;



namespace OnlineVideos.Control
{
    [Activity(Label = "mixActivity")]
    public class mixActivity : Activity
    {
        /// <summary>
        /// Grid rows. Each row keeps hh:mm:ss start and end strings, plus a BookMarkNo built from
        /// previewid and a trailing dot.
        /// </summary>
        List<PlayListTable> listtable = new List<PlayListTable>();
        /// <summary>
        /// Segments used for preview and saving. Times are stored with TimeSpan.ToString(), so they
        /// can carry fractions, such as "00:01:05.4320000".
        /// </summary>
        List<PlayListTable> previewlist = new List<PlayListTable>();
        List<PlayListTable> playlist = new List<PlayListTable>();
        /// <summary>
        /// StartTimeStatus is true while a row opened by Start has not yet been closed by End.
        /// endtimestatus is set by Start so that the next valid End appends exactly one preview
        /// segment. StartPreview switches youtub into segment playback. All three are static, so
        /// their values are shared by every instance.
        /// </summary>
        public static bool StartPreview = new bool(), endtimestatus, StartTimeStatus;
        FlurryAgent _flurryAgent = new FlurryAgent();

        DispatcherTimer dt;

        /// <summary>
        /// While editing, these hold positions read from the video view. In preview mode, they hold
        /// the bounds parsed from the current segment.
        /// </summary>
        TimeSpan starttime, endtime;
        /// <summary>
        /// Counter for the ID and BookMarkNo of new rows. It is set to the number of loaded
        /// bookmarks, raised by one after each completed segment, and reset to 1 when all bookmarks
        /// are deleted.
        /// </summary>
        public static int previewid;
        /// <summary>
        /// Index into previewlist of the segment the next youtub call will play.
        /// </summary>
        private int PreviewPlaylistIndex = new int();

        public static bool positionchangedforpreview;
        PopupWindow changeSortPopUp;

        VideoView _videoView;
        GridView listOfBookMarks;
        private int bookmrkPosition;
        VideoControllerView mediaController;
        /// <summary>
        /// Length of the current preview segment in milliseconds. For example, an end of 00:01:20
        /// and a start of 00:01:05 give 15000.
        /// </summary>
        double differnceTime;
        /// <summary>
        /// Polls the playback position once a second in preview mode, and is stopped in OnStop.
        /// </summary>
        System.Timers.Timer timer;
        /// <summary>
        /// Kept as a field because the delete-timer handler checks and reuses it; the other methods
        /// bind local adapters.
        /// </summary>
        BookMarkListAdapter adapter;

        /// <summary>
        /// Binds the buttons, starts loading stored bookmarks, clears both static flags and then
        /// calls youtub. Because StartPreview is false at that point, the first call plays the
        /// whole video at AppSettings.LinkUrl rather than a segment.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.NoTitle);
            Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
            SetContentView(Resource.Layout.CreateVideoMixs);
            FindViewById<LinearLayout>(Resource.Id._PopupRootLinearLayout).SetBackgroundResource(Resource.Drawable.background);
            Display display = WindowManager.DefaultDisplay;


            ImageView imgview_start = (ImageView)FindViewById(Resource.Id._startimageButton);
            ImageView imgview_end = (ImageView)FindViewById(Resource.Id._endimageButton);
            ImageView imgview_save = (ImageView)FindViewById(Resource.Id._saveimageButton);
            ImageView imgview_preview = (ImageView)FindViewById(Resource.Id._prviewimageButton);
            ImageView delete_button = (ImageView)FindViewById(Resource.Id._deleteimageButton);
            listOfBookMarks = (GridView)FindViewById(Resource.Id._BookMarkgridview);
            ImageView imgview_Help = (ImageView)FindViewById(Resource.Id._HelpimageButton);
            FindViewById<TextView>(Resource.Id._VideoMixPopuptitle).Text = Constants.TileImageTitle;
            try
            {
                imgview_Help.Click += Click_Help;
            }
            catch (Exception exp)
            {
            }
            imgview_start.Click += Click_StartBookMark;
            imgview_end.Click += Click_EndBookMark;
            imgview_save.Click += Click_SaveBookMarks;
            imgview_preview.Click += Click_PreviewBookMarks;
            delete_button.Click += Click_DeleteBookMarks;
            // Loading finishes later on a callback, so Start or End can be pressed while both
            // lists are still empty.
            GetBookMarksInBackground();
            StartTimeStatus = false;
            StartPreview = false;
            youtub();
        }

        /// <summary>
        /// Reads the current position and writes it as the start of the last row. A new row is
        /// added only when none is open or the list is empty. Pressing Start twice therefore moves
        /// the start of the same row. For example, a position of 65432 ms gives starttime
        /// 00:01:05.432 and the row start "00:01:05".
        /// </summary>
        void Click_StartBookMark(object sender, EventArgs e)
        {
            try
            {
                starttime = TimeSpan.FromMilliseconds(_videoView.CurrentPosition);

                if (!StartTimeStatus || listtable.Count == 0)
                {
                    PlayListTable _table = new PlayListTable();
                    _table.StartTime = "00:00:00";
                    _table.EndTime = "00:00:00";
                    _table.BookMarkNo = previewid + ".";
                    listtable.Add(_table);
                    StartTimeStatus = true;
                }
                // The last row is either the one just added or the one still open from an earlier
                // Start.
                int itemIndex = listtable.Count;
                PlayListTable _listtable = listtable.ElementAt(itemIndex - 1);
                _listtable.StartTime = SecondsToTimer(starttime.TotalSeconds);
                _listtable.ID = previewid;
                BookMarkListAdapter adapter = new BookMarkListAdapter(this, listtable);
                listOfBookMarks.Adapter = adapter;
                adapter.NotifyDataSetChanged();
                // Arms the next valid End press to record a preview segment.
                endtimestatus = true;
                Constants.BookMarkList.Clear();
                Constants.BookMarkList.AddRange(listtable);
            }
            catch (Exception exp)
            {
            }
        }

        /// <summary>
        /// Acts only when the current position is later than starttime; otherwise the press is
        /// ignored. It sets the last row's end and closes the row. If Start armed endtimestatus, it
        /// also appends a preview segment with the raw times and the current link. A second End
        /// without a new Start only moves the row's end. For example, a start at 65.432 s and an
        /// end at 80 s give the row "00:01:05"–"00:01:20" and the segment
        /// "00:01:05.4320000"–"00:01:20".
        /// </summary>
        void Click_EndBookMark(object sender, EventArgs e)
        {
            try
            {
                endtime = TimeSpan.FromMilliseconds(_videoView.CurrentPosition);
                if (endtime > starttime)
                {
                    int itemIndex = listtable.Count;
                    PlayListTable _listtable = listtable.ElementAt(itemIndex - 1);
                    _listtable.StartTime = _listtable.StartTime;
                    _listtable.EndTime = SecondsToTimer(endtime.TotalSeconds);
                    StartTimeStatus = false;
                    if (endtimestatus)
                    {
                        // Advances the counter so the next Start gets a new ID and number.
                        previewid += 1;
                        endtimestatus = false;
                        PlayListTable _previewlist = new PlayListTable();
                        _previewlist.ID = _listtable.ID;
                        _previewlist.StartTime = starttime.ToString();
                        _previewlist.EndTime = endtime.ToString();
                        _previewlist.LinkUrl = AppSettings.LinkUrl;
                        previewlist.Add(_previewlist);
                    }
                    BookMarkListAdapter adapter = new BookMarkListAdapter(this, listtable);
                    listOfBookMarks.Adapter = adapter;
                    listtable.OrderBy(_ => _.BookMarkNo);
                    adapter.NotifyDataSetChanged();
                    // Mirrors both local lists into the shared lists read by the delete-timer
                    // handler.
                    Constants.BookMarkList.Clear();
                    Constants.PreviewBookMarkList.Clear();
                    Constants.BookMarkList.AddRange(listtable);
                    Constants.PreviewBookMarkList.AddRange(previewlist);
                }
            }
            catch (Exception exp)
            {
            }
        }

        /// <summary>
        /// Stops the preview poll so it does not call youtub while the screen is stopped.
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();
            if (timer != null)
            {
                timer.Stop();
            }
            _flurryAgent.OnStopActivity(this);
        }

        /// <summary>
        /// The delete timer is static and outlives this activity, so the handler is detached here
        /// to stop it calling into a destroyed screen.
        /// </summary>
        protected override void OnDestroy()
        {
            Constants.videoMixItemDelteTimer.Elapsed -= (new ElapsedEventHandler(this.BookMarItemkDeleteTimer));
            base.OnDestroy();
        }

        /// <summary>
        /// With no segments, it only shows a prompt. The first save in the process, guarded by
        /// Constants.Gettileimage, looks up the show's title and stores the tile image under that
        /// title. Each segment is then inserted unless a stored row already has the same start,
        /// end, link and show. Any exception is swallowed, and then no toast is shown.
        /// </summary>
        void Click_SaveBookMarks(object sender, EventArgs e)
        {
            try
            {
                if (previewlist.Count != 0)
                {
                    int showid = int.Parse(AppSettings.ShowID);
                    if (!Constants.Gettileimage)
                    {
                        // Task.Run plus .Result blocks the UI thread until the query completes.
                        var tileimage = Task.Run(async () => await Constants.connection.Table<ShowList>().Where(i => i.ShowID == showid).FirstOrDefaultAsync()).Result;
                        if (Constants.TileImageUrl != null)
                        {
                            SaveTileImage.SaveShowlistImage(Constants.TileImageUrl, tileimage.Title);

                            DownloadManager.UpdateTileImage(tileimage.Title + ".jpg");
                        }
                        Constants.Gettileimage = true;
                    }
                    var videolist = OnlineShow.GetBookMarkDetailsForShow(int.Parse(AppSettings.ShowID));
                    foreach (var listitem in previewlist)
                    {
                        int showid1 = int.Parse(AppSettings.ShowID);
                        // Stored times are compared after cutting the fraction. For example,
                        // "00:01:05.4320000".Split('.')[0] gives "00:01:05".
                        if (videolist.Where(o => o.StartTime == listitem.StartTime.Split('.')[0] && o.EndTime == listitem.EndTime.Split('.')[0] && o.LinkUrl == listitem.LinkUrl && o.ShowID == showid1).FirstOrDefault() == null)
                        {
                            DownloadManager.InsertPlaylistTable(TimeSpan.Parse(listitem.StartTime.Split('.')[0]), TimeSpan.Parse(listitem.EndTime.Split('.')[0]), listitem.LinkUrl, int.Parse(AppSettings.ShowID));
                        }
                    }
                    Toast toast = Toast.MakeText(this, "Video Mix Successfully Saved", ToastLength.Short);
                    toast.SetGravity(GravityFlags.Center, 0, 0);
                    toast.Show();
                }
                else
                {
                    Toast toast = Toast.MakeText(this, "Please Add Some video mix", ToastLength.Short);
                    toast.SetGravity(GravityFlags.Center, 0, 0);
                    toast.Show();
                }
            }
            catch (Exception exp)
            {
            }
        }

        /// <summary>
        /// Enters preview mode, pauses current playback and restarts at the first segment. If there
        /// are no segments, youtub's ElementAt throws and the exception is passed to its logger.
        /// </summary>
        void Click_PreviewBookMarks(object sender, EventArgs e)
        {
            StartPreview = true;
            if (_videoView != null && _videoView.IsPlaying)
            {
                _videoView.Pause();
            }
            PreviewPlaylistIndex = 0;
            youtub();
        }

        /// <summary>
        /// Sends a delete for every playlist row of the current show without awaiting it. It then
        /// empties the grid and both local lists and resets the counter to 1.
        /// </summary>
        void Click_DeleteBookMarks(object sender, EventArgs e)
        {
            try
            {
                List<PlayListTable> _BookMarkList = new List<PlayListTable>();
                string command = "Delete from PlayListTable where ShowID=?";
                string showid = AppSettings.ShowID;
                Task.Run(async () => await Constants.connection.QueryAsync<PlayListTable>(command, showid));
                BookMarkListAdapter bookMarkListAdapter = new BookMarkListAdapter(this, _BookMarkList);
                listOfBookMarks.Adapter = bookMarkListAdapter;
                bookMarkListAdapter.NotifyDataSetChanged();
                listtable.Clear();
                previewlist.Clear();
                previewid = 1;
                Toast toast = Toast.MakeText(this, "video mix Successfully deleted", ToastLength.Short);
                toast.SetGravity(GravityFlags.Center, 0, 0);
                toast.Show();
            }
            catch (Exception exp)
            {
            }
        }




        /// <summary>
        /// In preview mode, it first takes the link of the segment at PreviewPlaylistIndex. It then
        /// maps AppSettings.LinkUrl to a direct stream uri by host. Some hosts use helpers, one
        /// host builds a CDN path from the text after the last '-', a watch-page link is fetched
        /// and parsed, and any other link is used as it is. The first host branch passes the link
        /// to a download helper and sets no uri here.
        /// </summary>
        public void youtub()
        {
            try
            {
                if (StartPreview)
                {
                    string link = previewlist.ElementAt(PreviewPlaylistIndex).LinkUrl;
                    AppSettings.YoutubeUri = string.Empty;
                    AppSettings.LinkUrl = link;
                }
                if (AppSettings.LinkUrl != "")
                {
                    AppSettings.YoutubeUri = string.Empty;
                    if (AppSettings.LinkUrl.StartsWith("http://www.dailymotion.com"))
                    {
                        DownloadManagerDailyMotion.dailyDownload(AppSettings.LinkUrl, dailyQuality.Medium);

                    }

                    else if ((AppSettings.LinkUrl.StartsWith("http://vimeo.com/")) ||
                        (AppSettings.LinkUrl.Contains("vimeo.com")))
                    {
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
                        AppSettings.YoutubeUri = "http://ak.cdn.sevenload.net/slcom-production/cdn/" + AppSettings.LinkUrl.Substring(AppSettings.LinkUrl.LastIndexOf("-") + 1) + "/mobile-h264.main-md.mp4";
                    }
                    else if (AppSettings.LinkUrl.Contains("youtube.com"))
                    {
                        // Rewrites the embed form of the link to the watch form, so the page
                        // download below returns parseable HTML.
                        if (AppSettings.LinkUrl.StartsWith("http://www.youtube.com/v/"))
                        {
                            AppSettings.LinkUrl = AppSettings.LinkUrl.Replace("&amp;hl=en&amp;fs=1&amp;rel=0", "").Replace("http://www.youtube.com/v/", "http://www.youtube.com/watch?v=");
                        }
                        WebClient wc = new WebClient();
                        // Downloads synchronously on the calling thread.
                        string content = wc.DownloadString(AppSettings.LinkUrl);

                        AppSettings.YoutubeUri = DownloadManagerHelper.GetYotubeUrl(content);
                    }
                    else
                    {
                        AppSettings.YoutubeUri = AppSettings.LinkUrl;
                    }
                }
                // Nothing is played when no uri was produced.
                if (!string.IsNullOrEmpty(AppSettings.YoutubeUri))
                {
                    _videoView = FindViewById<VideoView>(Resource.Id.SampleVideoView);
                    var uri = Android.Net.Uri.Parse(AppSettings.YoutubeUri);
                    _videoView.SetVideoURI(uri);
                    _videoView.Prepared += PreparedVideo;
                    // Parses the segment bounds, stores the end as hours, minutes and seconds in
                    // Constants.MediaElementPosition, and advances the index. It then starts a
                    // fresh poll timer that calls youtub again once the position passes the
                    // segment end.
                    if (StartPreview)
                    {
                        starttime = TimeSpan.Parse(previewlist.ElementAt(PreviewPlaylistIndex).StartTime);
                        endtime = TimeSpan.Parse(previewlist.ElementAt(PreviewPlaylistIndex).EndTime);
                        Constants.MediaElementPosition = new TimeSpan(endtime.Hours, endtime.Minutes, endtime.Seconds);
                        differnceTime = endtime.TotalMilliseconds - starttime.TotalMilliseconds;
                        positionchangedforpreview = true;
                        if (PreviewPlaylistIndex == previewlist.Count)
                        {
                            PreviewPlaylistIndex = 0;
                        }
                        // Moves to the following segment for the next call.
                        PreviewPlaylistIndex += 1;
                        timer = new System.Timers.Timer();
                        timer.Interval = 1000;
                        // Elapsed runs on a pool thread. The stop and the next youtub call are
                        // marshalled to the UI thread, and the timer is stopped before youtub
                        // creates a replacement.
                        timer.Elapsed += (object sender, ElapsedEventArgs e) =>
                        {
                            if (_videoView.CurrentPosition >= endtime.TotalMilliseconds)
                            {
                                RunOnUiThread(() =>
                                {
                                    timer.Stop();
                                    youtub();
                                });
                            }
                        };
                        timer.Start();



                    }


                }
            }
            catch (Exception ex)
            {
                // Failures anywhere in resolving or playing are logged by this helper and not
                // rethrown.
                Exceptions.SaveOrSendExceptions("Exception in youtub Method In Youtube.xaml.cs file", ex);
            }
        }

        /// <summary>
        /// Removes the row, and the first preview segment with the same ID. The grid is then
        /// rebound to previewlist. When no ID matches, Remove gets null and the list is left as it
        /// was.
        /// </summary>
        public void deleteBookMarks(PlayListTable item)
        {
            StartTimeStatus = false;
            listtable.Remove(item);
            var previewitem = previewlist.Where(i => i.ID == item.ID).FirstOrDefault();
            previewlist.Remove(previewitem);
            BookMarkListAdapter adapter = new BookMarkListAdapter(this, previewlist);
            listOfBookMarks.Adapter = adapter;
            adapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// In preview mode, the controller gets the segment bounds in milliseconds and playback
        /// seeks to the segment start. Otherwise both bounds are 0. Playback then starts, and the
        /// controls are shown after 4000 ms.
        /// </summary>
        void PreparedVideo(object sender, EventArgs e)
        {
            ViewGroup anchor = (ViewGroup)((View)_videoView).RootView;

            // Display video controls
            if (StartPreview)
            {
                mediaController = new VideoControllerView((Activity)this, (int)starttime.TotalMilliseconds, (int)endtime.TotalMilliseconds, false, 60, 8);
                _videoView.SeekTo((int)starttime.TotalMilliseconds);
            }
            else
            {
                mediaController = new VideoControllerView((Activity)this, 0, 0, false, 60, 8);
            }

            _videoView.Start();
            mediaController.SetMediaPlayer(_videoView);
            mediaController.SetAnchorView(anchor);
            mediaController.ChangeProgress();

            // The Handler is created on the UI thread here, so ShowMediaControls runs there.
            new Handler().PostDelayed(ShowMediaControls, 4000);
        }

        void ShowMediaControls()
        {
            mediaController.Show();
        }

        protected override void OnStart()
        {
            base.OnStart();
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("mixActivity activity", true);
        }
        /// <summary>
        /// The first lambda reads stored bookmarks off the UI thread; the second runs with its
        /// result. When rows exist, the same objects go into both lists, and the counter equals
        /// their count. For example, with 3 stored rows the next Start creates ID 3 and BookMarkNo
        /// "3.".
        /// </summary>
        private void GetBookMarksInBackground()
        {
            BackgroundHelper backgroundHelper = new BackgroundHelper();
            List<PlayListTable> bookmarkList = new List<PlayListTable>();

            backgroundHelper.AddBackgroundTask((s, args) =>
            {
                args.Result = OnlineShow.GetBookMarkDetailsForShow(int.Parse(AppSettings.ShowID));
            }, (s, args) =>
            {
                bookmarkList = (List<PlayListTable>)args.Result;
                Constants.videoMixItemDelteTimer.Interval = 100;
                // The delete timer is shared through Constants; this activity's handler is
                // attached once, and removed in OnDestroy. It fires 100 ms after the timer is started.
                Constants.videoMixItemDelteTimer.Elapsed -= (new ElapsedEventHandler(this.BookMarItemkDeleteTimer));
                Constants.videoMixItemDelteTimer.Elapsed += (new ElapsedEventHandler(this.BookMarItemkDeleteTimer));
                if (bookmarkList.Count != 0)
                {
                    listOfBookMarks.Adapter = new BookMarkListAdapter(this, bookmarkList);
                    previewlist.AddRange(bookmarkList);
                    listtable.AddRange(bookmarkList);
                    previewid = bookmarkList.Count;
                    Constants.BookMarkList.Clear();
                    Constants.PreviewBookMarkList.Clear();
                    Constants.BookMarkList.AddRange(listtable);
                    Constants.PreviewBookMarkList.AddRange(previewlist);
                }

            });
            backgroundHelper.RunBackgroundWorkers();
        }
        /// <summary>
        /// Formats whole hours, minutes and seconds, so fractions and days are dropped. For
        /// example, 3725.8 gives "01:02:05", and 90000 s (25 h) gives "01:00:00". Any exception
        /// returns an empty string.
        /// </summary>
        public string SecondsToTimer(double seconds)
        {
            string stripRaw = "";
            try
            {
                TimeSpan strip = TimeSpan.FromSeconds(seconds);
                stripRaw = string.Format("{0:D2}:{1:D2}:{2:D2}", strip.Hours, strip.Minutes, strip.Seconds);

            }
            catch (Exception ex)
            {
            }
            return stripRaw;
        }
        /// <summary>
        /// Runs on a timer thread and stops and closes the shared timer. Only when
        /// Constants.TimerStatus is set does it clear the flag and, on the UI thread, reload both
        /// lists from Constants. It then removes the entry at Constants.BookMarkPosition and
        /// deletes the matching stored row.
        /// </summary>
        private void BookMarItemkDeleteTimer(object sender, System.Timers.ElapsedEventArgs e)
        {
            Constants.videoMixItemDelteTimer.Stop();
            Constants.videoMixItemDelteTimer.Close();
            if (Constants.TimerStatus)
            {
                Constants.TimerStatus = false;
                RunOnUiThread(() =>
                {
                    listtable.Clear();
                    previewlist.Clear();
                    listtable.AddRange(Constants.BookMarkList);
                    previewlist.AddRange(Constants.PreviewBookMarkList);
                    int position = Constants.BookMarkPosition;
                    PlayListTable bookmark = null;
                    // The checks allow position to equal Count, which makes ElementAt throw inside
                    // the UI callback.
                    if (listtable.Count >= position && listtable.Count != 0)
                    {
                        bookmark = listtable.ElementAt(position);
                    }
                    if (listtable.Contains(bookmark))
                    {
                        listtable.Remove(bookmark);
                    }
                    if (Constants.BookMarkList.Contains(bookmark))
                    {
                        Constants.BookMarkList.Remove(bookmark);
                    }
                    PlayListTable previewitem = null;
                    if (previewlist.Count >= position && previewlist.Count != 0)
                    {
                        previewitem = previewlist.ElementAt(position);
                    }
                    if (Constants.PreviewBookMarkList.Contains(previewitem))
                    {
                        // The shared preview list is trimmed by index rather than by item.
                        Constants.PreviewBookMarkList.RemoveAt(position);
                    }
                    adapter = new BookMarkListAdapter(this, listtable);
                    listOfBookMarks.Adapter = adapter;
                    adapter.NotifyDataSetChanged();
                    PlayListTable item = null;
                    try
                    {
                        int showid = Convert.ToInt32(AppSettings.ShowID);
                        // Read before previewlist is reloaded below, so the link comes from the
                        // entry being removed.
                        string linkurl = previewlist[position].LinkUrl;
                        string bookmarkEnd = Constants.BookMarkItem.EndTime;
                        string bookmarkStart = Constants.BookMarkItem.StartTime;
                        // Matches on the start and end of Constants.BookMarkItem plus that link
                        // and show. A failed lookup leaves item null, so no delete is sent.
                        item = Task.Run(async () => await Constants.connection.Table<PlayListTable>().Where(l => l.StartTime == bookmarkStart && l.EndTime == bookmarkEnd && l.LinkUrl == linkurl && l.ShowID == showid).FirstOrDefaultAsync()).Result;
                    }
                    catch (Exception ex)
                    {
                    }
                    if (item != null)
                    {
                        Task.Run(async () => await Constants.connection.DeleteAsync(item));
                    }
                    try
                    {
                        previewlist.Clear();
                        previewlist.AddRange(Constants.PreviewBookMarkList);
                    }
                    catch (Exception ex)
                    {
                    }
                });
            }
            // Queued after the deletion block, so it runs afterwards on the UI thread. It rebinds
            // an existing adapter, or else builds one from the shared grid list.
            RunOnUiThread(() =>
            {
                if (adapter != null)
                {
                    listOfBookMarks.Adapter = adapter;
                    adapter.NotifyDataSetChanged();
                    return;
                }
                previewlist.Clear();
                previewlist.AddRange(Constants.PreviewBookMarkList);
                adapter = new BookMarkListAdapter(this, Constants.BookMarkList);
                listOfBookMarks.Adapter = adapter;
                adapter.NotifyDataSetChanged();
            });
        }

        public void OnConfigurationChanged()
        {
        }

        private void Click_Help(object sender, EventArgs e)
        {
        }
    }

}
