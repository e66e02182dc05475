/*
 * Shows a list or grid of video mixes loaded from a blog feed, and lets the user switch category,
 * search within it and download the loaded mixes. Every load goes through RunInBackGroundWorker:
 * Worker_DoWork fetches the feed named by blogUrl off the UI thread, then
 * worker_RunWorkerCompleted rebuilds the whole screen from objMovieList on the UI thread. The
 * category is chosen in VideoMixCategorySpinner, which stores it in Constants.SpinnerSelectedItem.
 * OnRestart reads that value back and reloads. A shared timer in Constants, set up after each
 * load, reopens the options menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using System.ComponentModel;
using Android.Graphics;
using Common.Library;
using Android.Hardware.Input;
using Android.Util;
using Android.Content.Res;
using flurry;
using System.Timers;
using Common;
using OnlineVideos.Entities;

namespace OnlineVideos.Control
{
    [Activity(Label = "Online Video Mixes")]
    public class OnlineShare : Android.App.Activity
    {

        /// <summary>
        /// Entries from the last feed load. Worker_DoWork replaces this list and the options-menu
        /// download uses it, so a download always works on the most recent load.
        /// </summary>
        private List<DownloadBlogInfo> objMovieList = new List<DownloadBlogInfo>();
        private ProgressDialog _progressDialog = null;
        private ListView listView;
        private GridView gridview;
        /// <summary>
        /// selectedItem is the category name used to look up a feed URL in BlogCategoryTable.
        /// blogUrl is the feed the next background load reads.
        /// </summary>
        private string selectedItem, blogUrl = string.Empty;
        /// <summary>
        /// Kept across reloads so the rebuilt search box still shows the last query.
        /// </summary>
        private String _searchText = string.Empty;
        FlurryAgent _flurryAgent = new FlurryAgent();
        int _spinnerSelectedItemPosition = 0;
        /// <summary>
        /// Sets up the custom title bar and starts the first load from a fixed default feed, before
        /// any category is known.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);

            // The custom title feature must be requested before SetContentView, or Android rejects
            // it.
            RequestWindowFeature(WindowFeatures.CustomTitle);
            SetContentView(Resource.Layout.OnlineShare);
            Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);
            string HeaderTitleFontColor = GetString(Resource.String.HeaderTitleFontColor);
            Typeface tf = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, "tahoma.ttf");
            TextView textView = (TextView)FindViewById(Resource.Id.Title);
            textView.Text = "Online Video Mixes";
            textView.SetTypeface(tf, Android.Graphics.TypefaceStyle.Normal);
            textView.SetTextColor(Color.White);
            blogUrl = "http://mixfeed.example/feeds/posts/default?alt=rss";
            RunInBackGroundWorker();
        }
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            menu.Add(1, 1, 1, "DownLoad Video Mixes");
            menu.FindItem(1).SetIcon(Resource.Drawable.ic_action_download);
            return base.OnCreateOptionsMenu(menu);

        }
        public override bool OnPrepareOptionsMenu(IMenu menu)
        {

            return base.OnPrepareOptionsMenu(menu);
        }
        /// <summary>
        /// Whichever item is chosen, the whole current list is handed to the download, and the main
        /// activity's refresh timer is started.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            this.RunOnUiThread(() =>
            {
                DownLoadFromBlog.DownLoadClick(objMovieList);
                Common.Library.Constants.MainActivityRefreshTimer.Start();
            });
            return base.OnOptionsItemSelected(item);
        }
        /// <summary>
        /// Runs on a timer thread, so it stops the timer first to fire only once per start. It then
        /// opens the options menu on the UI thread. Failures there are caught and ignored.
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
        /// Runs on the worker's background thread. Clearing SaveSelectedUrls drops any selections
        /// made against the previous load before the new list arrives.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            Constants.SaveSelectedUrls.Clear();
            objMovieList.Clear();
            objMovieList = DownLoadFromBlog.LoadData(blogUrl);
        }
        /// <summary>
        /// Runs back on the UI thread after each load. SetContentView reloads the layout so
        /// controls from an earlier load are not added a second time.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            SetContentView(Resource.Layout.OnlineShare);
            // Removing before adding keeps exactly one handler on the shared timer, however many
            // loads complete. Delegates built from the same instance method compare equal, so the
            // removal matches.
            Constants.videoMixItemDelteTimer.Elapsed -= new ElapsedEventHandler(BookMarItemkDeleteTimer);
            Constants.videoMixItemDelteTimer.Elapsed += new ElapsedEventHandler(BookMarItemkDeleteTimer);
            Constants.videoMixItemDelteTimer.Interval = 100;

            DisplayMetrics dm = Resources.DisplayMetrics;
            int screenWidth = Resources.DisplayMetrics.WidthPixels;
            int screenHeight = Resources.DisplayMetrics.HeightPixels;
            LinearLayout _llHeadLayout = new LinearLayout(this);
            _llHeadLayout.Orientation = Android.Widget.Orientation.Horizontal;
            var _layout = new ViewGroup.LayoutParams(-2, -2);
            _llHeadLayout.LayoutParameters = _layout;
            LinearLayout _OnlineShareLinearLayout = (LinearLayout)FindViewById(Resource.Id._OnlineShareLinearLayout);
            var llparamtwo = new LinearLayout.LayoutParams(new ViewGroup.LayoutParams(250, 60));
            llparamtwo.SetMargins(16, 20, 10, 10);

            // Read-only box showing the current category. Tapping it opens the category picker,
            // and OnRestart handles the result when the user comes back.
            EditText edtxtDisplay = new EditText(this);
            edtxtDisplay.Text = Constants.SpinnerSelectedItem;
            edtxtDisplay.LayoutParameters = llparamtwo;
            edtxtDisplay.TextSize = 20f;
            edtxtDisplay.Focusable = false;
            edtxtDisplay.Clickable = true;

            edtxtDisplay.Click += (object sender1, EventArgs e1) =>
            {
                this.StartActivity(typeof(VideoMixCategorySpinner));
            };
            _llHeadLayout.AddView(edtxtDisplay);

            var llparamthree = new LinearLayout.LayoutParams(new ViewGroup.LayoutParams(250, 60));
            llparamthree.SetMargins(10, 20, 10, 10);
            EditText edtxt = new EditText(this);
            edtxt.LayoutParameters = llparamthree;
            if (!string.IsNullOrEmpty(_searchText)) edtxt.Text = _searchText;
            else
                edtxt.Hint = "Search Mix";

            edtxt.SetTextColor(Color.Black);

            _llHeadLayout.AddView(edtxt);
            // Handled stays false so ordinary keys still reach the box. Only Enter key-down with
            // non-empty text starts a search.
            edtxt.KeyPress += (object sender1, View.KeyEventArgs e1) =>
            {
                e1.Handled = false;
                if ((e1.Event.Action == KeyEventActions.Down) && (e1.KeyCode == Keycode.Enter) && (!string.IsNullOrEmpty(edtxt.Text)))
                {
                    try
                    {
                        _searchText = edtxt.Text;
                        // The search URL is built from the feed of the current category. If no row
                        // matches, the null result throws, the catch swallows it, and no reload
                        // starts.
                        var _videoBlog = Task.Run(async () => { return await Constants.connection.Table<BlogCategoryTable>().Where(i => i.BlogCategory == selectedItem).FirstOrDefaultAsync(); }).Result;
                        // The literal two-character sequence "/n" is removed from the query. For
                        // example, query "house" gives BlogUrl&category=house&alt=rss.
                        blogUrl = _videoBlog.BlogUrl + "&" + "category=" + edtxt.Text.Replace("/n", string.Empty) + "&" + "alt=rss";
                        this.RunInBackGroundWorker();
                    }
                    catch (Exception ec) { }
                }
            };
            _OnlineShareLinearLayout.AddView(_llHeadLayout);
            if (objMovieList.Count != 0)
            {
                // Screens at least 600 px wide get a grid, narrower ones a list. In the grid,
                // landscape at 900 px or more gets 3 columns: for example, 1280 landscape gives 3,
                // 800 landscape gives 2, and any portrait width gives 2.
                if (screenWidth >= 600)
                {
                    View header = LayoutInflater.Inflate(Resource.Layout.TopRatedGrid, null);
                    gridview = header.FindViewById<GridView>(Resource.Id.gridview);
                    gridview.Adapter = new WebMediaVideoAdapater(this, objMovieList.Select(p => p.downLoad).ToList());
                    if (this.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
                    {
                        if (screenWidth >= 900)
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
                    _OnlineShareLinearLayout.AddView(header);
                }
                else
                {
                    View header = LayoutInflater.Inflate(Resource.Layout.TopratedShowList, null);
                    listView = header.FindViewById<ListView>(Resource.Id.Toprated);
                    listView.Adapter = new WebMediaVideoAdapater(this, objMovieList.Select(p => p.downLoad).ToList());
                    _OnlineShareLinearLayout.AddView(header);
                    RegisterForContextMenu(listView);
                }
            }
            else
            {
                // With no entries, a message is pushed to mid-screen by top padding of half the
                // screen height.
                LinearLayout _llheadLayout = (LinearLayout)FindViewById(Resource.Id._OnlineShareLinearLayout);
                var textView = new TextView(this);
                textView.Text = "No Download Mixes";
                textView.SetTextColor(Color.White);
                textView.Gravity = GravityFlags.Center;
                textView.SetPadding(0, dm.HeightPixels / 2, 0, 0);
                textView.SetTextSize(ComplexUnitType.Sp, 25);
                _llheadLayout.AddView(textView);
            }
            // Closes the dialog that RunInBackGroundWorker showed for this load.
            _progressDialog.Cancel();
            // Syncs selectedItem with the displayed category so a later search looks up the right
            // feed.
            selectedItem = edtxtDisplay.Text;
        }
        /// <summary>
        /// Reloads only when the spinner's text differs from the current category. For a plain
        /// category, "alt=rss" is appended to its stored BlogUrl with no query separator.
        /// </summary>
        void Spinner_SelectedItem(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            try
            {
                if (selectedItem != ((Spinner)sender).SelectedItem.ToString())
                {
                    selectedItem = ((Spinner)sender).SelectedItem.ToString();

                    var lstupdatedlist = Task.Run(async () => { return await Constants.connection.Table<BlogCategoryTable>().Where(t => t.BlogCategory == selectedItem).FirstOrDefaultAsync(); }).Result;

                    blogUrl = lstupdatedlist.BlogUrl + "alt=rss";
                    RunInBackGroundWorker();
                }
                _spinnerSelectedItemPosition = ((Spinner)sender).SelectedItemPosition;
                selectedItem = ((Spinner)sender).SelectedItem.ToString();
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Reached when returning from VideoMixCategorySpinner, among other cases. The category it
        /// stored in Constants.SpinnerSelectedItem selects the feed to reload. Any lookup failure
        /// is ignored, and the old list stays.
        /// </summary>
        protected override void OnRestart()
        {
            try
            {

                selectedItem = Constants.SpinnerSelectedItem;
                var lstupdatedlist = Task.Run(async () => { return await Constants.connection.Table<BlogCategoryTable>().Where(t => t.BlogCategory == selectedItem).FirstOrDefaultAsync(); }).Result;

                blogUrl = lstupdatedlist.BlogUrl + "alt=rss";

                RunInBackGroundWorker();
            }
            catch (Exception ex) { }
            base.OnRestart();
        }
        protected override void OnStart()
        {
            base.OnStart();
            // Starts the analytics session and a timed event for this screen. OnStop ends the
            // session.
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("OnlineShare activity", true);
        }
        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }
        protected override void OnDestroy()
        {
            // The timer lives in Constants and outlives this activity, so its handler is detached
            // here to stop it calling into a destroyed activity.
            Constants.videoMixItemDelteTimer.Elapsed -= new ElapsedEventHandler(BookMarItemkDeleteTimer);
            base.OnDestroy();
        }

        /// <summary>
        /// Each call starts a new worker, and each worker's completion rebuilds the screen. The
        /// progress dialog is created once and shown again on later loads.
        /// </summary>
        void RunInBackGroundWorker()
        {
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
                _progressDialog.Show();
        }

    }
}
