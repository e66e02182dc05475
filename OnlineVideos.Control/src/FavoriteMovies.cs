/*
 * Shows the user's favourite movies as a list on narrow screens or a grid on wide ones, and opens
 * a movie when one is tapped. OnCreate starts a BackgroundWorker and shows a progress dialog. The
 * worker's completion handler runs back on the UI thread: it loads the favourites, picks a layout
 * by screen width in dp, binds ShowListAdapter and closes the dialog. Item clicks index into
 * objFavoritesList, so this field must stay the same list the adapter was given. Lifecycle
 * overrides open and close a Flurry session.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Content;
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
    [Activity(Label = "Favorite Movies")]
    public class FavoriteMovies : Android.App.Activity
    {
        string MovieView;
        private ListView listView;
        /// <summary>
        /// Filled by the worker and again by the completion handler; its positions match the
        /// adapter positions, which OnListItemClick relies on.
        /// </summary>
        private List<ShowList> objFavoritesList = new List<ShowList>();
        GridView gridview;
        private FlurryAgent _flurryAgent = new FlurryAgent();
        /// <summary>
        /// Created once in OnCreate; the completion handler and OnDestroy close it only if it is
        /// still showing.
        /// </summary>
        private ProgressDialog _progressDialog;
        Stopwatch stopwatch;

        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);

                if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Video Mix")
                {
                    // The custom title is requested before any content view is set, because
                    // Android accepts window features only before content is added; the title
                    // layout itself is filled in after the worker completes.
                    this.RequestWindowFeature(WindowFeatures.CustomTitle);
                }

                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);

               
                var w1 = new BackgroundWorker();
                w1.DoWork += new DoWorkEventHandler(Worker_DoWork);
                w1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                // The completion handler is posted back to the UI thread, so it runs only after
                // OnCreate returns; the dialog shown below is up before the handler tries to close
                // it.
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
                // A failure here is only reported to Flurry; the activity stays open with whatever
                // view it already has.
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in TopratedShows activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs off the UI thread. An exception here does not reach any catch in this class but
            // is handed to the completion handler, which reads the favourites again anyway.
            objFavoritesList = FavoritesManager.GetFavoriteByMovie(LinkType.Movies);
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                DisplayMetrics displaymetrics = this.Resources.DisplayMetrics;
                int height = (int)(displaymetrics.HeightPixels);
                int width = displaymetrics.WidthPixels;
                // Pixels become dp so the layout choice does not depend on density: 1200 px at
                // density 2.0 gives 600 dp and the grid, while 1080 px at density 3.0 gives 360 dp
                // and the list.
                int widthInDp = ConvertPixelsToDp(width);
                int heightInDp = ConvertPixelsToDp(height);
                Context context = this;
                string TextFontType = context.GetString(Resource.String.TextFontType);
                string MessageColor = context.GetString(Resource.String.MessageTextColor);
                Typeface BodyFont = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, TextFontType);

                // Reloaded on the UI thread; both the adapter and OnListItemClick use this result.
                objFavoritesList = FavoritesManager.GetFavoriteByMovie(LinkType.Movies);
                if (objFavoritesList.Count == 0)
                {
                    // At 600 dp or wider an empty-grid layout is used, otherwise the list's empty
                    // layout; each must contain a TextView with id textview for the message below.
                    if (widthInDp >= 600)
                    {
                        SetContentView(Resource.Layout.TabGridEmpty);
                    }
                    else
                    {
                        SetContentView(Resource.Layout.TopratedShowLists);
                    }

                    TextView textview = (TextView)FindViewById(Resource.Id.textview);
                    textview.Text = "No movies available";
                    textview.SetTypeface(BodyFont, TypefaceStyle.Normal);
                    textview.SetTextColor(Color.ParseColor(MessageColor));
                }
                else
                {                    

                    if (widthInDp >= 600)
                    {
                        SetContentView(Resource.Layout.TabGrid);
                        this.gridview = FindViewById<GridView>(Resource.Id.gridview);
                        gridview.Adapter = new ShowListAdapter(this, objFavoritesList);
                        gridview.ItemClick += OnListItemClick;
                        // Landscape at 900 dp or more gets 3 columns, e.g. 1920 px at density 2.0
                        // is 960 dp; landscape below 900 dp and every portrait width get 2.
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
                        this.listView = FindViewById<ListView>(Resource.Id.recent);
                        listView.Adapter = new ShowListAdapter(this, objFavoritesList);
                        listView.ItemClick += OnListItemClick;
                    }
                }

                // Only for the app label that requested the custom title in OnCreate: installs
                // Detail_title as that title and styles its Title view.
                if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Video Mix")
                {
                    this.Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);
                    var titlefeature = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, "tahoma.ttf");
                    var headertitle = FindViewById<TextView>(Resource.Id.Title);
                    headertitle.Text = "Favorites";
                    headertitle.SetTypeface(titlefeature, TypefaceStyle.Normal);
                    string HeaderTitleColor = context.GetString(Resource.String.HeaderTitleFontColor);
                    headertitle.SetTextColor(Color.ParseColor(HeaderTitleColor));
                }


                // Closed only after the views are built; an exception above skips this, leaving
                // the dialog for OnDestroy to close.
                if (_progressDialog.IsShowing)
                {
                    _progressDialog.Cancel();
                }

            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in FavoriteMovies activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        private int ConvertPixelsToDp(float pixelValue)
        {
            // The cast truncates toward zero, so 1199 px at density 2.0 is 599 dp and falls just
            // under the 600 dp grid threshold.
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }


        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            ShowList objShowList = new ShowList();
            // e.Position is the adapter position, valid only while objFavoritesList is the list
            // the adapter was built on.
            objShowList = objFavoritesList[e.Position];
            objShowList.Title = objFavoritesList[e.Position].Title;
            Intent intent;
            // Video Mix opens PlayMixVideos and other labels open MovieDetail; both get Title and
            // ShowId as string extras.
            if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Video Mix")
            {
                intent = new Intent(this, typeof(PlayMixVideos));
            }
            else
            {
                intent = new Intent(this, typeof(MovieDetail));
            }

            intent.PutExtra("Title", objShowList.Title.ToString());
            intent.PutExtra("ShowId", objShowList.ShowID.ToString());

            StartActivity(intent);

            // A Flurry timed event is named by the movie title; the Insights event below uses a
            // key built from the same title.
            _flurryAgent.LogTimedEvent(objShowList.Title, true);
            MovieView = "Favorite movie " + objFavoritesList[e.Position].Title + " View";
            stopwatch = new Stopwatch();
            stopwatch.Start();
            double mSecs = stopwatch.Elapsed.TotalSeconds * 1000;
            Xamarin.Insights.Track(MovieView, new Dictionary<string, string> { { MovieView, mSecs.ToString() } });
            Xamarin.Insights.Save();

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
            _flurryAgent.LogTimedEvent("FavoriteMovies activity", true);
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
            if (_progressDialog.IsShowing)
            {
                _progressDialog.Cancel();
            }
        }

    }
}
