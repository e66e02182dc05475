/*
 * Loads show links of type LinkType.VIDEO that match AppSettings.SearchText through SearchManager,
 * then lists them. OnCreate only starts a BackgroundWorker and a progress dialog. No layout is set
 * until worker_RunWorkerCompleted picks one of three, based on the result count and the screen
 * width, and binds FavoritesSongsListAdapter to objFavoriteVideos. Tapping a result stores it in
 * Constants.selecteditem, stops any shared media player, saves it to history and opens a player
 * when a network is connected. Errors go to FlurryAgent.onError with the method name and device
 * model and are not rethrown.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using OnlineVideos.Data;
using OnlineVideos.Entities;
using OnlineVideos.Control;
using Android.Text;
using Android.Text.Style;
using Android.Graphics;
using Android.Gms.Common.Apis;
using Android.Gms;
using Android.Net;
using Android.Gms.Ads;
using Android.Util;
using flurry;
using Common.Library;
namespace OnlineVideos.Control
{
    [Activity(Label = "VideosSearchList")]
    public class VideosSearchList : Activity
    {

        FlurryAgent _flurryAgent = new FlurryAgent();
        /// <summary>
        /// Starts as an empty list, which is what the completion handler sees if the search throws.
        /// It is also the list both adapters read and OnListItemClick indexes by position.
        /// </summary>
        List<ShowLinks> objFavoriteVideos = new List<ShowLinks>();
        GridView gridview;
        ListView listview;
        private ProgressDialog _progressDialog;

        /// <summary>
        /// Until the worker completes, the activity has no content view; only the progress dialog
        /// is on screen.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
               base.OnCreate(bundle);
               _flurryAgent.setLogEnabled(true);
               _flurryAgent.setReportLocation(true);


                var worker = new System.ComponentModel.BackgroundWorker();
                worker.DoWork += new System.ComponentModel.DoWorkEventHandler(Worker_DoWork);
                worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);


                // The dialog is shown right after the worker starts, and the completion handler,
                // posted back to this UI thread, cancels it.
                worker.RunWorkerAsync();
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

            catch (Exception exc)
            {
                _flurryAgent.onError(exc.Message, exc.StackTrace, "OnCreate method in VideosSearchList activity:Device Name:" + Android.OS.Build.Model);
            }
        }


       void Worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
       {
           try
           {
               // Runs off the UI thread and only replaces the field; the views are built after
               // this returns.
               objFavoriteVideos = OnlineVideos.Data.SearchManager.GetShowsLinksBySearch(AppSettings.SearchText, LinkType.VIDEO);
              
           }
           catch (Exception exc)
           {
               // Because the exception is caught here, the completion handler still runs with
               // whatever objFavoriteVideos held before, which in a new activity instance is the
               // initial empty list.
               _flurryAgent.onError(exc.Message, exc.StackTrace, "Worker_DoWork method in VideosSearchList activity: Device Name:" + Android.OS.Build.Model);
           }
       }

       /// <summary>
       /// Runs on the UI thread after the search and chooses the layout: no results give a message,
       /// a width of 600 dp or more gives a grid, and anything narrower gives a list.
       /// </summary>
       void worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
       {
           try
           {
               
               //====define default font and color=================
               var activity = this;
               string textFontType = activity.GetString(Resource.String.TextFontType);
               var textfont = Android.Graphics.Typeface.CreateFromAsset(Android.App.Application.Context.Assets, textFontType);
               string messageTextColor = activity.GetString(Resource.String.MessageTextColor);


               DisplayMetrics metrics = Resources.DisplayMetrics;
               // For example, a 1080 px wide phone at density 3.0 is 360 dp and gets the list,
               // while a 1920 px wide tablet at density 2.0 is 960 dp and gets the grid.
               int widthInDp = ConvertPixelsToDp(metrics.WidthPixels);
               int heightInDp = ConvertPixelsToDp(metrics.HeightPixels);
               if (objFavoriteVideos.Count == 0)
               {
                   this.SetContentView(Resource.Layout.TopratedShowLists);
                   AdView mAdView = FindViewById<AdView>(Resource.Id.adView);
                   Android.Gms.Ads.AdRequest adRequest = new Android.Gms.Ads.AdRequest.Builder().Build();
                   mAdView.LoadAd(adRequest);
                   TextView tvResultVideos = (TextView)FindViewById(Resource.Id.textview);
                   tvResultVideos.Text = "No videos available";
                   tvResultVideos.SetTextColor(Color.ParseColor(messageTextColor));
                   tvResultVideos.SetTypeface(textfont, TypefaceStyle.Normal);
               }
               else if (widthInDp >= 600)
               {
                   this.SetContentView(Resource.Layout.TabGrid);
                   AdView mAdView = FindViewById<AdView>(Resource.Id.adView);
                   Android.Gms.Ads.AdRequest adRequest = new Android.Gms.Ads.AdRequest.Builder().Build();
                   mAdView.LoadAd(adRequest);
                   gridview = FindViewById<GridView>(Resource.Id.gridview);
                   gridview.Adapter = new FavoritesSongsListAdapter(this, objFavoriteVideos);
                   gridview.ItemClick += OnListItemClick;
                   // In landscape the grid has 3 columns at 900 dp or wider and 2 below that;
                   // portrait has 2. A screen 1200 px wide at density 2.0 is 600 dp, so in
                   // landscape it gets 2 columns, while the 960 dp example gets 3.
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
                   AdView mAdView = FindViewById<AdView>(Resource.Id.adView);
            AdRequest adRequest = new AdRequest.Builder().Build();
                   mAdView.LoadAd(adRequest);
                   //====defined the list controls==============
                   listview = FindViewById<ListView>(Resource.Id.recent);
                   listview.Adapter = new FavoritesSongsListAdapter(this, objFavoriteVideos);
                   // Only the list layout registers for a context menu, so long presses on the
                   // grid raise no menu.
                   RegisterForContextMenu(listview);
                   listview.ItemClick += OnListItemClick;

               }
               //======disabling the progress dialog===========
               _progressDialog.Cancel();
           }
           catch (Exception exc)
           {
               _flurryAgent.onError(exc.Message, exc.StackTrace, "worker_RunWorkerCompleted method in VideosSearchList activity: Device Name:" + Android.OS.Build.Model);
           }
       }

        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }
        // function to item click.
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            ShowLinks objShowLinks = new ShowLinks();
            // The selection is stored in the shared Constants.selecteditem, which the following
            // lines read. e.Position indexes objFavoriteVideos directly, because both adapters
            // wrap that same list.
            Constants.selecteditem = objFavoriteVideos[e.Position];
            // A player already held in Constants.mediaPlayer is stopped and its status set to
            // "play" before another video opens.
            if (Constants.mediaPlayer != null)
            {
                Constants.mediaPlayer.Stop();
                Constants.mediaPlayerStatus = "play";
            }
            History objHistory = new History();
            // History is saved before the network check, so the item is recorded even when no
            // player is started.
            objHistory.SaveVideoHistory(Constants.selecteditem.ShowID.ToString(), Constants.selecteditem.Title, Constants.selecteditem.LinkUrl);
            ConnectivityManager connectivityManager = (ConnectivityManager)GetSystemService(Context.ConnectivityService);
            // ActiveNetworkInfo is null when no network is active, so it is tested for null before
            // IsConnected is read.
            NetworkInfo activeConnection = connectivityManager.ActiveNetworkInfo;
            // Only the device model "MB860" opens VideoPlayer, with the show id as KEY_SHOWID;
            // every other model opens SearchPlayer, which gets no extras here. The two branches
            // also show different offline messages.
            if (Android.OS.Build.Model.Equals(("MB860")))
            {
                if ((activeConnection != null) && activeConnection.IsConnected)
                {
                          Intent intent = new Intent(this,typeof(VideoPlayer));
                  intent.PutExtra("KEY_SHOWID", Constants.selecteditem.ShowID.ToString());
                     StartActivity(intent);
                }
                else
                {
                    Toast.MakeText(this, "No Internet Connnection Available", ToastLength.Long).Show();
                }
            }
            else
            {
                if ((activeConnection != null) && activeConnection.IsConnected)
                {
                    
                    Intent intent = new Intent(this, typeof(SearchPlayer));
                    StartActivity(intent);
                }
                else
                {
                    Toast toast = Toast.MakeText(this,"Internet connection not available", ToastLength.Long);
                    toast.SetGravity(GravityFlags.Center, 0, 0);
                    toast.Show();
                }
            }
          
        }

        private void SendAudioCommand(string action)
        {
            // Builds an implicit intent from the action string alone and starts whatever service
            // resolves it.
            var intent = new Intent(action);
            StartService(intent);
        }


        // Create context menu on long click on list items
        public override void OnCreateContextMenu(IContextMenu menu, View v,
                                        IContextMenuContextMenuInfo menuInfo)
        {
            try
            {
                // The cast matches long presses on the registered ListView. info.Position becomes
                // the menu item id, with group 0 and order 1, so the chosen item's id is the row
                // position.
                AdapterView.AdapterContextMenuInfo info = (AdapterView.AdapterContextMenuInfo)menuInfo;

                // Add menu items
                menu.Add(0, info.Position, 1, "add to Favorite");

            }
            catch (Exception exc)
            {
                _flurryAgent.onError(exc.Message, exc.StackTrace, Constants.selecteditem.Title + "OnCreateContextMenu Method in VideosSearchList activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Logs a page view and a timed event named "VideoSearchList activity"; OnStop pairs
            // OnStopActivity with the OnStartActivity call here.
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("VideoSearchList activity", true);
        }

        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }

    }
}
