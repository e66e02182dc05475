/*
 * Shows the video links of one show, chosen on an earlier screen, as a list or a grid, and starts
 * playback or a title edit from them. OnCreate reads the show id and title from the intent and
 * starts a BackgroundWorker that loads distinct video links into objChapterList while a progress
 * dialog is shown. The completion handler then picks the layout from the screen width in dp and
 * binds an adapter over that same collection, so adapter positions index objChapterList in the
 * click and context-menu handlers. Tapping an item either opens the mix screen or records history,
 * fills the shared playlist and opens a player when the network is up. Long-press toggles a
 * favourite or edits a title, and the title is written to the database in the background. Shared
 * state passes to other screens through the static AppSettings and Constants members.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Gms.Ads;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Common.Library;
using flurry;
using OnlineVideos.Data;
using OnlineVideos.Entities;
using OnlineVideos.Library;
using Xamarin;

namespace OnlineVideos.Control
{
    /// <summary>
    /// Expects the string extras "KEY_SHOWID" and "Title" from the screen that starts it.
    /// </summary>
    [Activity(Label = "ShowVideo", Theme = "@style/TitleTheme")]
    public class ShowVideo : Activity
    {
        /// <summary>
        /// Used for the session start and stop in OnStart and OnStop, and for error reports in
        /// every catch block below.
        /// </summary>
        private FlurryAgent _flurryAgent = new FlurryAgent();
        /// <summary>
        /// Event name built on each item click; it is also used as the single key of the Insights
        /// property dictionary.
        /// </summary>
        private string MovieView;
        /// <summary>
        /// Replaced as a whole by Worker_DoWork, and until then empty. Click and context-menu
        /// handlers index it by adapter position, so each adapter must be built from this same
        /// collection.
        /// </summary>
        private ObservableCollection<ShowLinks> objChapterList = new ObservableCollection<ShowLinks>();

        private ListView listView;

        private GridView gridview;

        /// <summary>
        /// Set only in worker_RunWorkerCompleted and 0 before that. It chooses grid or list, the
        /// view type cast in OnCreateContextMenu, and the view refreshed after a title edit.
        /// </summary>
        int widthInDp;

        /// <summary>
        /// Created on the first OnCreate and reused when OnCreate runs again from OnRestart.
        /// </summary>
        private ProgressDialog _progressDialog;

        /// <summary>
        /// Rebuilt on every call to EditVideoMixTitlePopUp, so it always refers to the most recent
        /// popup.
        /// </summary>
        private PopupWindow _popupVideoMix;
        LinearLayout layoutOfPopup;
        /// <summary>
        /// Read by Worker_DoWork on the background thread after OnCreate has set it.
        /// </summary>
        private string ShowID;
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);

                GAService.GetGASInstance().Track_App_Page("VideoPage");

                // Sets if LogCat outputs should be enabled or disabled, by default this value is set to 'false'.
                // NOTE: Do not publish the build with the value set to 'true'
                _flurryAgent.setLogEnabled(true);
                // Sets if GPS location based load should be enabled or disabled, by default this value is set to 'true'
                _flurryAgent.setReportLocation(true);


                var currentActivity = this;

                var TitleFont = currentActivity.GetString(Resource.String.TitleFont);
                var TextFontType = currentActivity.GetString(Resource.String.TextFontType);
                var MessageTextColor = currentActivity.GetString(Resource.String.MessageTextColor);
                var HeaderTitleFont = currentActivity.GetString(Resource.String.HeaderTitleFont);
                var HeaderTitleFontColor = currentActivity.GetString(Resource.String.HeaderTitleFontColor);
                var publisherId = currentActivity.GetString(Resource.String.publisherId);


                // title1 styles the custom title bar below. des is not applied anywhere in this
                // method.
                Typeface title1 = Typeface.CreateFromAsset(Application.Context.Assets, HeaderTitleFont);
                Typeface des = Typeface.CreateFromAsset(Application.Context.Assets, TextFontType);
                // The id and title are copied into AppSettings so that other screens can read the
                // current show.
                ShowID = Intent.GetStringExtra("KEY_SHOWID") as string; //get this value from previous screen                    
                AppSettings.ShowID = ShowID;
                var TabHeadingTitle = Intent.GetStringExtra("Title");
                AppSettings.Title = TabHeadingTitle;
                // Only for two specific application labels is a custom title bar with a banner ad
                // set up. RequestWindowFeature must come before SetContentView, or Android throws.
                // SetFeatureInt must come after it. The completion handler later calls
                // SetContentView again and replaces this content layout.
                if (PackageManager.GetApplicationLabel(this.ApplicationInfo) == "World Dance" || PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Fitness Tube")
                {
                    RequestWindowFeature(WindowFeatures.CustomTitle); //for custom title
                    SetContentView(Resource.Layout.RecentShowList);
                    Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);

                    var adView = FindViewById<AdView>(Resource.Id.adView);
                    // Create an ad request.
                    var adRequest = new AdRequest.Builder()
                        .Build();
                    // Start loading the ad in the background.
                    adView.LoadAd(adRequest);
                    // This TextView belongs to the custom title layout set just above, not to the
                    // content layout.
                    var titleTextView = (TextView)FindViewById(Resource.Id.Title);
                    titleTextView.Text = TabHeadingTitle;
                    titleTextView.SetTypeface(title1, TypefaceStyle.Normal);
                    titleTextView.SetTextColor(Color.ParseColor(HeaderTitleFontColor));
                }

                //backgroundworker for building chapter list.
                var worker = new BackgroundWorker();
                // DoWork runs on a thread-pool thread. RunWorkerCompleted is raised through the
                // synchronization context captured by RunWorkerAsync, which here is the UI thread,
                // so it may touch views.
                worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                // The completion event is posted to the UI thread, so it runs after OnCreate
                // returns, when the dialog below is already showing.
                worker.RunWorkerAsync();
                // The dialog is null on first creation. When OnRestart re-enters OnCreate, the
                // same dialog is shown again and gets a fresh cancel listener.
                if (_progressDialog == null)
                {
                    _progressDialog = ProgressDiaLog.createProgressDialog(this);
                    _progressDialog.Show();
                    _progressDialog.SetCancelable(true);
                  _progressDialog.SetCanceledOnTouchOutside(false);
                    // The back key cancels the dialog through this listener, while taps outside
                    // are ignored.
                    _progressDialog.SetOnCancelListener(new ProgressDialogCancel(this, this));
                }
                else
                {
                    _progressDialog.Show();
                    _progressDialog.SetCancelable(true);
                    _progressDialog.SetCanceledOnTouchOutside(false);
                    _progressDialog.SetOnCancelListener(new ProgressDialogCancel(this, this));
                }                
            }
            catch (Exception err)
            {
                // Errors are reported to both analytics services and then swallowed. The activity
                // keeps whatever content view was set before the failure.
                GAService.GetGASInstance().Track_App_Exception(err.StackTrace, false);//exception
                _flurryAgent.onError(err.Message, err.StackTrace, "OnCreate method in ShowVideo activity: Device Name:" + Android.OS.Build.Model);

            }
        }

        /// <summary>
        /// Runs off the UI thread and touches no views, apart from cancelling the dialog. Distinct
        /// drops entries that ShowLinks equality treats as equal, in their original order. If the
        /// query throws, objChapterList keeps its previous contents, which are empty on first load,
        /// and the completion handler shows the empty message.
        /// </summary>
        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {               
                objChapterList = new ObservableCollection<ShowLinks>(OnlineVideos.Data.OnlineShow.GetShowLinksByType(ShowID, Common.Library.LinkType.Video).Distinct().ToList());
                // Closes the dialog as soon as data is loaded. The completion handler closes it
                // again only if it is still showing.
                _progressDialog.Cancel();
            }
            catch (Exception err)
            {
                GAService.GetGASInstance().Track_App_Exception(err.StackTrace, false);//exception
                _progressDialog.Cancel();
                _flurryAgent.onError(err.Message, err.StackTrace, "Worker_DoWork method in ShowVideo activity: Device Name:" + Android.OS.Build.Model);

            }
        }

        /// <summary>
        /// Chooses one of three layouts: an empty message, a grid for wide screens, or a list.
        /// Every branch calls SetContentView, which replaces any layout set in OnCreate.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                var currentActivity = this;

                var TitleFont = currentActivity.GetString(Resource.String.TitleFont);
                var TextFontType = currentActivity.GetString(Resource.String.TextFontType);
                var MessageTextColor = currentActivity.GetString(Resource.String.MessageTextColor);                


                Typeface tite = Typeface.CreateFromAsset(Application.Context.Assets, TextFontType);
                DisplayMetrics displayMetrics = Resources.DisplayMetrics;
                // For example, 1080 px at density 3.0 gives 360 dp and so a list, while 1200 px at
                // density 2.0 gives exactly 600 dp and so a grid.
                widthInDp = ConvertPixelsToDp(displayMetrics.WidthPixels);
                int heightInDp = ConvertPixelsToDp(displayMetrics.HeightPixels);
                // When no links were loaded, only a styled "No videos available" message is shown,
                // with an ad for two application names.
                if (objChapterList.Count == 0)
                {
                    SetContentView(Resource.Layout.TopratedShowLists);
                    if (AppSettings.AppName == "Fitness Tube" || AppSettings.AppName == "World Dance")
                    {
                        var adView = FindViewById<AdView>(Resource.Id.adView);
                        // Create an ad request.
                        var adRequest = new AdRequest.Builder()
                            .Build();
                        // Start loading the ad in the background.
                        adView.LoadAd(adRequest);
                    }
                    TextView text = (TextView)FindViewById(Resource.Id.textview);
                    text.Text = "No videos available";
                    text.SetTextColor(Color.ParseColor(MessageTextColor));
                    text.SetTypeface(tite, TypefaceStyle.Normal);
                }
                else
                {
                    // Screens at least 600 dp wide use a grid; narrower ones use a list.
                    if (widthInDp >= 600)//It Means 7 Inch device
                    {
                        SetContentView(Resource.Layout.TabGrid);
                        gridview = FindViewById<GridView>(Resource.Id.gridview);
                        gridview.Adapter = new ShowVideoLinksAdapter(this, objChapterList);
                        // Registering the view makes a long-press call OnCreateContextMenu with
                        // this view and the item position.
                        RegisterForContextMenu(gridview);
                        gridview.ItemClick += new EventHandler<AdapterView.ItemClickEventArgs>(OnListItemClick);
                        if (AppSettings.AppName == "Fitness Tube" || AppSettings.AppName == "World Dance")
                        {
                            var adView = FindViewById<AdView>(Resource.Id.adView);
                            // Create an ad request.
                            var adRequest = new AdRequest.Builder()
                                .Build();
                            // Start loading the ad in the background.
                            adView.LoadAd(adRequest);
                        }
                        // Landscape at 900 dp or more gets 3 columns, and every other case gets 2.
                        // For example, 1920 px landscape at density 2.0 is 960 dp, giving 3
                        // columns, while 1280 px is 640 dp, giving 2.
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
                        SetContentView(Resource.Layout.RecentShowList);
                        if (AppSettings.AppName == "Fitness Tube" || AppSettings.AppName == "World Dance")
                        {
                            var adView = FindViewById<AdView>(Resource.Id.adView);
                            // Create an ad request.
                            var adRequest = new AdRequest.Builder()
                                .Build();
                            // Start loading the ad in the background.
                            adView.LoadAd(adRequest);
                        }
                        // Narrow screens show the links in the list with id recent, which the
                        // title-edit refresh also looks up.
                        listView = FindViewById<ListView>(Resource.Id.recent);
                        listView.Adapter = new ShowVideoLinksAdapter(this, objChapterList);
                        RegisterForContextMenu(listView);
                        listView.ItemClick += new EventHandler<AdapterView.ItemClickEventArgs>(OnListItemClick);
                    }
                }
                // Checked first because Worker_DoWork may already have cancelled it.
                if (_progressDialog.IsShowing)
                {
                    _progressDialog.Cancel();
                }
            }
            catch (Exception err)
            {
                GAService.GetGASInstance().Track_App_Exception(err.StackTrace, false);//exception                
                _progressDialog.Cancel();
                _flurryAgent.onError(err.Message, err.StackTrace, "worker_RunWorkerCompleted method in ShowVideo activity: Device Name:" + Android.OS.Build.Model);

            }
        }

        /// <summary>
        /// Divides by the display density and truncates toward zero. For example, 1080 px at
        /// density 2.625 is 411.43, which returns 411.
        /// </summary>
        int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }

        /// <summary>
        /// Handles a tap on a grid or list item. e.Position indexes objChapterList directly, which
        /// holds because both adapters are built from it.
        /// </summary>
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                // For one application label, the tap only stores the link and title in shared
                // statics and opens mixActivity.
                if (PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Video Mix")
                {
                    ShowLinks showlink = new ShowLinks();
                    AppSettings.LinkUrl = objChapterList[e.Position].LinkUrl;
                    Constants.TileImageTitle = objChapterList[e.Position].Title;
                    // A value not starting with "http:" is treated as a bare video id and prefixed
                    // with a YouTube watch-page address. A value starting with "https:" also fails
                    // this check and gets the prefix.
                    if (!AppSettings.LinkUrl.StartsWith("http:"))
                    {
                        AppSettings.LinkUrl = "http://www.youtube.com/watch?v=" + AppSettings.LinkUrl;
                    }
                    // The tile title and thumbnail are copied only while Gettileimage is false.
                    // TileImageTitle is already set above in either case.
                    if (!Constants.Gettileimage)
                    {
                        Constants.TileImageTitle = objChapterList[e.Position].Title;
                        Constants.TileImageUrl = objChapterList[e.Position].ThumbnailImage;
                    }
                    StartActivity(typeof(mixActivity));
                }
                else
                {
                    ShowLinks showlink = new ShowLinks();

                        // Later code and the player screens read the chosen link from this static.
                        Constants.selecteditem = objChapterList[e.Position];
                    // Stops any audio playing through the shared player and sets its status back
                    // to "play".
                    if (Constants.mediaPlayer != null)
                    {
                        Constants.mediaPlayer.Stop();
                        Constants.mediaPlayerStatus = "play";
                    }
                    GAService.GetGASInstance().Track_App_Event(GAEventCategory.Category2,AppSettings.MovieTitle+" show "+objChapterList[e.Position].Title + " video played");//track event
                    MovieView = "Video " + objChapterList[e.Position].Title + " View";
                    // The stopwatch is read right after Start, and its elapsed seconds are sent as
                    // the event value. Save flushes the queued Insights data.
                    var wt = new System.Diagnostics.Stopwatch();
                    wt.Start();
                    Insights.Track(MovieView, new Dictionary<string, string> {
                       { MovieView, wt.Elapsed.TotalSeconds.ToString()} });
                    Insights.Save();

                    // History is saved before the connectivity check, so the video is recorded
                    // even when playback cannot start.
                    History history = new History();
                    history.SaveVideoHistory(Constants.selecteditem.ShowID.ToString(), Constants.selecteditem.Title, Constants.selecteditem.LinkUrl);
                    var network = ((ConnectivityManager)GetSystemService(ConnectivityService)).ActiveNetworkInfo;
                    // The shared playlist is rebuilt from every link in list order. It is cleared
                    // first so links from an earlier show do not remain.
                    Constants.YoutubePlayList.Clear();
                    Constants.YoutubePlayList.AddRange(objChapterList.Select(k => k.LinkUrl).ToList());

                    // One specific device model opens VideoPlayer. Every other device opens
                    // YoutubePlayer with the extra "Id" set to "1". Both paths need an active,
                    // connected network, and otherwise show a toast.
                    if (Android.OS.Build.Model.Equals("MB860"))
                    {
                        if (network != null && network.IsConnected)
                        {
                            var intent = new Intent(this, typeof(VideoPlayer));
                            intent.PutExtra("KEY_SHOWID", Constants.selecteditem.ShowID.ToString());
                            StartActivity(intent);

                        }
                        else
                        {
                            // The message is shown with the default toast position.
                            Toast.MakeText(this, "Internet connection not available", ToastLength.Short).Show();
                        }
                    }
                    else
                    {
                        if (network != null && network.IsConnected)
                        {
                            var intent = new Intent(this, typeof(YoutubePlayer));
                            intent.PutExtra("KEY_SHOWID", Constants.selecteditem.ShowID.ToString());
                            intent.PutExtra("Id", "1");
                            StartActivity(intent);
                        }
                        else
                        {
                            // The message is centered on screen.
                            Toast toast= Toast.MakeText(this, "Internet connection not available", ToastLength.Short);
                            toast.SetGravity(GravityFlags.Center, 0, 0);
                            toast.Show();
                        }
                    }
                        // The timed event is logged whether or not a player was started. Its name
                        // is the show's movie title and the link title joined by "_".
                        _flurryAgent.LogTimedEvent(OnlineShow.GetMovieTitle(Constants.selecteditem.ShowID.ToString()) + "_" + Constants.selecteditem.Title + " - Video Song", true);
                }
            }
            catch (Exception err)
            {
                GAService.GetGASInstance().Track_App_Exception(err.StackTrace, false);//exception
                // The report prefixes the message with the title of Constants.selecteditem.
                _flurryAgent.onError(err.Message, err.StackTrace, Constants.selecteditem.Title + "OnListItemClick event in ShowVideo activity:Device Name:" + Android.OS.Build.Model);
            }           
        }

        /// <summary>
        /// Starts a service from an intent that carries only the given action string, with no
        /// extras.
        /// </summary>
        private void SendAudioCommand(string action)
        {
            var intent = new Intent(action);
            this.StartService(intent);
        }

        /// <summary>
        /// Returns true only when Favourites.xml in the personal folder has a Show element whose id
        /// equals ShowId, holding a Songs element whose no equals LinkOrder. For example, ShowId
        /// "5" and LinkOrder "2" need a Show element with id "5" that contains a Songs element with
        /// no "2". A missing file gives false. The file is read again from disk on every call.
        /// </summary>
        public bool check(string ShowId, string LinkOrder)//method for displaying favourite links images
        {
            string file_path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Favourites.xml");
            bool status = false;
            XDocument doc = new XDocument();
            if (System.IO.File.Exists(file_path))
            {
                XElement root1 = XDocument.Load(file_path).Root;
                if (root1.Elements("Show").Where(i => i.Attribute("id").Value == ShowId).Elements("Songs").Where(i => i.Attribute("no").Value == LinkOrder).FirstOrDefault() != null)
                {
                    status = true;
                }
                else
                {
                    status = false;
                }

            }
            return status;
        }

        /// <summary>
        /// Item ids are set to the adapter position, which OnContextItemSelected uses to index
        /// objChapterList. Group 2 holds the edit entry and group 0 the favourite entry.
        /// </summary>
        public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
        {
            try
            {
                ShowLinks showlink;
                var info = (AdapterView.AdapterContextMenuInfo)menuInfo;
                // The application label that opens the mix screen gets only a title-edit entry
                // instead of the favourite toggle.
                if (PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Video Mix")
                {
                    menu.Add(2, info.Position, 2, "Edit Video Title");
                }
                else
                {
                    // This mirrors the 600 dp choice in worker_RunWorkerCompleted, so the cast
                    // matches the view that was actually registered.
                    if (widthInDp < 600)
                    {
                        var resultObject = ((ListView)v).GetItemAtPosition(info.Position);
                        // Reads the adapter item's public Instance property by reflection. The as
                        // cast gives null when the value is not a ShowLinks.
                        showlink = resultObject.GetType().GetProperty("Instance").GetValue(resultObject, null) as ShowLinks;
                    }
                    else
                    {
                        var resultObject = ((GridView)v).GetItemAtPosition(info.Position);
                        showlink = resultObject.GetType().GetProperty("Instance").GetValue(resultObject, null) as ShowLinks;
                    }
                    // The entry's text shows the current favourite state, and
                    // OnContextItemSelected compares against this exact text to choose the action.
                    if (check(showlink.ShowID.ToString(), showlink.LinkOrder.ToString()))
                        menu.Add(0, info.Position, 1, "Remove from Favorite");
                    else
                        menu.Add(0, info.Position, 1, "Add to Favorite");
                }
            }
            catch (Exception err)
            {
                GAService.GetGASInstance().Track_App_Exception(err.StackTrace, false);//exception
                _flurryAgent.onError(err.Message, err.StackTrace, Constants.selecteditem.Title + "OnCreateContextMenu Method in ShowVideo activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// Sets Constants.selecteditem from the position kept in ItemId before acting, since the
        /// favourite and edit paths work on that static. Returns true so the menu event counts as
        /// handled, even after an exception.
        /// </summary>
        public override bool OnContextItemSelected(IMenuItem item)
        {
            try
            {
                Constants.selecteditem = objChapterList[item.ItemId];
                // Group 0 holds the favourite entries. Every other group, in practice 2, opens the
                // title editor.
                if (item.GroupId == 0)//HandlingFavorites
                {
                    // The choice depends on the exact menu text set in OnCreateContextMenu, so the
                    // two strings must stay the same.
                    if (item.TitleFormatted.ToString() == "Add to Favorite")
                    {
                        FavoritesManager.SaveFavoriteSongs(Constants.selecteditem.LinkType);

                    }
                    else
                    {
                        FavoritesManager.RemoveFavoriteSongs(Constants.selecteditem.LinkType);
                    }
                }
                else
                {
                    EditVideoMixTitlePopUp(item.ItemId);
                }
            }
            catch (Exception err)
            {
                GAService.GetGASInstance().Track_App_Exception(err.StackTrace, false);//exception
                _flurryAgent.onError(err.Message, err.StackTrace, Constants.selecteditem.Title + "OnContextItemSelected Method in ShowVideo activity:Device Name:" + Android.OS.Build.Model);
            }
            return true;
        }

        /// <summary>
        /// Builds the edit popup in code. It holds a header row with a caption and close icon, a
        /// white divider 4 px high, a label, a 500 px text field and a save icon. ItemPosition is
        /// the objChapterList index of the item being renamed.
        /// </summary>
        void EditVideoMixTitlePopUp(int ItemPosition)
        {
            LinearLayout.LayoutParams lp = new LinearLayout.LayoutParams(
                       ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.FillParent);
            EditText _editMixTitle;
            layoutOfPopup = new LinearLayout(this);
            _popupVideoMix = new PopupWindow(layoutOfPopup, LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
            LinearLayout linearlayout_close = new LinearLayout(this);
            LinearLayout linearLayout_main = new LinearLayout(this);
            layoutOfPopup.Orientation = Orientation.Vertical;
            layoutOfPopup.SetBackgroundResource(Resource.Drawable.CreateCustomVideoMixPopUp);
            layoutOfPopup.SetHorizontalGravity(GravityFlags.Center);
            layoutOfPopup.SetVerticalGravity(GravityFlags.Center);
            linearlayout_close.Orientation = Orientation.Horizontal;
            ViewGroup.LayoutParams linlined = new ViewGroup.LayoutParams(
                            LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
            linearlayout_close.LayoutParameters = linlined;

            TextView title = new TextView(this);
            title.Text = "Edit Video Title";
            title.TextSize = 20;
            title.SetTextColor(Color.White);
            LinearLayout.LayoutParams left = new LinearLayout.LayoutParams(
                       LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
            // The left padding scales with screen width; for example, 1080 px gives 135 px.
            title.SetPadding(Resources.DisplayMetrics.WidthPixels / 8, 40, 0, 0);
            title.LayoutParameters = left;
            linearlayout_close.AddView(title);
            LinearLayout.LayoutParams Titleparam = new LinearLayout.LayoutParams(
                          LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
            ImageView imgClsae = new ImageView(this);
            imgClsae.SetImageResource(Resource.Drawable.PopUpClose);
            imgClsae.LayoutParameters = Titleparam;
            // The padding is one sixth of the screen width; for example, 1080 px gives 180 px.
            imgClsae.SetPadding(Resources.DisplayMetrics.WidthPixels / 6, 10, 0, 0);
            imgClsae.Click += (sender, e) =>
            {
                _popupVideoMix.Dismiss();
            };
            linearlayout_close.AddView(imgClsae);
            layoutOfPopup.AddView(linearlayout_close);


            View view = new View(this);
            LinearLayout.LayoutParams lpView = new LinearLayout.LayoutParams(
                 LinearLayout.LayoutParams.WrapContent, 4);
            lpView.SetMargins(10, 5, 10, 10);
            view.SetBackgroundColor(Color.White);
            view.LayoutParameters = lpView;
            layoutOfPopup.AddView(view);

            TextView header = new TextView(this);
            header.SetText(Resource.String.CreateVideoMixeTitle);
            header.TextSize = 20;
            header.SetTextColor(Color.White);
            header.Gravity = GravityFlags.Left;
            LinearLayout.LayoutParams leftheader = new LinearLayout.LayoutParams(
                       LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
            // The negative left margin pulls the label 200 px to the left.
            leftheader.SetMargins(-200, 20, 0, 0);
            header.LayoutParameters = leftheader;
            layoutOfPopup.AddView(header);




            LinearLayout.LayoutParams lpTitle = new LinearLayout.LayoutParams(
                            500, LinearLayout.LayoutParams.WrapContent);
            lpTitle.SetMargins(10, 20, 10, 10);
            _editMixTitle = new EditText(this);
            _editMixTitle.TextSize = 20;
            _editMixTitle.SetTextColor(Color.Black);
            _editMixTitle.LayoutParameters = lpTitle;
            layoutOfPopup.AddView(_editMixTitle);

            LinearLayout.LayoutParams lpmain = new LinearLayout.LayoutParams(
                        LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
            linearLayout_main.Orientation = Orientation.Horizontal;
            linearLayout_main.LayoutParameters = lpmain;
            LinearLayout.LayoutParams saveLP = new LinearLayout.LayoutParams(
                           LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
            saveLP.SetMargins(80, 20, 0, 20);
            ImageView btnSave = new ImageView(this);
            btnSave.SetImageResource(Resource.Drawable.saveappbar);
            btnSave.LayoutParameters = saveLP;
            btnSave.Click += (sender, e) =>
            {
                // An empty title shows a centered toast and leaves the popup open.
                if (_editMixTitle.Text != "")
                {
                    _popupVideoMix.Dismiss();
                    // Parameterized SQL whose ? placeholders are bound in order to newTitle,
                    // showId and linkId.
                    String command;
                    command = "Update " +
                              " ShowLinks " +
                              "Set Title=?" +
                              " Where ShowID=? and LinkID=?";
                    var newTitle = _editMixTitle.Text;
                    // Id values are taken from Constants.selecteditem, which OnContextItemSelected
                    // set to the same item as ItemPosition.
                    var showId = Common.Library.Constants.selecteditem.ShowID;
                    var linkId = Common.Library.Constants.selecteditem.LinkID;
                    // The update runs on the thread pool and is not awaited. The in-memory title
                    // and adapter below change at once, without waiting for the database.
                    System.Threading.Tasks.Task.Run(async () =>
                        {
                            var dt = await Constants.connection.QueryAsync<ShowLinks>(command, newTitle, showId, linkId);
                            return dt;
                        }
                    );
                    objChapterList[ItemPosition].Title = _editMixTitle.Text;
                    // The same 600 dp test decides which view gets a new adapter. The grid gets
                    // ShowVideoListAdapter, while the list gets ShowVideoLinksAdapter.
                    if (widthInDp >= 600)//It Means 7 Inch device
                    {
                        gridview = FindViewById<GridView>(Resource.Id.gridview);
                        gridview.Adapter = new ShowVideoListAdapter(this, objChapterList);
                    }
                    else
                    {
                        listView = FindViewById<ListView>(Resource.Id.recent);
                        listView.Adapter = new ShowVideoLinksAdapter(this, objChapterList);
                    }
                }
                else
                {
                    Android.Widget.Toast toast= Android.Widget.Toast.MakeText(this, "Please Enter Title", ToastLength.Short);
                    toast.SetGravity(GravityFlags.Center, 0, 0);
                    toast.Show();
                }
            };
            linearLayout_main.AddView(btnSave);
            layoutOfPopup.AddView(linearLayout_main);
            // A PopupWindow must be focusable for the EditText to take keyboard input.
            _popupVideoMix.Focusable = true;
            _popupVideoMix.ContentView = layoutOfPopup;
            // The popup is first shown centered over the window, then ShowAsDropDown is called on
            // it, anchored to its own content 230 px down.
            _popupVideoMix.ShowAtLocation(Window.DecorView, GravityFlags.Center, 0, 0);
            _popupVideoMix.ShowAsDropDown(layoutOfPopup, 0, 230);
        }

        /// <summary>
        /// Runs the full OnCreate again when the user returns, reloading links from the database
        /// and rebuilding the layout. This picks up title edits and favourite changes. A null
        /// bundle is passed, so no saved state is restored.
        /// </summary>
        protected override void OnRestart()
        {
            base.OnRestart();
            OnCreate(null);
        }
        /// <summary>
        /// Starts the analytics session, records a page view and opens the timed event "ShowVideos
        /// activity".
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            _flurryAgent.OnStartActivity(this);

            // Sets if LogCat outputs should be enabled or disabled, by default this value is set to 'false'.
            // NOTE: Do not publish the build with the value set to 'true'
            _flurryAgent.setLogEnabled(true);

            // Sets if GPS location based load should be enabled or disabled, by default this value is set to 'true'
            _flurryAgent.setReportLocation(true);

            // Useful to estimate the demographic based users that are using your application
            _flurryAgent.OnPageView();

            // Sets the application as a debuggable one
            _flurryAgent.setLogEvents(true);

            // Usefull in case you want to TIME the event between this 'LogTimedEvent' call and the 'EndTimedEvent' call
            _flurryAgent.LogTimedEvent("ShowVideos activity", true);

        }

        /// <summary>
        /// Ends the analytics session started in OnStart.
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();

            // Ends the session, even in case of crash
            _flurryAgent.OnStopActivity(this);
        }

        /// <summary>
        /// Closes the progress dialog if it is still showing when the activity is destroyed.
        /// </summary>
        protected override void OnDestroy()
        {

            base.OnDestroy();
            if (_progressDialog.IsShowing)
            {
                _progressDialog.Cancel();
            }
        }

        /// <summary>
        /// Cancel listener for the progress dialog. It derives from Java.Lang.Object so that
        /// Xamarin can pass it to Java as the listener interface. It keeps the context and activity
        /// but uses neither; it only dismisses the dialog.
        /// </summary>
        public class ProgressDialogCancel : Java.Lang.Object, IDialogInterfaceOnCancelListener
        {
            Context _context;
            private readonly Activity _activity;
            public ProgressDialogCancel(Context context, Activity activity)
            {
                _context = context;
                _activity = activity;
            }
            public void OnCancel(IDialogInterface dialog)
            {
                dialog.Dismiss();
            }
        }
    }
}
