/*
 * Lists the image URLs held in Constants.SaveImages. A BackgroundWorker turns them into
 * DownloadPivot entries through DownloadManagerHelper.LoadImages while a progress dialog is shown.
 * On completion, the entries are bound to a grid on screens at least 600 dp wide, and to a list on
 * narrower ones.
 */
using System;
using Android.Content.PM;
using Android.Widget;
using Android.OS;
using Android.Text;
using Android.Content;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using OnlineVideos.Entities;
using OnlineVideos.Data;
using OnlineVideos.UI;

using System.ComponentModel;
using Android.Views;
using Android.App;
using Android.Content.Res;

namespace OnlineVideos.Control
{
    [Activity(Label = "WebMediaImage")]
    public class WebMediaImage : Activity
    {
        private ObservableCollection<DownloadPivot> download = new ObservableCollection<DownloadPivot>();

        private List<Uri> Image = new List<Uri>();
        GridView gridview;
        View _view;
        ProgressDialog _progressDialog;
        flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();
        protected override void OnCreate(Bundle bundle)
        {

            base.OnCreate(bundle);
            // The shared image list is copied now, so the background load works on a snapshot of
            // SaveImages taken when the activity was created.
            Image.AddRange(Common.Library.Constants.SaveImages);

            var bg = new BackgroundWorker();
            bg.DoWork += Worker_DoWork;

            bg.RunWorkerCompleted += worker_RunWorkerCompleted;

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

        /// <summary>
        /// Runs on a background thread and replaces download with the loaded entries. The
        /// completion handler reads download afterwards.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            download = DownloadManagerHelper.LoadImages(Image);

        }
        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }

        /// <summary>
        /// The layout is chosen by screen width in dp. For example, 1200 px at density 2.0 gives
        /// 600, which selects the grid, while 720 px at density 2.0 gives 360, which selects the
        /// list. The grid uses 3 columns in landscape and 2 in portrait.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var DisplayMetrics = this.Resources.DisplayMetrics;
            int maxWidth = ConvertPixelsToDp(DisplayMetrics.WidthPixels);
            int maxHeight = ConvertPixelsToDp(DisplayMetrics.HeightPixels);

            _view = new View(this.ApplicationContext);
            _view = LayoutInflater.Inflate(Resource.Layout.CustomListViewForWebMedia, null);

            if (maxWidth >= 600)
            {
                SetContentView(Resource.Layout.TopRatedGrid);
                gridview = FindViewById<GridView>(Resource.Id.gridview);


                // The adapter gets a new list built from download, so it holds the entries in the
                // same order as download.
                gridview.Adapter = new WebMediaVideoAdapater(this, new List<OnlineVideos.Entities.DownloadPivot>(download));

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
                var recent = FindViewById<ListView>(Resource.Id.recent);

                recent.Adapter = new WebMediaVideoAdapater(this, new List<OnlineVideos.Entities.DownloadPivot>(download));

                recent.ItemClick += OnListItemClick;

            }
            _progressDialog.Cancel();
        }
        /// <summary>
        /// Reads the tapped entry's title from download at the clicked position. Positions line up
        /// because the adapter's list was copied from download in order.
        /// </summary>
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            string ShowName = string.Empty;
             DownloadPivot data= new DownloadPivot();
            ShowName = ((ObservableCollection<DownloadPivot>)download)[e.Position].title;


        }





        /// <summary>
        /// Starts the analytics session and a timed event for this activity. OnStop ends the
        /// session.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("WebMediaImage activity", true);
        }
        protected override void OnStop()
        {

            base.OnStop();

            _flurryAgent.OnStopActivity(this);
        }

    }

}
