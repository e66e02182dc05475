/*
 * Presents media links gathered by DownloadManagerHelper.GetWebContent in tabs and saves the links
 * the user selects to the current show. OnCreate clears the shared lists in Constants, then runs
 * the fetch on a BackgroundWorker while a progress dialog is shown. When the fetch completes,
 * worker_RunWorkerCompleted copies the shared lists, builds the tabs that suit the app label, and
 * wires the shared timer and the tab-change handler. Choosing an options menu item appends new
 * entries from Constants.SaveSelectedUrls to chkboxes, saves them through AddedSelectedVideos, and
 * then opens a show details screen.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Android.OS;
using Android.Text;
using System.Linq;
using Android.Content;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using OnlineVideos.Entities;
using OnlineVideos.Data;
using OnlineVideos.UI;

using Android.Views;
using Android.Graphics;
using Android.Text.Util;
using System.ComponentModel;
using Common.Library;
using System.Timers;

namespace OnlineVideos.Control
{
    [Activity(Label = "Browse Files")]
    public class WebMediaBrowseFiles : TabActivity
    {

        bool ListStatus = false;
        flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();
        List<string> downloadtitle = new List<string>();
        /// <summary>
        /// Each pattern captures, in group 1, the value of one attribute (href or src) of one tag
        /// kind (a, embed, iframe, img, video, link). The value stops at a quote, space or '&gt;',
        /// and a space or quote must follow it. For example, &lt;img src="pic.jpg" alt=x&gt; yields
        /// pic.jpg, but an unquoted &lt;a href=page.html&gt; does not match, because '&gt;' is
        /// neither allowed in the value nor accepted as its terminator.
        /// </summary>
        string[] regexImgSrc = new string[] { "<a[^>]*?href" + "\\s*=\\s*[\"']?([^'\" >]+?)[ '\"][^>]*?>",
        "<embed[^>]*?src" + "\\s*=\\s*[\"']?([^'\" >]+?)[ '\"][^>]*?>",
        "<iframe[^>]*?src" + "\\s*=\\s*[\"']?([^'\" >]+?)[ '\"][^>]*?>",
         "<img[^>]*?src" + "\\s*=\\s*[\"']?([^'\" >]+?)[ '\"][^>]*?>",
                                              "<video[^>]*?src" + "\\s*=\\s*[\"']?([^'\" >]+?)[ '\"][^>]*?>",
       "<link[^>]*?href" + "\\s*=\\s*[\"']?([^'\" >]+?)[ '\"][^>]*?>"

        };
        /// <summary>
        /// Holds every URL already saved from this screen, in selection order.
        /// OnOptionsItemSelected uses it to tell new selections from ones that were already saved.
        /// </summary>
        public List<string> chkboxes = new List<string>();
        public List<string> chkboxesLinks = new List<string>();


        private List<Uri> Video = new List<Uri>();
        private List<Uri> Audio = new List<Uri>();
        private List<Uri> Image = new List<Uri>();
        private List<Uri> Link = new List<Uri>();
        private List<Uri> Listlink = new List<Uri>();

        private List<Uri> comparevideo = new List<Uri>();

        private List<DownloadPivot> ds = new List<DownloadPivot>();
        private List<DownloadPivot> hideandshowlist = new List<DownloadPivot>();
        public ObservableCollection<DownloadPivot> Collection { get; set; }

        static string result;
        int k;
        ProgressDialog _progressDialog;
        /// <summary>
        /// Clears both the local lists and the shared Constants lists before the fetch starts, so
        /// results from an earlier visit cannot mix with this one. Any exception is reported to
        /// analytics with the device model, and the activity is left as far as it got.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
                Video.Clear();
                Audio.Clear();
                Image.Clear();
                Link.Clear();

                Constants.SaveImages.Clear();
                Constants.SaveAudios.Clear();
                Constants.SaveVideos.Clear();
                Constants.SaveLinks.Clear();
                Constants.SaveSelectedUrls.Clear();

                var DisplayMetrics = this.Resources.DisplayMetrics;
                int maxWidth = ConvertPixelsToDp(DisplayMetrics.WidthPixels);
                int maxHeight = ConvertPixelsToDp(DisplayMetrics.HeightPixels);


                // A window feature must be requested before SetContentView, because Android
                // rejects the request once content has been added. The custom title layout is
                // applied only after the content view is set.
                RequestWindowFeature(WindowFeatures.CustomTitle);
                this.SetContentView(Resource.Layout.Detail);

                this.Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);

                var HeaderTitleFontColor = this.GetString(Resource.String.HeaderTitleFontColor);
                Typeface Fonttype = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, "tahoma.ttf");
                TextView textView1 = (TextView)this.FindViewById(Resource.Id.Title);
                textView1.Text = "Browse Files";
                textView1.SetTypeface(Fonttype, TypefaceStyle.Normal);
                textView1.SetTextColor(Android.Graphics.Color.White);
                // The list of video entries is emptied before the fetch. AddedSelectedVideos later
                // looks up selected URLs in this list by Downloaduri.
                Constants.SaveVideolist.Clear();
                // The page fetch runs off the UI thread. worker_RunWorkerCompleted builds the tabs
                // and dismisses the dialog once it ends.
                var bg = new BackgroundWorker();
                bg.DoWork += LoadWebPageDetailsInBackground;
                bg.RunWorkerCompleted += worker_RunWorkerCompleted;




                // The worker starts before the progress dialog is shown. The completion handler
                // cancels _progressDialog, so the dialog must be assigned before that handler
                // runs.
                bg.RunWorkerAsync();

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

                // The error is reported to analytics with the device model, and the exception is
                // then dropped.
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in WebMediaBrowseFiles activity: Device Name:" + Android.OS.Build.Model);
                string s = ex.Message;
            }
        }
        /// <summary>
        /// Runs on a background thread. It passes the six tag patterns to the shared helper, whose
        /// results are read afterwards from the Constants lists.
        /// </summary>
        private void LoadWebPageDetailsInBackground(object sender, DoWorkEventArgs e)
        {

            DownloadManagerHelper.GetWebContent(regexImgSrc);
        }







        /// <summary>
        /// The menu is inflated from a layout resource. Any item selected from it goes through
        /// OnOptionsItemSelected.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Layout.Web_BrowseFile_menu, menu);


            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            return base.OnPrepareOptionsMenu(menu);
        }

        /// <summary>
        /// Handles the shared timer's Elapsed event, which System.Timers raises on a thread-pool
        /// thread. The timer is stopped first, so each start yields a single tick. Opening the menu
        /// is then posted to the UI thread, and any exception there is ignored.
        /// </summary>
        private void BookMarItemkDeleteTimer(object sender, ElapsedEventArgs e)
        {
            Constants.videoMixItemDelteTimer.Stop();

            this.RunOnUiThread(() =>
            {
                try
                {
                    OpenOptionsMenu();


                }
                catch (Exception ex)
                {

                }
            });
        }

        /// <summary>
        /// The selected item is not inspected. Every menu choice saves the pending selections and
        /// then opens a details activity for AppSettings.ShowID.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item1)
        {
            // Selections gathered in SaveSelectedUrls that are not yet in chkboxes are appended,
            // and only those new entries are saved.
            int firstNew = chkboxes.Count;
            // Except works like a set difference, so a URL repeated within SaveSelectedUrls is
            // added only once. For example, chkboxes [a, b] and SaveSelectedUrls [b, c, c] give
            // [a, b, c], with firstNew 2.
            chkboxes.AddRange(Constants.SaveSelectedUrls.Except(chkboxes).ToList());
            // Saves every newly selected link to the current show before opening the show details
            // screen.
            if (firstNew < chkboxes.Count)
            {
                AddedSelectedVideos(firstNew);
            }
            // One app label opens MovieDetail and every other label opens VideoMixDetails. Both
            // receive an empty title and the current show id.
            if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Bollywood Cinema")
            {
                Intent intent = new Intent(this, typeof(MovieDetail));
                intent.PutExtra("Title", "");
                intent.PutExtra("ShowId", AppSettings.ShowID);
                StartActivity(intent);
            }
            else
            {
                Intent intent = new Intent(this, typeof(VideoMixDetails));
                intent.PutExtra("Title", "");
                intent.PutExtra("ShowId", AppSettings.ShowID);
                StartActivity(intent);
            }

            return base.OnOptionsItemSelected(item1);
        }
        /// <summary>
        /// Saves chkboxes[index] to the show, then calls itself with index + 1 until the end of the
        /// list. Recursion depth therefore equals the number of new entries. Each entry is saved
        /// inside its own try, so a failed entry is reported and the next one is still saved.
        /// </summary>
        private void AddedSelectedVideos(int index)
        {
            try
            {

                if (chkboxes.Count() != 0)
                {
                    // The URL is matched to a SaveVideolist entry through Uri equality. If no
                    // entry matches, FirstOrDefault returns null and the access that follows
                    // throws into the catch below.
                    string url = chkboxes.ElementAt(index);

                    if (url.StartsWith("http://www.youtube.com"))
                    {


                        var videoIdPart = url.Substring(url.LastIndexOf("v/") + 2);

                        // Both the HTML-escaped and the plain forms of the fixed query tail are
                        // removed. In the example above, the result is "abc123".
                        string link = videoIdPart.Replace("&amp;hl=en&amp;fs=1&amp;rel=0", "").Replace("&hl=en&fs=1&rel=0", "");

                        var savedVideo = Constants.SaveVideolist.Where(i => i.Downloaduri == new Uri(url)).FirstOrDefault();
                        // AppSettings.ShowID must hold an integer string, or int.Parse throws and
                        // this entry is skipped.
                        OnlineVideos.Data.DownloadManager.SaveAddVideoLinks(link.ToString(), savedVideo.title, savedVideo.DownLoadVideoImage, int.Parse(AppSettings.ShowID));
                    }
                    else
                    {
                        var Addvideos = Constants.SaveVideolist.Where(i => i.Downloaduri == new Uri(url)).FirstOrDefault();

                        // Other URLs are saved in full, together with the title and image from the
                        // matched SaveVideolist entry.
                        OnlineVideos.Data.DownloadManager.SaveAddVideoLinks(((Uri)Addvideos.Downloaduri).ToString(), Addvideos.title, Addvideos.DownLoadVideoImage, int.Parse(AppSettings.ShowID));
                    }
                }

            }
            catch (Exception ex)
            {

                Exceptions.SaveOrSendExceptions("Exception in chk_Checked Method In DownloadPivots.xaml file", ex);

            }
            // The step to the next index is in a separate try, so a failure while saving one entry
            // does not stop the rest from being saved.
            try
            {
                index = index + 1;
                if (index < chkboxes.Count)
                {
                    AddedSelectedVideos(index);
                }

            }
            catch (Exception ex)
            {

            }
        }




        /// <summary>
        /// Runs after the background fetch ends. It sets the shared timer's interval to 100 ms and
        /// fills the local media lists from the shared Constants lists. It then adds the tabs for
        /// the current app label and dismisses the progress dialog.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // The timer is shared through Constants; this activity's handler is added once and
            // removed in OnDestroy.
            Common.Library.Constants.videoMixItemDelteTimer.Interval = 100;
            // The handler is removed before it is added. If this activity's handler is already
            // attached, it stays attached once and is not invoked twice per tick.
            Common.Library.Constants.videoMixItemDelteTimer.Elapsed -= BookMarItemkDeleteTimer;
            Common.Library.Constants.videoMixItemDelteTimer.Elapsed += new ElapsedEventHandler(BookMarItemkDeleteTimer);
            var TextFonttype = this.GetString(Resource.String.TitleFont);
            var TextColor = this.GetString(Resource.String.TextFontType);
            var MessageTextColor = this.GetString(Resource.String.MessageTextColor);
            var HeaderTitleFontColor = this.GetString(Resource.String.HeaderTitleFontColor);

            Video.AddRange(Constants.SaveVideos);
            Audio.AddRange(Constants.SaveAudios);
            Image.AddRange(Constants.SaveImages);
            Link.AddRange(Constants.SaveLinks);


            // For labels outside the two named ones, image and audio tabs come first. Together
            // with the block at the line that excludes one label, such apps get four tabs: image,
            // audio, video, link.
            if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) != "Video Mix" && this.PackageManager.GetApplicationLabel(this.ApplicationInfo) != "Bollywood Cinema")
            {
                Intent intent1 = new Intent(this, typeof(WebMediaImage));
                intent1.AddFlags(ActivityFlags.NewTask);
                TabHost.TabSpec view = TabHost.NewTabSpec("image");
                view.SetIndicator("image");
                view.SetContent(intent1);


                TabHost.AddTab(view);


                Intent intent3 = new Intent(this, typeof(WebMediaAudio));
                intent3.AddFlags(ActivityFlags.NewTask);
                TabHost.TabSpec song = TabHost.NewTabSpec("audio");
                song.SetIndicator("audio");
                song.SetContent(intent3);

                TabHost.AddTab(song);
            }


            // This label gets exactly one tab: audio when AddLinkType equals the linktype name,
            // otherwise video.
            if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Bollywood Cinema")
            {
                if (Common.Library.Constants.AddLinkType == LinkType.linktype.ToString())
                {
                    Intent intent3 = new Intent(this, typeof(WebMediaAudio));
                    intent3.AddFlags(ActivityFlags.NewTask);
                    TabHost.TabSpec song = TabHost.NewTabSpec("audio");
                    song.SetIndicator("audio");
                    song.SetContent(intent3);

                    TabHost.AddTab(song);

                }
                else
                {
                    Intent intent2 = new Intent(this, typeof(WebMediaVideo));
                    intent2.AddFlags(ActivityFlags.NewTask);
                    TabHost.TabSpec video = TabHost.NewTabSpec("video");
                    video.SetIndicator("video");
                    video.SetContent(intent2);
                    TabHost.AddTab(video);
                }

            }
            // Every label except the one handled above gets the video and link tabs. The other
            // named label therefore shows only video and link.
            if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) != "Bollywood Cinema")
            {
                Intent intent2 = new Intent(this, typeof(WebMediaVideo));
                intent2.AddFlags(ActivityFlags.NewTask);
                TabHost.TabSpec video = TabHost.NewTabSpec("video");
                video.SetIndicator("video");
                video.SetContent(intent2);
                TabHost.AddTab(video);



                Intent intent4 = new Intent(this, typeof(WebMediaLink));
                intent4.AddFlags(ActivityFlags.NewTask);
                TabHost.TabSpec link = TabHost.NewTabSpec("link");
                link.SetIndicator("link");
                link.SetContent(intent4);
                TabHost.AddTab(link);
            }

            // The tabs are styled once for the initial tab. After that, styling is repeated on
            // every tab change.
            changeTextColor(TabHost.CurrentTab);
            TabHost.TabChanged += LayoutTabHost_TabChanged;

            // _progressDialog was set in OnCreate before this handler could run.
            _progressDialog.Cancel();
        }

        /// <summary>
        /// Converts pixels to density-independent units by dividing by the display density and
        /// truncating. For example, 1080 px at density 3.0 gives 360.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }

        /// <summary>
        /// Each tab switch opens the options menu, then restyles the tabs so the new current tab is
        /// highlighted.
        /// </summary>
        private void LayoutTabHost_TabChanged(object sender, TabHost.TabChangeEventArgs e)
        {
            int k = TabHost.CurrentTab;
            OpenOptionsMenu();
            changeTextColor(k);
        }
        /// <summary>
        /// Styles every tab for selected index k. All tab titles get bottom padding 6, size 20 and
        /// the font asset named by TextFontType. The selected title uses TextSelectedColor and the
        /// others use TextColor. Color strings come from resources, and a string that ParseColor
        /// cannot read throws into the catch.
        /// </summary>
        private void changeTextColor(int k)
        {
            try
            {
                // The font and colors are read again on each pass. A single pass still styles one
                // title, and the inner loop sets every tab's background.
                for (int i = 0; i < TabHost.TabWidget.ChildCount; i++)
                {
                    var TextFonttype = this.GetString(Resource.String.TextFontType);
                    var TextColor = this.GetString(Resource.String.TextColor);
                    var TextSelectedColor = this.GetString(Resource.String.TextSelectedColor);
                    var st = this.GetString(Resource.String.TabColor);
                    var st1 = this.GetString(Resource.String.TabSelectedColor);
                    Typeface Fonttype = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, TextFonttype);

                    // The title is found through the platform's standard title id inside each tab
                    // indicator view.
                    if (k != i)
                    {
                        TextView tabTextView = (TextView)(((ViewGroup)TabHost.TabWidget).GetChildAt(i)).FindViewById(Android.Resource.Id.Title);

                        tabTextView.SetPadding(0, 0, 0, 6);
                        tabTextView.TextSize = 20;
                        tabTextView.SetTypeface(Fonttype, TypefaceStyle.Normal);



                        tabTextView.SetTextColor(Android.Graphics.Color.ParseColor(TextColor));
                    }
                    else
                    {
                        TextView tabTextView = (TextView)(((ViewGroup)TabHost.TabWidget).GetChildAt(k)).FindViewById(Android.Resource.Id.Title);
                        tabTextView.SetPadding(0, 0, 0, 6);
                        tabTextView.TextSize = 20;

                        tabTextView.SetTypeface(Fonttype, TypefaceStyle.Normal);


                        tabTextView.SetTextColor(Android.Graphics.Color.ParseColor(TextSelectedColor));
                    }
                    // Each tab's background is set: TabSelectedColor for tab k, TabColor for the
                    // rest. Because this loop sits inside the outer loop, the final backgrounds
                    // are the same no matter how many tabs there are.
                    for (int j = 0; j < TabHost.TabWidget.ChildCount; j++)
                    {
                        if (k != j)
                        {
                            TabHost.TabWidget.GetChildAt(j).SetBackgroundColor(Android.Graphics.Color.ParseColor(st));
                        }
                        else
                        {
                            TabHost.TabWidget.GetChildAt(k).SetBackgroundColor(Android.Graphics.Color.ParseColor(st1));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Styling failures, such as an unreadable color string, are reported with the
                // device model and leave the tabs partly styled.
                _flurryAgent.onError(ex.Message, ex.StackTrace, "changeTextColor method in WebMediaBrowseFiles activity: Device Name:" + Android.OS.Build.Model);
            }
        }





        /// <summary>
        /// Starts the analytics session for this activity and a timed event under the activity's
        /// name. OnStop ends the session.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("WebMediaBrowseFiles activity", true);
        }
        protected override void OnStop()
        {

            base.OnStop();

            _flurryAgent.OnStopActivity(this);
        }

        /// <summary>
        /// The shared static timer keeps a reference to this activity through its Elapsed
        /// subscription. Detaching here stops ticks from reaching a destroyed activity.
        /// </summary>
        protected override void OnDestroy()
        {
            Common.Library.Constants.videoMixItemDelteTimer.Elapsed -= BookMarItemkDeleteTimer;
            base.OnDestroy();
        }



    }


}
