/*
 * Lists the user's locally saved favourite videos, plays one when tapped, and lets a long press
 * remove it. OnCreate sets up a title bar and an ad for most app labels, then starts a
 * BackgroundWorker. The worker's completion handler, on the UI thread, picks a grid or a list by
 * screen width, binds FavoritesSongsAdapter and closes the progress dialog. A tap writes the
 * choice, and a playlist of every favourite's link, into shared static Constants before starting a
 * player activity. The context menu uses each row's position as its menu id, and
 * OnContextItemSelected uses that id to remove the entry and rebind the reloaded list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using OnlineVideos.Entities;
using OnlineVideos.Data;
using Android.Util;
using Android.Media;
using System.ComponentModel;
using Android.Content.Res;
using Common.Library;
using flurry;
using Android.Graphics;
using System.Diagnostics;


namespace OnlineVideos.Control
{
[Activity(Label = "Favorites", Theme = "@style/CustomTheme")]
    public class FavoriteVideos : Android.App.Activity
    {
        string MovieView;
		/// <summary>
		/// Shared by the adapter, the click handler and the context menu; its positions are the
		/// adapter positions and the context menu item ids.
		/// </summary>
		private List<ShowLinks> objFavoriteVideos = new List<ShowLinks>();
		private ListView listview;
        private GridView gridview;
        private FlurryAgent _flurryAgent = new FlurryAgent();
        private ProgressDialog _progressDialog;
        /// <summary>
        /// Set by the completion handler and read again in OnContextItemSelected to tell whether
        /// the current layout holds a grid or a list.
        /// </summary>
        int widthInDp;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            try
            {
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);

                Context context = this;
                string HeaderTitleFont = context.GetString(Resource.String.HeaderTitleFont);
                string TextFontType = context.GetString(Resource.String.TextFontType);
                string MessageColor = context.GetString(Resource.String.MessageTextColor);
                string HeaderTitleColor = context.GetString(Resource.String.HeaderTitleFontColor);

                Typeface Headerfeature = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, HeaderTitleFont);
                Typeface BodyFont = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, TextFontType);

                // Every label except Bollywood Cinema gets a custom title bar, plus a list layout
                // with an ad while the favourites load; the feature is requested before
                // SetContentView, as Android requires.
                if (PackageManager.GetApplicationLabel(ApplicationInfo) != "Bollywood Cinema")
                {

                    this.RequestWindowFeature(WindowFeatures.CustomTitle);
                    SetContentView(Resource.Layout.RecentShowList);

                    this.Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);
                    var mAdView = FindViewById<Android.Gms.Ads.AdView>(Resource.Id.adView);
                    var adRequest = new Android.Gms.Ads.AdRequest.Builder().Build();
                    mAdView.LoadAd(adRequest);

                    var headertitle = FindViewById<TextView>(Resource.Id.Title);
                    headertitle.Text = "Favorites";
                    // Story Time uses a larger title size of 25; the adapter applies the same size
                    // to each row.
                    if (AppSettings.AppName == "Story Time")
                    {
                        headertitle.TextSize = 25;
                    }
                    headertitle.SetTypeface(Headerfeature, TypefaceStyle.Normal);
                    headertitle.SetTextColor(Color.ParseColor(HeaderTitleColor));
                }              

                var w1 = new BackgroundWorker();
                w1.DoWork += new DoWorkEventHandler(Worker_DoWork);
                w1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                // The completion handler is posted to the UI thread and runs only after OnCreate
                // returns, so the dialog below is showing before the handler closes it.
                w1.RunWorkerAsync();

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
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in FavoriteVideos activity: Device Name:" + Android.OS.Build.Model);
            }
            
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e) 
        {

			try 
			{
				// If this throws, the field keeps its earlier value, which on first load is the
				// empty list from construction, so the completion handler shows the no-videos
				// message.
				objFavoriteVideos = FavoritesManager.GetFavoriteByType(LinkType.Local); 
            }
			catch (Exception ex)
            {
                _progressDialog.Cancel();
                _flurryAgent.onError(ex.Message, ex.StackTrace, "Worker_DoWork method in FavoriteVideos activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try 
			{
                Context context = this;
                string TextFontType = context.GetString(Resource.String.TextFontType);
                string MessageColor = context.GetString(Resource.String.MessageTextColor);
                Typeface BodyFont = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, TextFontType);


                DisplayMetrics displaymetrics = Resources.DisplayMetrics;
                int height = (int)(displaymetrics.HeightPixels);
                int width = displaymetrics.WidthPixels;
                // Kept in a field because OnContextItemSelected reuses it; e.g. 1200 px at density
                // 2.0 gives 600 dp, exactly the grid threshold.
                widthInDp = ConvertPixelsToDp(width);
                int heightInDp = ConvertPixelsToDp(height);

                ///When no records found in favorites
                if (objFavoriteVideos.Count == 0)
                {
                    // With no favourites the message layout is shown at every width.
                    {
                        // This layout must contain both an adView and a textview; if either is
                        // missing, the calls below throw and the catch at the end only logs.
                        SetContentView(Resource.Layout.TopratedShowLists);
                        var mAdView = FindViewById<Android.Gms.Ads.AdView>(Resource.Id.adView);
                        var adRequest = new Android.Gms.Ads.AdRequest.Builder().Build();
                        mAdView.LoadAd(adRequest);
                        TextView textview = (TextView)FindViewById(Resource.Id.textview);
                		textview.Text = "No videos available";
                        textview.SetTextColor(Color.ParseColor(MessageColor));
                        textview.SetTypeface(BodyFont, TypefaceStyle.Normal);
                    }
                }
                else
                {                             
				 	// The Bollywood Cinema branch and the other branch set up the same views: each
				 	// binds the adapter, wires clicks and registers the view for the long-press
				 	// menu.
				 	if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Bollywood Cinema")
                    {
                        if (widthInDp >= 600)
                        {
                            SetContentView(Resource.Layout.TabGrid);
                            var mAdView = FindViewById<Android.Gms.Ads.AdView>(Resource.Id.adView);
                            var adRequest = new Android.Gms.Ads.AdRequest.Builder().Build();
                            mAdView.LoadAd(adRequest);

                            this.gridview = FindViewById<GridView>(Resource.Id.gridview);
                            gridview.Adapter = new FavoritesSongsAdapter(this, objFavoriteVideos);
                            gridview.ItemClick += OnListItemClick;
                            // Landscape at 900 dp or more gets 3 columns, e.g. 1920 px at density
                            // 2.0 is 960 dp; all other cases get 2.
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
                            // With the grid registered, a long press raises OnCreateContextMenu
                            // with the pressed position.
                            RegisterForContextMenu(gridview);
                        }
                        else
                        {                       
                            SetContentView(Resource.Layout.RecentShowList);
                            var mAdView = FindViewById<Android.Gms.Ads.AdView>(Resource.Id.adView);
                            var adRequest = new Android.Gms.Ads.AdRequest.Builder().Build();
                            mAdView.LoadAd(adRequest);
                            this.listview = FindViewById<ListView>(Resource.Id.recent);
                            listview.Adapter = new FavoritesSongsAdapter(this, objFavoriteVideos);
                            listview.ItemClick += OnListItemClick;
                            RegisterForContextMenu(listview);
                        }
                    }
                    else
                    {
                        if (widthInDp >= 600)
                        {
                            SetContentView(Resource.Layout.TabGrid);
                            var mAdView = FindViewById<Android.Gms.Ads.AdView>(Resource.Id.adView);
                            var adRequest = new Android.Gms.Ads.AdRequest.Builder().Build();
                            mAdView.LoadAd(adRequest);

                            this.gridview = FindViewById<GridView>(Resource.Id.gridview);
                            gridview.Adapter = new FavoritesSongsAdapter(this, objFavoriteVideos);
                            gridview.ItemClick += OnListItemClick;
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
                            RegisterForContextMenu(gridview);
                        }
                        else
                        {
                            SetContentView(Resource.Layout.RecentShowList);
                            var mAdView = FindViewById<Android.Gms.Ads.AdView>(Resource.Id.adView);
                            var adRequest = new Android.Gms.Ads.AdRequest.Builder().Build();
                            mAdView.LoadAd(adRequest);
                            this.listview = FindViewById<ListView>(Resource.Id.recent);
                            listview.Adapter = new FavoritesSongsAdapter(this, objFavoriteVideos);
                            listview.ItemClick += OnListItemClick;
                            RegisterForContextMenu(listview);
                        }
                    }
                }
                // Closed only after the views are bound, so the dialog covers the whole load.
                if (_progressDialog.IsShowing)
                {
                    _progressDialog.Cancel();
                }               
            }
            catch (Exception ex)
            {
                // The dialog is cancelled on failure too, so the screen is not left behind it.
                _progressDialog.Cancel();
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in FavoriteVideos activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        private int ConvertPixelsToDp(float pixelValue) 
        {
            // The cast truncates, so 1199 px at density 2.0 is 599 dp and picks the list.
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }

        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                ShowLinks objShowLinks = objFavoriteVideos[e.Position];
                // Constants.selecteditem is shared static state, read by later logging in this
                // class and by OnContextItemSelected.
                Constants.selecteditem = objFavoriteVideos[e.Position];

                // Stops any track in the shared media player and sets its status to play before
                // another activity starts.
                if (Constants.mediaPlayer != null)
                {
                    Constants.mediaPlayer.Stop();
                    Constants.mediaPlayerStatus = "play";
                }


                ConnectivityManager cms = (ConnectivityManager)this.GetSystemService(Context.ConnectivityService);
                NetworkInfo netInfo = cms.ActiveNetworkInfo;
                // The shared playlist is rebuilt from scratch with every favourite's LinkUrl in
                // list order, not only the tapped one; e.g. three favourites give three entries
                // whichever row was tapped.
                Constants.YoutubePlayList.Clear();
				Constants.YoutubePlayList.AddRange(objFavoriteVideos.Select(k => k.LinkUrl).ToList());
				// Bollywood Cinema first looks for a saved copy named after the title plus .mp4 in
				// the personal folder, e.g. Song A becomes Song A.mp4. If the file exists, its
				// name goes into Constants.Title and WebFullImage opens; otherwise YoutubePlayer
				// gets Id 2 and the show id.
				if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Bollywood Cinema")
                {
                    string title = objFavoriteVideos[e.Position].Title + ".mp4";
                    string filePath10 = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), title);
                    if (System.IO.File.Exists(filePath10))
                    {
                        Constants.Title = title;
                        var intent11 = new Intent(this, typeof(WebFullImage));
                        StartActivity(intent11);
                    }
                    else
                    {
                        var intent11 = new Intent(this, typeof(YoutubePlayer));
                        intent11.PutExtra("Id", "2");
                        intent11.PutExtra("KEY_SHOWID", objShowLinks.ShowID.ToString());
                        StartActivity(intent11);
                    }
                }
                else if (Build.Model.Equals("MB860"))
                {
                    // netInfo is null when there is no active network, which takes the toast
                    // branch.
                    if (netInfo != null && netInfo.IsConnected)
                    {
                        var intent1 = new Intent(this, typeof(VideoPlayer));
                        StartActivity(intent1);
                    }
                    else
                    {
                        Toast.MakeText(this, "No Internet Connnection Available", ToastLength.Short).Show();
                    }
                }
                else
                {
                    var intent1 = new Intent(this, typeof(YoutubePlayer));
                    intent1.PutExtra("KEY_SHOWID", objShowLinks.ShowID.ToString());
                    intent1.PutExtra("Id", "2");
                    StartActivity(intent1);
                }

                MovieView ="Favorite video "+ objFavoriteVideos[e.Position].Title + " View";
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                double mSecs = stopwatch.Elapsed.TotalSeconds * 1000;
                Xamarin.Insights.Track(MovieView, new Dictionary<string, string> { { MovieView, mSecs.ToString() } });
                Xamarin.Insights.Save();


                // The Flurry event name joins the show's movie title, looked up by ShowID, with
                // the link title.
                _flurryAgent.LogTimedEvent(OnlineShow.GetMovieTitle(Constants.selecteditem.ShowID.ToString()) + "_" + Constants.selecteditem.Title + " - FavoriteVideo Song", true);
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, Constants.selecteditem.Title + "OnListItemClick event in FavoriteVideos activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// Starts a service with an intent that carries only the given action string.
        /// </summary>
        void SendAudioCommand(string action)
        {
            var intent = new Intent(action);
            StartService(intent);
        }

        /// <summary>
        /// Each start opens a Flurry session for this activity and logs a page view and a timed
        /// event; OnStop ends the session.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            /*Flurry start*/
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("FavoriteVideos activity", true);
            /*Flurry End*/

            
        }


        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }

        protected override void OnDestroy()
        {

            base.OnDestroy();
            // Closed only if still showing, e.g. when the activity is destroyed before loading
            // finishes.
            if (_progressDialog.IsShowing)
            {
                _progressDialog.Cancel();
            }
        }

        public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
        {
            try
            {
                // The new item's id is the pressed row's position (group 0, order 1), which
                // OnContextItemSelected uses to index objFavoriteVideos.
                AdapterView.AdapterContextMenuInfo info = (AdapterView.AdapterContextMenuInfo)menuInfo;
                menu.Add(0, info.Position, 1, "Remove from favorites");
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, Constants.selecteditem.Title + "OnCreateContextMenu Method in TopRatedShows activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        public override bool OnContextItemSelected(IMenuItem item)
        {

            Context context = this;
            string TextFontType = context.GetString(Resource.String.TextFontType);
            string MessageColor = context.GetString(Resource.String.MessageTextColor);
            Typeface BodyFont = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, TextFontType);

            // ItemId is the position from OnCreateContextMenu, so the list must not change between
            // the long press and the selection.
            Constants.selecteditem = objFavoriteVideos[item.ItemId];
            // The selected show id is stored in AppSettings before RemoveFavoriteSongs is called
            // with the link's type.
            AppSettings.ShowID = Constants.selecteditem.ShowID.ToString();
            FavoritesManager.RemoveFavoriteSongs(Constants.selecteditem.LinkType);
			// Reloaded so the view and later clicks and menus see the list without the removed
			// entry.
			objFavoriteVideos = FavoritesManager.GetFavoriteByType(LinkType.Local);
            if (objFavoriteVideos.Count == 0)
            {
                // Empty after removal: wide screens switch to TabGridEmpty with no ad load, narrow
                // ones to TopratedShowLists with its ad; both layouts must have a textview.
                if (widthInDp >= 600)
                {
                    SetContentView(Resource.Layout.TabGridEmpty);
                }
                else
                {
                    SetContentView(Resource.Layout.TopratedShowLists);
                    var mAdView = FindViewById<Android.Gms.Ads.AdView>(Resource.Id.adView);
                    var adRequest = new Android.Gms.Ads.AdRequest.Builder().Build();
                    mAdView.LoadAd(adRequest);
                }
                TextView textview = (TextView)FindViewById(Resource.Id.textview);
                textview.Text = "No videos available";
                textview.SetTextColor(Color.ParseColor(MessageColor));
                textview.SetTypeface(BodyFont, TypefaceStyle.Normal);
            }
            else
            {

                // Still not empty: the current layout is kept and only a new adapter over the
                // reloaded list is bound, using the same 600 dp rule that chose the layout.
                if (widthInDp >= 600)
                {
                    this.gridview = FindViewById<GridView>(Resource.Id.gridview);
                    gridview.Adapter = new FavoritesSongsAdapter(this, objFavoriteVideos);
                }
                else
                {
                    this.listview = FindViewById<ListView>(Resource.Id.recent);
                    listview.Adapter = new FavoritesSongsAdapter(this, objFavoriteVideos);
                }
            }


            // Returning true tells Android the selection was handled here.
            return true;
        }




    }


    /// <summary>
    /// Adapts the favourite links for the grid or the list. It keeps the list reference it is
    /// given, so after a reload the activity binds a new adapter instead of changing this one.
    /// </summary>
    public class FavoritesSongsAdapter : BaseAdapter<ShowLinks>
    {
        List<ShowLinks> items;
        Android.App.Activity context;
        int k;
        public FavoritesSongsAdapter(Android.App.Activity context, List<ShowLinks> items)
            : base()
        {
            this.context = context;
            this.items = items;

        }
        /// <summary>
        /// Positions double as ids, so an id stays tied to an item only while the list order is
        /// unchanged.
        /// </summary>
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
            string FontType = context.GetString(Resource.String.TextFont);
            Android.Graphics.Typeface customfeature = Android.Graphics.Typeface.CreateFromAsset(Android.App.Application.Context.Assets, FontType);
            string FontColor = context.GetString(Resource.String.TextFontColor);

            var item = items[position];
            // Reuses a recycled row when one is given, otherwise inflates VideoCustomLinkView
            // without attaching it; either way the title, font and colour are set again, so a
            // reused row shows this item.
            View view = convertView ?? context.LayoutInflater.Inflate(Resource.Layout.VideoCustomLinkView, parent, false);
				
            var TvTitle = view.FindViewById(Resource.Id.Title) as TextView;
            TvTitle.SetText(item.Title, TextView.BufferType.Normal);
            TvTitle.SetTypeface(customfeature, TypefaceStyle.Normal);
            if (AppSettings.AppName == "Story Time")
            {
                TvTitle.TextSize = 25;
            }
            TvTitle.SetTextColor(Color.ParseColor(FontColor));
            return view;
        }
    }
}
