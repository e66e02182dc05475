/*
 * Shows a category's top chat items as a list or grid, choosing the layout from the app label and
 * the screen width in dp. OnCreate starts a BackgroundWorker whose DoWork fills objMovieList off
 * the UI thread, then shows a progress dialog. The completion handler builds the views from that
 * list and cancels the dialog. For the two Bollywood labels the adapter reads through a
 * MySimpleItemLoader that grows 24 items at a time as scrolling nears the end, while other labels
 * bind the whole list at once. Item clicks open a detail activity picked by app label, and Video
 * Mix gets a context menu that deletes an entry from the shared list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using OnlineVideos.Entities;
using OnlineVideos.Data;
using flurry;
using Common.Library;   
using Android.Util;
using System.ComponentModel;
using Xamarin;


namespace OnlineVideos.Control
{
    [Activity(Label = "GetTopTeluguChats")]
    public class GetTopTeluguChats : Activity
    {

        /// <summary>
        /// Shared by the lifecycle methods and the error handlers; OnStart and OnStop bracket its
        /// session each time the activity becomes visible.
        /// </summary>
        private FlurryAgent _flurryAgent = new FlurryAgent();
        String MovieView;
         
     
        /// <summary>
        /// Shared by the worker, the completion handler, click handling and deletion; DoWork
        /// replaces it wholesale, and view positions index into it directly.
        /// </summary>
        List<ShowList> objMovieList = new List<ShowList>();
        private ListView listView;
        private GridView gridview;
        /// <summary>
        /// Paging source used only in the Bollywood branch; it stays null for other labels, which
        /// never attach the scroll handler that reads it.
        /// </summary>
        MySimpleItemLoader _mySimpleItemLoader;
        GridChangeShowListAdapter _gridviewAdapter;
        ProgressDialog _progressDialog;
        /// <summary>
        /// Page size passed to LoadMoreItems, once when the view is bound and again on each
        /// scroll-triggered load.
        /// </summary>
        const int ItemsPerPage = 24;
        /// <summary>
        /// How close, in rows, the last visible row must come to the loaded end before the next
        /// page is requested; see the worked example in KeepScrollingInfinitely.
        /// </summary>
        const int LoadNextItemsThreshold = 6;
        /// <summary>
        /// Lock taken around each scroll-triggered load decision in KeepScrollingInfinitely.
        /// </summary>
        private readonly object _scrollLockObject = new object();
        private const string TAG = "InfiniteScroll";
        DisplayMetrics metrics;
        /// <summary>
        /// Screen size in density-independent pixels, set in worker_RunWorkerCompleted and read
        /// again by the scroll and delete handlers to tell grid from list.
        /// </summary>
        private int widthInDp, heightInDp;

        /// <summary>
        /// Category id passed to OnlineShow.GetTopChatMovies.
        /// </summary>
        int CatId = 18;
        protected override void OnCreate(Bundle bundle)
        {
            try
            {


                base.OnCreate(bundle);

                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
                // RequestWindowFeature has to run before any content is set; here SetContentView
                // happens only later, in the worker's completion handler.
                RequestWindowFeature(WindowFeatures.NoTitle);
                Window.ClearFlags(WindowManagerFlags.Fullscreen);

                // Stored globally; the completion handler later compares AppSettings.ProjectName
                // with "Video Mix" to decide whether to register the context menu.
                AppSettings.ProjectName = PackageManager.GetApplicationLabel(ApplicationInfo);
                // The fetch runs on a BackgroundWorker, and no layout is set until
                // worker_RunWorkerCompleted, so only the progress dialog is visible until the data
                // arrives.
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += Worker_DoWork;
                worker.RunWorkerCompleted += worker_RunWorkerCompleted;
                worker.RunWorkerAsync();

                // On a fresh activity the field starts null, so the first branch creates the
                // dialog; both branches then configure it the same way.
                if (_progressDialog == null)
                {

                    _progressDialog = ProgressDiaLog.createProgressDialog(this);

                    _progressDialog.Show();
                    // The back button can cancel the dialog but a tap outside it cannot;
                    // cancelling runs ProgressDialogCancel, which dismisses it.
                    _progressDialog.SetCancelable(true);

                    _progressDialog.SetCanceledOnTouchOutside(false);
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





            catch (Exception ex)
            {
                // Failures are reported to Flurry along with the device model and are not
                // rethrown.
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in TopratedShows activity:Device Name:" + Build.Model);

            }




        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Distinct drops entries that are equal under ShowList's Equals, and ToList
            // materializes the result so later code can index it by view position.
            objMovieList = OnlineShow.GetTopChatMovies(CatId).Distinct().ToList();
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Converting to dp keeps the 600 dp and 900 dp breakpoints below the same on screens
            // of any density.
            metrics = Resources.DisplayMetrics; widthInDp = ConvertPixelsToDp(metrics.WidthPixels);
            heightInDp = ConvertPixelsToDp(metrics.HeightPixels);

            if (objMovieList.Count != 0)
            {

                // Only these two labels get the paged, infinitely scrolling adapter; every other
                // label binds the full list without paging.
                if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Bollywood Cinema" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Bollywood Music")
                {

                    // A width of 600 dp or more gets a grid; a narrower screen gets a single list.
                    if (widthInDp >= 600)
                    {
                        SetContentView(Resource.Layout.TopRatedGrid);


                        gridview = FindViewById<GridView>(Resource.Id.gridview);

                        _mySimpleItemLoader = new MySimpleItemLoader(objMovieList);

                        // Only the first page of 24 is loaded up front; KeepScrollingInfinitely
                        // pulls in the later pages.
                        _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);






                        // This adapter is not kept in _gridviewAdapter; the scroll handler reads
                        // it back from gridview.Adapter for the wide case.
                        gridview.Adapter = new GridChangeShowListAdapter(this, _mySimpleItemLoader);
                        gridview.ItemClick += OnListItemClick;
                        gridview.Scroll += KeepScrollingInfinitely;

                        // Three columns only in landscape at 900 dp or wider, otherwise two.
                        // Example: 1600 px at density 2.0 is 800 dp, so even landscape gets two
                        // columns.
                        if (this.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
                        {

                            if (this.widthInDp >= 900)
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
                        SetContentView(Resource.Layout.TopratedShowList);



                        listView = FindViewById<ListView>(Resource.Id.Toprated);
                        _mySimpleItemLoader = new MySimpleItemLoader(objMovieList);

                        _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);


                        // Kept in a field because the narrow branch of KeepScrollingInfinitely
                        // notifies this instance directly.
                        _gridviewAdapter = new GridChangeShowListAdapter(this, _mySimpleItemLoader);





                        listView.Adapter = _gridviewAdapter;
                        listView.ItemClick += OnListItemClick;
                        listView.Scroll += KeepScrollingInfinitely;


                    }
                    MovieView = "Telugu Topchat movies page view";


                    // The stopwatch is read right after it starts, and that reading in
                    // milliseconds is sent as the event value keyed by MovieView.
                    var timerStopwatch = new System.Diagnostics.Stopwatch();
                    timerStopwatch.Start();
                    var actualDuration = timerStopwatch.Elapsed.TotalSeconds * 1000;
                    Insights.Track(MovieView, new Dictionary<string, string>
                    {
                        {MovieView, actualDuration.ToString()},

                    });
                    Insights.Save();


                }

                else if (widthInDp >= 600)
                {
                    SetContentView(Resource.Layout.TopRatedGrid);


                    gridview = FindViewById<GridView>(Resource.Id.gridview);
                    // Non-paged path: the whole fetched list goes into one ShowListAdapter, and no
                    // scroll handler is attached.
                    gridview.Adapter = new ShowListAdapter(this, objMovieList);
                    gridview.ItemClick += OnListItemClick;
                    if (this.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
                    {

                        if (this.widthInDp >= 900)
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

                    // Only Video Mix registers for a long-press menu; OnCreateContextMenu and
                    // OnContextItemSelected rely on this registration.
                    if (AppSettings.ProjectName == "Video Mix")
                    {
                        RegisterForContextMenu(gridview);
                    }

                }


                else
                {
                    SetContentView(Resource.Layout.TopratedShowList);

                    listView = FindViewById<ListView>(Resource.Id.Toprated);
                    listView.Adapter = new ShowListAdapter(this, objMovieList);
                    listView.ItemClick += OnListItemClick;
                    if (AppSettings.ProjectName == "Video Mix")
                    {
                        RegisterForContextMenu(listView);

                    }
                }








            }


            else
            {
                // An empty result reuses the grid layout's container to show a message, padded
                // down by half the screen height in pixels so it sits near the middle.
                SetContentView(Resource.Layout.TopRatedGrid);

                LinearLayout gridlayout = (LinearLayout)FindViewById(Resource.Id._topRatedGidLinearLayout);
                TextView txt = new TextView(this);
                txt.Text = "No movies available";
                txt.SetTextColor(Color.White);
                txt.Gravity = GravityFlags.Center;
                txt.SetPadding(0, metrics.HeightPixels / 2, 0, 0);
                txt.SetTextSize(Android.Util.ComplexUnitType.Sp, 25);
                gridlayout.AddView(txt);





            }

            // The loading dialog is cancelled in every outcome: grid, list or empty message.
            if (_progressDialog.IsShowing)
            {
                _progressDialog.Cancel();
            }
        }











        /// <summary>
        /// The division result is truncated toward zero. Example: 1080 px at density 2.625 gives
        /// 411.4, returned as 411, so that screen gets the list layout.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }

        void KeepScrollingInfinitely(object sender, AbsListView.ScrollEventArgs args)
        {
            try
            {
                // Scroll events arrive on the UI thread, and RunOnUiThread runs the action at once
                // when called there, so the views and adapters are touched on their owning thread.
                RunOnUiThread(() =>
                {
                    lock (_scrollLockObject)
                    {
                        bool shouldLoadNextItems;

				// When every fetched item is already in the adapter, the target is set past the
				// end; first plus visible can never exceed the total, so no load is requested.
				if (args.TotalItemCount == objMovieList.Count) 
				{
					shouldLoadNextItems = (args.FirstVisibleItem + args.VisibleItemCount) >= (args.TotalItemCount + LoadNextItemsThreshold);
				} 
				else 
				{
					// Otherwise a load starts once the last visible row is within 6 of the loaded
					// end. Example: 24 loaded, first visible 14, 4 visible gives 18 >= 24 - 6, so
					// the next page is requested.
					shouldLoadNextItems = (args.FirstVisibleItem + args.VisibleItemCount) >= (args.TotalItemCount - LoadNextItemsThreshold);
				}

                        if (shouldLoadNextItems)
                        {
                           
                            // A load goes ahead only when the loader reports more items and is not
                            // busy; IsBusy is raised here just before LoadMoreItems is called.
                            if (_mySimpleItemLoader.CanLoadMoreItems)
                            {


                                if (!_mySimpleItemLoader.IsBusy)
                                {

                                    // The same width test used at bind time decides whether the
                                    // grid or the list is refreshed.
                                    if (widthInDp >= 600)
                                    {

                                        _mySimpleItemLoader.IsBusy = true;
                                        Log.Info(TAG, "Requested to load more items");
                                        _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);

                                        // This wide-screen branch notifies the adapter the grid
                                        // was given in worker_RunWorkerCompleted, then redraws
                                        // with InvalidateViews on the grid.
                                        _gridviewAdapter = (GridChangeShowListAdapter)gridview.Adapter;

                                        _gridviewAdapter.NotifyDataSetChanged();
                                        gridview.InvalidateViews();

                                    }
                                    else
                                    {
                                        _mySimpleItemLoader.IsBusy = true;
                                        Log.Info(TAG, "Requested to load more items");
                                        _mySimpleItemLoader.LoadMoreItems(ItemsPerPage);

                                        // In the narrow case this is the list adapter that was
                                        // stored when the list was bound.
                                        _gridviewAdapter.NotifyDataSetChanged();
                                        listView.InvalidateViews();



                                    }



                                }


                            }
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }





        }

        /// <summary>
        /// The tapped position indexes straight into objMovieList, so the adapter's item order must
        /// match the list's order.
        /// </summary>
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            string movieTitle = string.Empty;
            try
            {

                ShowList objShowList = new ShowList();
                objShowList = objMovieList[e.Position];
                movieTitle = objShowList.Title;

                // The title is stored globally before navigation, whichever detail screen is
                // opened.
                AppSettings.MovieTitle = movieTitle;
                // Only Bollywood Cinema records an Insights event, named by language: Hindi and
                // Telugu by name, and any other language, null included, as Tamil.
                if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Bollywood Cinema")
                {
                    if (objMovieList[e.Position].Language == "Hindi")
                    {
                        MovieView = "Hindi Topchat Movie " + objMovieList[e.Position].Title + " View";
                    }
                    else if (objMovieList[e.Position].Language == "Telugu")
                    {
                        MovieView = "Telugu Topchat Movie " + objMovieList[e.Position].Title + " View";
                    }
                    else
                    {
                        MovieView = "Tamil Topchat Movie " + objMovieList[e.Position].Title + " View";
                    }
                    var timerStopwatch = new System.Diagnostics.Stopwatch();
                    timerStopwatch.Start();

                    Insights.Track(MovieView, new Dictionary<string, string>
                    {
                        {MovieView, timerStopwatch.Elapsed.TotalSeconds.ToString()},
                    });
                    Insights.Save();

                    // Detail screens receive Title and ShowId as string extras taken from the
                    // tapped entry.
                    Intent i = new Intent(this, typeof(MovieDetail));
                    i.PutExtra("Title", objShowList.Title.ToString());
                    i.PutExtra("ShowId", objShowList.ShowID.ToString());
                    StartActivity(i);




                }






                else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Kidz TV" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Animation Planet" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Bollywood Music")
                {
                    Intent i = new Intent(this, typeof(ShowDetail));
                    i.PutExtra("Title", objShowList.Title.ToString());
                    i.PutExtra("ShowId", objShowList.ShowID.ToString());
                    StartActivity(i);




                }



                else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Online Courses")
                {
                    Intent i = new Intent(this, typeof(SubjectDetail));
                    i.PutExtra("Title", objShowList.Title.ToString());
                    i.PutExtra("ShowId", objShowList.ShowID.ToString());

                    StartActivity(i);

                }



                else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "World Dance" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Fitness Tube")
                {

                    Intent i = new Intent(this, typeof(ShowVideo));
                    i.PutExtra("Title", objShowList.Title.ToString());
                    // This target gets the id under the key KEY_SHOWID rather than ShowId.
                    i.PutExtra("KEY_SHOWID", objShowList.ShowID.ToString());
                    StartActivity(i);

                }

                else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Vedic Prayers" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Story Time")
                {
                    Intent i = new Intent(this, typeof(VedicDetails));
                    i.PutExtra("Title", objShowList.Title.ToString());
                    i.PutExtra("ShowId", objShowList.ShowID.ToString());
                    // SubTitle is passed only for these two labels.
                    i.PutExtra("SubTitle", objShowList.SubTitle.ToString());

                    StartActivity(i);
                }
                else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Video Mix")
                {
                    Intent i = new Intent(this, typeof(VideoMixDetails));
                    i.PutExtra("Title", objShowList.Title.ToString());
                    i.PutExtra("ShowId", objShowList.ShowID.ToString());

                    StartActivity(i);



                }

                else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Yoga_Health")
                {
                    Intent i = new Intent(this, typeof(YogaDetails));
                    i.PutExtra("Title", objShowList.Title.ToString());
                    i.PutExtra("ShowId", objShowList.ShowID.ToString());


                    StartActivity(i);






                }

                else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Video Games")
                {
                    Intent i = new Intent(this, typeof(GameDetails));
                    i.PutExtra("Title", objShowList.Title.ToString());
                    i.PutExtra("ShowId", objShowList.ShowID.ToString());


                    StartActivity(i);






                }



                else
                {
                    // Labels not matched above fall back to ShowDetail, the same screen that Kidz
                    // TV, Animation Planet and Bollywood Music open.
                    Intent i = new Intent(this, typeof(ShowDetail));
                    i.PutExtra("Title", objShowList.Title.ToString());
                    i.PutExtra("ShowId", objShowList.ShowID.ToString());
                    StartActivity(i);
                }
                // Runs after StartActivity in every branch and logs a Flurry timed event named by
                // the title.
                _flurryAgent.LogTimedEvent(objShowList.Title, true);
            }

            catch (Exception ex)
            {
                // The error report carries the title captured so far, which is still empty if the
                // lookup itself failed.
                _flurryAgent.onError(movieTitle, ex.Message, "OnListItemClick in TopratedShows activity :Device Name:" + Build.Model);
            }

        }

        public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
        {
            try
            {

                var info = (AdapterView.AdapterContextMenuInfo)menuInfo;

                // The item id carries the list position, so OnContextItemSelected can index
                // objMovieList with item.ItemId.
                menu.Add(0, info.Position, 1, "Delete Mix");


            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, Constants.selecteditem.Title + "OnCreateContextMenu Method in TopRatedShows activity:Device Name:" + Build.Model);
            }



        }

        public override bool OnContextItemSelected(IMenuItem item)
        {
            try
            {

                RunOnUiThread(() =>
                {
                    // Example: long-pressing the third entry gives ItemId 2, so objMovieList[2] is
                    // read here and removed below.
                    var videomixId = objMovieList[item.ItemId].ShowID;
                    // RemovieShowsForvideomix takes no arguments, so the id is placed in
                    // AppSettings.ShowID before that call.
                    AppSettings.ShowID = videomixId.ToString();
                    DownloadManager.RemovieShowsForvideomix();
                    // The entry is removed from memory after the removal call, and later entries
                    // shift down by one, which the adapter rebuilt below reflects.
                    objMovieList.RemoveAt(item.ItemId);
                    if (objMovieList.Count != 0)
                    {
                        if (widthInDp >= 600)
                        {
                            gridview = FindViewById<GridView>(Resource.Id.gridview);
                            // A new ShowListAdapter is bound instead of notifying the old one, so
                            // the view redraws from the shortened list.
                            gridview.Adapter = new ShowListAdapter(this, objMovieList);

                        }

                        else
                        {


                            listView = FindViewById<ListView>(Resource.Id.Toprated);
                            listView.Adapter = new ShowListAdapter(this, objMovieList);
                        }

                    }
                    else
                    {
                        // After the last mix is deleted, the grid layout replaces the current
                        // content so that a hint message can be shown.
                        SetContentView(Resource.Layout.TopRatedGrid);

                        LinearLayout gridlayout = (LinearLayout)FindViewById(Resource.Id._topRatedGidLinearLayout);
                        TextView txt = new TextView(this);
                        txt.Text = "Create new video mix by click '+' icon on the menu Tab right of here.";
                        txt.SetTextColor(Color.White);
                        txt.Gravity = GravityFlags.Center;
                        txt.SetPadding(0, Resources.DisplayMetrics.HeightPixels / 2, 0, 0);
                        txt.SetTextSize(Android.Util.ComplexUnitType.Sp, 25);
                        gridlayout.AddView(txt);



                    }

                });



            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, Constants.selecteditem.Title + "OnContextItemSelected Method in TopRatedShows activity:Device Name:" + Build.Model);
            }
            // Returns true whether or not the deletion threw, which marks the menu selection as
            // handled.
            return true;
        }







        /// <summary>
        /// Each time the activity becomes visible, the Flurry session starts and a page view and a
        /// timed event are logged; OnStop ends the session.
        /// </summary>
        protected override void OnStart() 
        {
            base.OnStart();


            _flurryAgent.OnStartActivity(this);

            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setLogEvents(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.LogTimedEvent("TopratedShows activity", true);


        }

        protected override void OnStop() 
        {
            base.OnStop();

            _flurryAgent.OnStopActivity(this);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Cancels the dialog if it is still showing when the activity is destroyed, for
            // example when the user leaves before loading finishes.
            if (_progressDialog.IsShowing)
            {
                _progressDialog.Cancel();
            }
        }

        /// <summary>
        /// Cancel listener for the progress dialog; it keeps the context and activity it is given,
        /// but OnCancel uses only the dialog and dismisses it.
        /// </summary>
        public class ProgressDialogCancel : Java.Lang.Object, IDialogInterfaceOnCancelListener
        {

            private Context _context;
            readonly Activity _activity;

            public ProgressDialogCancel(Context context, Activity activity)
            {

                _context = context;

                this._activity = activity;

            }

            public void OnCancel(IDialogInterface dialog)
            {

                dialog.Dismiss();

            }

        }





    }
}
