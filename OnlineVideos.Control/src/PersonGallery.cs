/*
 * Shows a grid of gallery images for the person whose id arrives in the "PersonId" intent extra,
 * and opens a full-image view when one is tapped. OnCreate starts a BackgroundWorker and shows a
 * progress dialog. Worker_DoWork fills objMovieList from ShowCastManager, and
 * worker_RunWorkerCompleted then picks one of three layouts from the list's size and the network
 * state. The list is shared by the worker, the completion handler and the click handler, which
 * indexes it by grid position. Failures in each step are reported to the Flurry agent along with
 * the device model, not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Xml.XPath;
using Java.IO;
using Java.Text;
using Java.Util;
using Android;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Uri = Android.Net.Uri;
using Android.Util;
using Android.Net;
using OnlineVideos.Entities;
using OnlineVideos.Data;
using Xamarin;

//Flurry Namespace
using flurry;

namespace OnlineVideos.Control
{
    [Activity(Label = "Gallery", Theme="@style/TitleTheme")]
    public class PersonGallery : Activity
    {
        /// <summary>
        /// Worker_DoWork replaces this list as a whole. Because it starts empty, the count check in
        /// worker_RunWorkerCompleted sees zero items if loading fails before the assignment.
        /// </summary>
        private List<OnlineVideos.Entities.GalleryImageInfo> objMovieList = new List<OnlineVideos.Entities.GalleryImageInfo>();
        private GridView gridview;
        FlurryAgent _flurryAgent = new FlurryAgent();
        private ProgressDialog _progressDialog;

        protected override void OnCreate(Bundle bundle)
        {
          
            base.OnCreate(bundle);
            try
            {
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);

                // The image list is fetched off the UI thread, and the completion handler builds
                // the visible layout. Until it runs, only the progress dialog and, for the
                // matching labels, the custom title are shown.
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new System.ComponentModel.DoWorkEventHandler(Worker_DoWork);
                worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                worker.RunWorkerAsync();
                // An existing dialog on this instance is reused instead of creating a second one.
                if (_progressDialog == null)
                {
                    _progressDialog = ProgressDiaLog.createProgressDialog(this);
                    _progressDialog.Show();
                }
                else
                {
                    _progressDialog.Show();
                }
                // These dp sizes, and the font and colour strings read below, are not used further
                // in this method.
                DisplayMetrics metrics = this.Resources.DisplayMetrics;
                int width = ConvertPixelsToDp(metrics.WidthPixels);
                int height = ConvertPixelsToDp(metrics.HeightPixels);

                PersonGallery ActivityRes;
                ActivityRes = this;
                string TypeFaceTextFont = ActivityRes.GetString(Resource.String.TextFontType);
                string DetailHeaderTitleFont = ActivityRes.GetString(Resource.String.DetailHeaderTitleFont);
                string TextColor = ActivityRes.GetString(Resource.String.MessageTextColor);
                string TextHeaderColor = ActivityRes.GetString(Resource.String.HeaderTitleFontColor);

                Typeface TextFont = Typeface.CreateFromAsset(Application.Context.Assets, TypeFaceTextFont);
                string TopMovieTitle = this.Intent.GetStringExtra("PersonId");
                string PersonName = Intent.GetStringExtra("PersonName");
                // A custom title bar carrying the person's name is set up here only for the two
                // listed application labels. Other labels get no title layout, and no content view
                // until the worker completes.
                if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo).ToString() == "Kidz TV" || this.PackageManager.GetApplicationLabel(this.ApplicationInfo).ToString().Equals("Kids TV") == true)
                {
                    // Android requires a window feature to be requested before SetContentView, and
                    // SetFeatureInt to follow it, so these three calls must keep this order.
                    RequestWindowFeature(WindowFeatures.CustomTitle);
                    SetContentView(Resource.Layout.ShowPersonGallery);
                    Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);
                    Typeface fontFace = Typeface.CreateFromAsset(Application.Context.Assets, DetailHeaderTitleFont);
                    TextView headerTitle = (TextView)FindViewById(Resource.Id.Title);
                    headerTitle.Text = PersonName;
                    headerTitle.SetTypeface(fontFace, TypefaceStyle.Normal);
                    headerTitle.SetTextColor(Android.Graphics.Color.ParseColor(TextHeaderColor));
                }
            }
            catch (Exception ex)
            {
                // Any exception in setup is logged with the device model and swallowed, so the
                // activity stays open.
                _flurryAgent.onError(ex.Message, ex.StackTrace, "PersonGallery activity: Device Name:" + Build.Model);
            }
      
        }
        /// <summary>
        /// Runs on a worker thread and reads the same "PersonId" extra that OnCreate uses.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string PersonID = this.Intent.GetStringExtra("PersonId");
                string PersonName = this.Intent.GetStringExtra("PersonName");
                // The completion handler and the click handler both read the list assigned here.
                objMovieList = ShowCastManager.GetGalleryImageList(PersonID);
                _progressDialog.Cancel();
            }
            catch (Exception ex)
            {
                // On failure the dialog is dismissed and objMovieList stays empty, so the "No
                // Gallery available" branch is shown.
                _progressDialog.Cancel();
                _flurryAgent.onError(ex.Message, ex.StackTrace, "Worker_DoWork method in PersonGallery activity: Device Name:" + Build.Model);
            }
        }

        /// <summary>
        /// Chooses the layout in a fixed priority. An empty list shows the no-gallery message even
        /// when offline, and only a non-empty list is checked against the active network. Each
        /// branch loads a banner ad into its layout's adView.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                DisplayMetrics metrics = this.Resources.DisplayMetrics;
                int intwidth = ConvertPixelsToDp(metrics.WidthPixels);
                int intheight = ConvertPixelsToDp(metrics.HeightPixels);
                // ActiveNetworkInfo is null when no network is active, which the second branch
                // tests before reading IsConnected.
                ConnectivityManager connectionManager = (ConnectivityManager)GetSystemService(ConnectivityService);
                NetworkInfo networkInfo = connectionManager.ActiveNetworkInfo;
                PersonGallery ActivityRes;
                ActivityRes = this;
                string TypeFaceTitle = ActivityRes.GetString(Resource.String.TitleFont);
                string TypeFaceTextFont = ActivityRes.GetString(Resource.String.TextFontType);
                string TextColor = ActivityRes.GetString(Resource.String.MessageTextColor);
                string TextHeaderColor = ActivityRes.GetString(Resource.String.HeaderTitleFontColor);

                Typeface TextFont = Typeface.CreateFromAsset(Application.Context.Assets, TypeFaceTextFont);
                // For an empty result, the text view of the list layout shows an empty-state
                // message in the configured message colour and font.
                if (objMovieList.Count == 0)
                {
                    SetContentView(Resource.Layout.TopratedShowLists);
                    Android.Gms.Ads.AdView mAdView = FindViewById<Android.Gms.Ads.AdView>(Resource.Id.adView);
                    Android.Gms.Ads.AdRequest adRequest = new Android.Gms.Ads.AdRequest.Builder().Build();
                    mAdView.LoadAd(adRequest);
                    TextView Emptyview = (TextView)FindViewById(Resource.Id.textview);
                    Emptyview.Text = "No Gallery available";
                    Emptyview.SetTextColor(Android.Graphics.Color.ParseColor(TextColor));
                    Emptyview.SetTypeface(TextFont, TypefaceStyle.Normal);
                }
                else if (networkInfo != null && networkInfo.IsConnected)
                {

                    // For a non-empty list while connected, the grid adapter gets the same list
                    // instance that OnListItemClick indexes, so grid positions match list indexes.
                    SetContentView(Resource.Layout.TabGrid);
                    Android.Gms.Ads.AdView mAdView = FindViewById<Android.Gms.Ads.AdView>(Resource.Id.adView);
                    Android.Gms.Ads.AdRequest adRequest = new Android.Gms.Ads.AdRequest.Builder().Build();
                    mAdView.LoadAd(adRequest);
                    gridview = FindViewById<GridView>(Resource.Id.gridview);
                    gridview.ItemClick += OnListItemClick;
                    gridview.Adapter = new ShowPersonGalleryAdapter(this, objMovieList);

                }
                else
                {
                    // For a non-empty list with no connection, a connection message is shown
                    // instead of the grid.
                    SetContentView(Resource.Layout.TopratedShowLists);
                    Android.Gms.Ads.AdView mAdView = FindViewById<Android.Gms.Ads.AdView>(Resource.Id.adView);
                    Android.Gms.Ads.AdRequest adRequest = new Android.Gms.Ads.AdRequest.Builder().Build();
                    mAdView.LoadAd(adRequest);
                    TextView Emptyview = (TextView)FindViewById(Resource.Id.textview);
                    Emptyview.Text = "Internet connnection not available";
                    Emptyview.SetTextColor(Android.Graphics.Color.ParseColor(TextColor));
                    Emptyview.SetTypeface(TextFont, TypefaceStyle.Normal);
                }
                _progressDialog.Cancel();
            }
            catch (Exception ex)
            {
                _progressDialog.Cancel();
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in PersonGallery activity: Device Name:" + Build.Model);
            }
        }

        /// <summary>
        /// Opens the full-image activity for the tapped entry. Its Gallcount is passed as
        /// "ImageNo", which PersonGalleryFullImage treats as a one-based position.
        /// </summary>
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            int positionId = 0;
            try
            {
                GalleryImageInfo item = new GalleryImageInfo();
                // e.Position is a valid index here because the adapter was built from this same
                // list.
                item = objMovieList[e.Position];
                // positionId is declared outside the try so the error message can include the
                // person id if starting the activity fails.
                positionId = item.PersonID;
                Intent videoDetail = new Intent(this, typeof(PersonGalleryFullImage));
                videoDetail.PutExtra("ImageNo", item.Gallcount.ToString());
                // The key here is "PersonID", which differs in case from the "PersonId" extra this
                // activity reads itself.
                videoDetail.PutExtra("PersonID", item.PersonID.ToString());
                this.StartActivity(videoDetail);
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, positionId + "OnListItemClick in PersonGallery activity: Device Name:" + Build.Model);
            }

        }
        /// <summary>
        /// Divides raw pixels by the display density and truncates. For example, 1080 px at density
        /// 3.0 gives 360 dp, and 1081 px gives 360.33, returned as 360.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
        {
            float dp = pixelValue / this.Resources.DisplayMetrics.Density;
            return (int)dp;
        }

        /// <summary>
        /// Starts the Flurry session for this activity, logs a page view and starts a timed event
        /// named after the activity.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("PersonGallery activity", true);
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
