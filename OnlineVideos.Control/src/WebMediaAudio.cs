/*
 * Android activities and list adapters for a media app. Three activities load saved audio, video
 * and link URIs from static lists in Common.Library.Constants on a BackgroundWorker, with a modal
 * progress dialog showing until the worker's completion handler builds the screen and cancels it.
 * The audio and video screens use a grid of two or three columns when the display is at least 600
 * dp wide, and a list otherwise; both bind through WebMediaVideoAdapater. The link screen lists
 * titles and opens a browsing activity through the static AppSettings.NavigationUrl. Two adapters
 * render ShowLinks rows, one fetching thumbnails off the UI thread, and two identical menu
 * activities route menu ids to other screens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Diagnostics;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using System.Net;
using Java.Util;
using System.Collections.ObjectModel;
using OnlineVideos.Entities;
using OnlineVideos.Library;
using OnlineVideos.UI;
using Application = Android.App.Application;
using OnlineVideos.Control;
using Android.Text;
using System.Net.Http;
using System.Net.Http.Headers; 
using System.ComponentModel;
using System.IO;
using Android.Media;
using Common.Library;
namespace OnlineVideos.Control
{
    /// <summary>
    /// Shows the audio entries saved in Constants.SaveAudios. The worker replaces the download
    /// field, and the completion and click handlers then read it, so its contents are only
    /// meaningful once the worker has completed.
    /// </summary>
    [Activity(Label = "WebMediaAudio")]
    public class WebMediaAudio : Android.App.Activity
    {
        GridView gridview;
        /// <summary>
        /// One Flurry agent per activity instance, driven by OnStart and OnStop.
        /// </summary>
        flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();
        /// <summary>
        /// A local copy of the saved audio URIs, filled in OnCreate before the worker starts, so
        /// the worker reads this list rather than the static one.
        /// </summary>
        List<Uri> Audio = new List<Uri>();
        private Android.App.ProgressDialog _progressDialog = null;
        /// <summary>
        /// Starts empty and is replaced wholesale in Worker_DoWork rather than added to, so the
        /// adapters, which receive List copies, never rely on its change notifications.
        /// </summary>
        ObservableCollection<DownloadPivot> download = new ObservableCollection<DownloadPivot>();
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Audio.AddRange(Common.Library.Constants.SaveAudios);
            // BackgroundWorker raises RunWorkerCompleted through the SynchronizationContext
            // captured by RunWorkerAsync. Here that is the UI thread's context, so the completion
            // handler may touch views.
            var worker = new BackgroundWorker();
            worker.DoWork += Worker_DoWork;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
            worker.RunWorkerAsync();

            // Starting the worker before the dialog exists works because the completion is posted
            // to the UI thread. It cannot run until OnCreate returns, and by then _progressDialog
            // is assigned. In a new activity instance the field is null here, so the first branch
            // runs.
            if (_progressDialog == null)
            {
                _progressDialog = OnlineVideos.Control.ProgressDiaLog.createProgressDialog(this);
                _progressDialog.Show();
            }
            else
            {
                _progressDialog.Show();
            }

        }

        /// <summary>
        /// Runs on a pool thread and only assigns the field; DownloadManagerHelper.LoadAudios does
        /// the loading. If it throws, the exception goes to the completion event's e.Error, and
        /// download keeps its initial empty collection.
        /// </summary>
        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            download = OnlineVideos.UI.DownloadManagerHelper.LoadAudios(Audio);
        }
        /// <summary>
        /// Divides raw pixels by the display density and truncates toward zero. For example, 1080
        /// px at density 3.0 gives 360 dp, and 1600 px at density 2.0 gives 800 dp.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DisplayMetrics dm = Resources.DisplayMetrics;
            int displayWidth = ConvertPixelsToDp(dm.WidthPixels);
            int displayHeight = ConvertPixelsToDp(dm.HeightPixels);
            // 600 dp is the width cut-off. The 800 dp example above gets the grid layout, and the
            // 360 dp one gets the single-column list.
            if (displayWidth >= 600)
            {
                SetContentView(Resource.Layout.TopRatedGrid);
                gridview = FindViewById<GridView>(Resource.Id.gridview);
                // The adapter receives a List copy of download, while click positions are looked
                // up in download itself. Both hold the same items in the same order, so indexes
                // match.
                gridview.Adapter = new WebMediaVideoAdapater(this, new List<DownloadPivot>(download));
                gridview.ItemClick += OnListItemClick;

                // The column count follows the orientation at the moment the handler runs: three
                // in landscape, two in portrait.
                if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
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
                // Narrower screens get a plain list bound to the same adapter type.
                SetContentView(Resource.Layout.RecentShowList);
                var listView = FindViewById<ListView>(Resource.Id.recent);
                listView.Adapter = new WebMediaVideoAdapater(this, new List<DownloadPivot>(download));
                listView.ItemClick += OnListItemClick;
            }
            // The dialog was made non-cancelable, so the user cannot dismiss it; in this activity,
            // this call is what closes it.
            _progressDialog.Cancel();
        }
        protected void OnListItemClick(object sender, ListView.ItemClickEventArgs e)
        {

            var title = string.Empty;
            DownloadPivot show = new DownloadPivot();

            title = download[e.Position].title;
        }

        /// <summary>
        /// Opens the Flurry session for this activity and starts a timed event named after it.
        /// OnStop closes the session, so the two must stay paired with the activity lifecycle.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("WebMediaAudio activity", true);

        }

        /// <summary>
        /// Ends the Flurry session opened in OnStart.
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }


    }
    /// <summary>
    /// Same load-then-display flow as WebMediaAudio, for Constants.SaveVideos. It adds an empty
    /// check that shows a centred toast instead of a layout, and it appends the loaded items to the
    /// static Constants.SaveVideolist.
    /// </summary>
    [Activity(Label = "WebMediaVideo")]
    public class WebMediaVideo : Android.App.Activity
    {
        GridView gridview;
        flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();
        List<Uri> Video = new List<Uri>();
        private Android.App.ProgressDialog _progressDialog = null;
        ObservableCollection<DownloadPivot> download = new ObservableCollection<DownloadPivot>();
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Copied before the worker starts, for the same reason as in the audio screen.
            Video.AddRange(Common.Library.Constants.SaveVideos);
            var worker = new BackgroundWorker();
            worker.DoWork += Worker_DoWork;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
            worker.RunWorkerAsync();

            if (_progressDialog == null)
            {
                _progressDialog = OnlineVideos.Control.ProgressDiaLog.createProgressDialog(this);
                _progressDialog.Show();
            }
            else
            {
                _progressDialog.Show();
            }


        }

        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a pool thread; a failure here leaves download as the empty collection, which
            // sends the handler to the toast branch.
            download = OnlineVideos.UI.DownloadManagerHelper.LoadVideos(Video);
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DisplayMetrics dm = Resources.DisplayMetrics;
            int displayWidth = ConvertPixelsToDp(dm.WidthPixels);
            int displayHeight = ConvertPixelsToDp(dm.HeightPixels);
            // With no videos, no content view is set, so only the toast appears over an empty
            // window; the dialog is still cancelled below.
            if (download.Count != 0)
            {
                if (displayWidth >= 600)
                {
                    SetContentView(Resource.Layout.TopRatedGrid);
                    gridview = FindViewById<GridView>(Resource.Id.gridview);
                    // AddRange appends rather than replaces, so each completed load adds its items
                    // to SaveVideolist again and entries build up across loads.
                    Constants.SaveVideolist.AddRange(new List<OnlineVideos.Entities.DownloadPivot>(download));
                    gridview.Adapter = new WebMediaVideoAdapater(this, new List<DownloadPivot>(download));
                    gridview.ItemClick += OnListItemClick;

                    if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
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
                    SetContentView(Resource.Layout.RecentShowList);
                    var listView = FindViewById<ListView>(Resource.Id.recent);
                    Constants.SaveVideolist.AddRange(new List<OnlineVideos.Entities.DownloadPivot>(download));
                    listView.Adapter = new WebMediaVideoAdapater(this, new List<DownloadPivot>(download));
                    listView.ItemClick += OnListItemClick;
                }
            }
            else
            {
                Toast toast = Toast.MakeText(this, "No Videos Available", ToastLength.Long);
                // Gravity Center with zero offsets places the toast in the middle of the screen.
                toast.SetGravity(GravityFlags.Center, 0, 0);
                toast.Show();
            }


            // Runs on both branches, so the dialog closes whether or not videos were found.
            _progressDialog.Cancel();
        }
        /// <summary>
        /// Same truncating px-to-dp conversion as in WebMediaAudio; 1200 px at density 2.0 gives
        /// 600 dp, which just reaches the grid layout.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }
        /// <summary>
        /// e.Position indexes download directly; this matches the adapter, whose copy keeps the
        /// same order.
        /// </summary>
        protected void OnListItemClick(object sender, ListView.ItemClickEventArgs e)
        {

            var title = string.Empty;
            DownloadPivot show = new DownloadPivot();

            title = download[e.Position].title;
        }

        /// <summary>
        /// Starts the Flurry session and the timed event for this screen; OnStop ends the session.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("WebMediaVideo activity", true);

        }

        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }


    }
    /// <summary>
    /// Lists saved link titles as plain text and, when one is tapped, hands the matching download
    /// URI to WebMediaBrowseFiles.
    /// </summary>
    [Activity(Label = "WebMediaLink")]
    public class WebMediaLink : Android.App.Activity
    {
        GridView gridview;
        flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();
        List<Uri> Link = new List<Uri>();
        private Android.App.ProgressDialog _progressDialog = null;
        ObservableCollection<DownloadPivot> download = new ObservableCollection<DownloadPivot>();
        ListView listView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The list layout is set before the worker starts, unlike the audio and video screens,
            // so the screen has its frame behind the dialog while links load.
            SetContentView(Resource.Layout.RecentShowList);
            listView = FindViewById<ListView>(Resource.Id.recent);
            Link.AddRange(Common.Library.Constants.SaveLinks);
            var worker = new BackgroundWorker();
            worker.DoWork += Worker_DoWork;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
            worker.RunWorkerAsync();

            if (_progressDialog == null)
            {
                _progressDialog = OnlineVideos.Control.ProgressDiaLog.createProgressDialog(this);
                _progressDialog.Show();
            }
            else
            {
                _progressDialog.Show();
            }

        }

        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Replaces download on the pool thread; the completion handler reads the new
            // collection on the UI thread.
            download = OnlineVideos.UI.DownloadManagerHelper.LoadLinks(Link);

        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Titles are gathered in download order, so list position i maps to download[i] in the
            // click handler.
            var titles = new List<string>();
            if (download.Count != 0)
            {
                foreach (var item in download)
                {
                    titles.Add(item.title);
                }
                listView = FindViewById<ListView>(Resource.Id.recent);
                // This ArrayAdapter constructor binds each string into the row, so the
                // CustomWedLinks layout must be a TextView at its root.
                var adapter = new ArrayAdapter(this, Resource.Layout.CustomWedLinks, titles.ToArray());
                listView.ItemClick += OnListItemClick;
                listView.Adapter = adapter;
            }
            else
            {
                // An empty result leaves the list from OnCreate without an adapter and shows a
                // centred toast instead.
                Toast toast = Toast.MakeText(this, "No Links Available", ToastLength.Long);
                toast.SetGravity(GravityFlags.Center, 0, 0);
                toast.Show();
            }


            // Closes the non-cancelable dialog on both branches.
            _progressDialog.Cancel();
        }
        private int ConvertPixelsToDp(float pixelValue)
        {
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
            _flurryAgent.LogTimedEvent("WebMediaLink activity", true);

        }

        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }
        /// <summary>
        /// Finds the URI by title, not by position. The tapped item's title is matched against
        /// download, and the first item with that title wins: with two items titled "A" at
        /// positions 0 and 3, tapping position 3 sends position 0's URI.
        /// </summary>
        protected void OnListItemClick(object sender, ListView.ItemClickEventArgs e)
        {

            var title = string.Empty;
            DownloadPivot downlodadlink = new DownloadPivot();
            downlodadlink = download[e.Position];
            title = downlodadlink.title;
            string downloaduri = "";
            // If the match or its Downloaduri is null, the exception is swallowed. NavigationUrl
            // is then set to the empty string, and the browse screen still opens.
            try
            {
                downloaduri = download.Where(i => i.title == downlodadlink.title).FirstOrDefault().Downloaduri.ToString();
            }
            catch (Exception ex)
            { }
            // The URL travels through the static AppSettings.NavigationUrl rather than the intent,
            // so it must be set before StartActivity.
            Common.Library.AppSettings.NavigationUrl = downloaduri;
            Intent intent = new Intent(this, typeof(WebMediaBrowseFiles));
            this.StartActivity(intent);

        }

    }
    /// <summary>
    /// Binds an ObservableCollection of ShowLinks to VideoCustomLinkView rows, showing each title
    /// in the configured font and colour. Positions double as item ids.
    /// </summary>
    public class ShowVideoLinksAdapter : BaseAdapter<ShowLinks>
    {
        ObservableCollection<ShowLinks> items;
        Android.App.Activity context;
        int k;

        public ShowVideoLinksAdapter(Android.App.Activity context, ObservableCollection<ShowLinks> items)
            : base()
        {
            this.context = context;
            // Keeps a reference to the caller's collection rather than a copy, so Count and the
            // indexer read it live.
            this.items = items;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override ShowLinks this[int position]
        {
            get { return items[position]; }
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {

            // The font asset path and colour are read from string resources, and the Typeface is
            // created, on every bind. Color.ParseColor throws if the colour string is not in a
            // form such as #RRGGBB.
            string Font = context.GetString(Resource.String.TextFont);
            Typeface font = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, Font);
            string TextColor = context.GetString(Resource.String.TextFontColor);
            var item = items[position];
            // A recycled convertView is reused when one is given. Both it and a freshly inflated
            // view are cast to RelativeLayout, so the row layout's root must be one; otherwise
            // view is null and the next line throws.
            var view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.VideoCustomLinkView, parent, false)) as RelativeLayout;
            var catalogueTitle = view.FindViewById(Resource.Id.Title) as TextView;
            var ImageView = view.FindViewById(Resource.Id.imageview1) as ImageView;
            catalogueTitle.SetText(item.Title, TextView.BufferType.Normal);
            // One application name gets a larger title; the TextSize setter takes scaled pixels,
            // so this is 25 sp.
            if (Common.Library.AppSettings.AppName == "Story Time")
            {
                catalogueTitle.TextSize = 25;
            }
            catalogueTitle.SetTypeface(font, TypefaceStyle.Normal);
            catalogueTitle.SetTextColor(Color.ParseColor(TextColor));
            // The title may wrap to exactly two lines, and any text beyond the second line ends in
            // an ellipsis.
            catalogueTitle.SetSingleLine(false);
            catalogueTitle.Ellipsize = TextUtils.TruncateAt.End;
            catalogueTitle.SetLines(2);
           
            return view;
        }



    }
    /// <summary>
    /// Same row binding as ShowVideoLinksAdapter, over a List, plus a thumbnail downloaded for each
    /// row from item.Thumbnail.
    /// </summary>
    public class FavoritesVideosAdapter : BaseAdapter<ShowLinks>
    {
        List<ShowLinks> items;
        Android.App.Activity context;
        int k;

        public FavoritesVideosAdapter(Android.App.Activity context, List<ShowLinks> items)
            : base()
        {
            this.context = context;
            this.items = items;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override ShowLinks this[int position]
        {
            get { return items[position]; }
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
            string Font = context.GetString(Resource.String.TextFont);
            Typeface font = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, Font);
            string TextColor = context.GetString(Resource.String.TextFontColor);
            var item = items[position];
            view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.VideoCustomLinkView, parent, false)) as RelativeLayout;
            var catalogueTitle = view.FindViewById(Resource.Id.Title) as TextView;
            var ImageView = view.FindViewById(Resource.Id.imageview1) as ImageView;
            catalogueTitle.SetText(item.Title, TextView.BufferType.Normal);
            catalogueTitle.SetTypeface(font, TypefaceStyle.Normal);
            catalogueTitle.SetTextColor(Color.ParseColor(TextColor));
            try
            {
                // WebRequest.Create throws for a null or malformed thumbnail URI. The outer catch
                // then returns the row with only its title bound.
                var request = (HttpWebRequest)WebRequest.Create(item.Thumbnail);

                request.Method = OnlineVideos.Library.HttpMethod.Get;

                // The request and decode run on a pool thread; the bitmap is set on the UI thread
                // only if the row still shows the same position.
                ImageView.Tag = position;
                // The download is started without being awaited, so GetView returns the row at
                // once. A new download starts each time a row is bound, including when the user
                // scrolls back to it.
                Task.Run(async () =>
                {
                    try
                    {
                        // The response and its stream are disposed once decoding finishes.
                        // DecodeStream returns null for data that is not an image, and
                        // SetImageBitmap(null) then clears the view.
                        using (var value = await request.GetResponseAsync())
                        using (var respStream = ((HttpWebResponse)value).GetResponseStream())
                        {
                            var image = BitmapFactory.DecodeStream(respStream);

                            context.RunOnUiThread(() =>
                            {
                                // Tag and position are compared as strings. If a recycled row is
                                // rebound at position 12, its Tag is 12, so a late reply for
                                // position 3 is dropped instead of appearing in the wrong row.
                                if (ImageView.Tag != null && ImageView.Tag.ToString() == position.ToString())
                                    ImageView.SetImageBitmap(image);
                            });
                        }
                    }
                    catch (Exception)
                    { }
                });
            }
            catch (Exception exc)
            { }

            return view;
        }

    }
    public static class ProgressDiaLog
    {
        /// <summary>
        /// Builds the modal loading dialog used by the activities above. Show runs before
        /// SetContentView because showing creates the ProgressDialog and installs its default
        /// layout, which the custom progressdialog layout then replaces. A failing Show is ignored
        /// and the dialog is still returned. SetCancelable(false) blocks back-press dismissal, so
        /// callers must cancel it themselves, as the worker completion handlers do.
        /// </summary>
        public static ProgressDialog createProgressDialog(Context mContext)
        {
            ProgressDialog dialog = new ProgressDialog(mContext);

            try
            {
                dialog.Show();
            }

            catch (Exception e)
            {
            }

            dialog.SetCancelable(false);
            dialog.SetContentView(Resource.Layout.progressdialog);


            return dialog;
        }
    }
    /// <summary>
    /// Main menu screen: lists the items from MenuHelper.GetMainMenuItems and starts a different
    /// activity for each menu id. Tamilmenu below behaves the same way.
    /// </summary>
    [Activity(Label = "menu")]
    public class Hindimenu : Android.App.Activity
    {
        List<Common.MenuProperties> MainMenuList = new List<Common.MenuProperties>();
        flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();
        private ListView listView;
        /// <summary>
        /// Used both as the Insights event name and as the key of its single property.
        /// </summary>
        string MovieView;

        protected override void OnCreate(Bundle bundle)
        {
            // All setup steps share one try. A failure is reported to Flurry with the device model
            // and leaves the activity with whatever was set up before it.
            try
            {
                base.OnCreate(bundle);
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
                MainMenuList = OnlineVideos.UI.MenuHelper.GetMainMenuItems();
                SetContentView(Resource.Layout.ShowListView);
                listView = FindViewById<ListView>(Resource.Id.menu);
                listView.Adapter = new ShowMenuAdapter(this,MainMenuList);
                listView.ItemClick += OnListItemClick;
                MovieView = "Menu view";
                // The stopwatch is read right after Start, so eventTime, in milliseconds, covers
                // only the gap between those two calls.
                Stopwatch timetracker = new Stopwatch();
                timetracker.Start();
                var eventTime = timetracker.Elapsed.TotalSeconds * 1000;
                var View = MovieView;
                // Sends one Insights event named after MovieView, carrying that same string as key
                // and the elapsed milliseconds as value.
                Xamarin.Insights.Track(View, new Dictionary<string, string> { { MovieView, eventTime.ToString() } });
                Xamarin.Insights.Save();
            }
            catch (Exception mobEx)
            {
                _flurryAgent.onError(mobEx.Message, mobEx.StackTrace, "OnCreate method in About activity:Device Name:" + Android.OS.Build.Model);
            }
        }
        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }
        /// <summary>
        /// MenuName is declared outside the try so the catch can prefix the error report with it.
        /// It stays empty if the failure comes before the item is read, for example when the
        /// position is outside MainMenuList.
        /// </summary>
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            string MenuName = string.Empty;
            try
            {
                Common.MenuProperties mainmenu = new Common.MenuProperties();
                 mainmenu = MainMenuList[e.Position];
                 MenuName = mainmenu.Name;
                var menuid = mainmenu.Id;

                // Ids are strings: "1" opens favourites, "2" history, "3" help and "4" settings.
                // Any other id, including null, opens Feedback. For "1" and "2", the installed
                // app's label chooses between the movie screens and the video screens.
                switch (menuid)
                {
                    case "1":
                        if (PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Bollywood Cinema")
                        {
                            Intent intent = new Intent(this, typeof(MovieFavorites));
                            this.StartActivity(intent);
                        }
                        else
                        {
                            Intent menu = new Intent(this, typeof(FavoriteVideos));
                            this.StartActivity(menu);
                        }
                        break;

                    case "2":
                        if (PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Bollywood Cinema")
                        {
                            Intent intenthis = new Intent(this, typeof(MoviesHistory));
                            this.StartActivity(intenthis);
                        }
                        else
                        {
                            Intent videohis = new Intent(this, typeof(VideosHistory));
                            this.StartActivity(videohis);
                        }
                        break;

                    case "3":
                        Intent help = new Intent(this, typeof(HelpMenu));
                        this.StartActivity(help);

                        break;

                    case "4":
                        Intent setting = new Intent(this, typeof(Settings));
                        this.StartActivity(setting);
            
                        break;

                    default:

                        Intent menu1 = new Intent(this, typeof(Feedback));
                        this.StartActivity(menu1);
                        break;
                }
                // Logged only after the target activity was started without an exception.
                _flurryAgent.LogTimedEvent(MenuName, true);
            }
            catch (Exception ex)
            {
                // Reports the failure to Flurry with the menu name and the device model instead of
                // letting the tap crash the activity.
                _flurryAgent.onError(ex.Message, ex.StackTrace, MenuName + "OnListItemClick event in About activity:Device Name:" + Android.OS.Build.Model);
            }
        }
        /// <summary>
        /// Opens the Flurry session and starts the timed event; OnStop closes the session.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setLogEvents(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.LogTimedEvent("About activity", true);
        }

        /// <summary>
        /// Ends the Flurry session opened in OnStart.
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }
    }
    /// <summary>
    /// Same menu and routing as Hindimenu. Here MovieView is a local in OnCreate, and MovieView2
    /// holds the tapped item's name for logging.
    /// </summary>
    [Activity(Label = "menu")]
    public class Tamilmenu : Android.App.Activity
    {
        List<Common.MenuProperties> MainMenuList = new List<Common.MenuProperties>();
        flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();
        private ListView listView;
       
        protected override void OnCreate(Bundle bundle)
        {
            // As in Hindimenu, a failure anywhere in setup is reported to Flurry with the device
            // model.
            try
            {
                base.OnCreate(bundle);
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
                MainMenuList = OnlineVideos.UI.MenuHelper.GetMainMenuItems();
                SetContentView(Resource.Layout.ShowListView);
                listView = FindViewById<ListView>(Resource.Id.menu);
                listView.Adapter = new ShowMenuAdapter(this, MainMenuList);
                listView.ItemClick += OnListItemClick;
                string MovieView = "Menu view";
                Stopwatch timetracker = new Stopwatch();
                timetracker.Start();
                // Read immediately after Start, so the recorded value covers only the gap between
                // these two calls.
                var eventTime = timetracker.Elapsed.TotalSeconds * 1000;
                var View = MovieView;
                Xamarin.Insights.Track(View, new Dictionary<string, string> { { MovieView, eventTime.ToString() } });
                Xamarin.Insights.Save();
            }
            catch (Exception mobEx)
            {
                _flurryAgent.onError(mobEx.Message, mobEx.StackTrace, "OnCreate method in About activity:Device Name:" + Android.OS.Build.Model);
            }
        }
        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }
        /// <summary>
        /// MovieView2 sits outside the try so the error report can include the tapped item's name,
        /// or an empty string if reading the item failed.
        /// </summary>
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            string MovieView2 = string.Empty;
            try
            {
                Common.MenuProperties mainmenu = new Common.MenuProperties();
                mainmenu = MainMenuList[e.Position];
                MovieView2 = mainmenu.Name;
                var menuid = mainmenu.Id;

                // Same string-id routing as Hindimenu: "1" to "4" map to favourites, history, help
                // and settings, and anything else opens Feedback.
                switch (menuid)
                {
                    case "1":
                        if (PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Bollywood Cinema")
                        {
                            Intent intent = new Intent(this, typeof(MovieFavorites));
                            this.StartActivity(intent);
                        }
                        else
                        {
                            Intent menu = new Intent(this, typeof(FavoriteVideos));
                            this.StartActivity(menu);
                        }
                        break;

                    case "2":
                        if (PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Bollywood Cinema")
                        {
                            Intent intenthis = new Intent(this, typeof(MoviesHistory));
                            this.StartActivity(intenthis);
                        }
                        else
                        {
                            Intent videohis = new Intent(this, typeof(VideosHistory));
                            this.StartActivity(videohis);
                        }
                        break;

                    case "3":
                        Intent help = new Intent(this, typeof(HelpMenu));
                        this.StartActivity(help);

                        break;

                    case "4":
                        Intent setting = new Intent(this, typeof(Settings));
                        this.StartActivity(setting);

                        break;

                    default:

                        Intent menu1 = new Intent(this, typeof(Feedback));
                        this.StartActivity(menu1);
                        break;
                }
                // Reached only when starting the target activity did not throw.
                _flurryAgent.LogTimedEvent(MovieView2, true);
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, MovieView2 + "OnListItemClick event in About activity:Device Name:" + Android.OS.Build.Model);
            }
        }
        /// <summary>
        /// Pairs with OnStop to open and close the Flurry session around the visible lifetime.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("About activity", true);
        }

        /// <summary>
        /// Ends the Flurry session opened in OnStart.
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }
    }
}
