/*
 * Lists one person's Facebook feed inside the Facebook tab of CelebrityDetail. A BackgroundWorker
 * loads the person's stored feed link from the shared Constants.connection and turns it into feed
 * items with Facebookfeeds1, while a progress dialog is shown. Once the worker completes, the list
 * layout is set and bound to FacebookListAdapter, and the dialog is closed. The connection must
 * already be open, as ShowCelebrity does in its OnCreate.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using OnlineVideos.Library;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Common.Library;
using OnlineVideos.Entities;
using System.Threading.Tasks;

namespace OnlineVideos.Control
{
    [Activity(Label = "Facebook")]
    public class Facebook : Activity
    {
        ObservableCollection<FeedItem> objMovieList = new ObservableCollection<FeedItem>();
        private flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();

        ListView listView;
        GridView gridview;
        private ProgressDialog _progressDialog;
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                // Setup Flurry Agent
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);

                RequestWindowFeature(WindowFeatures.NoTitle);
                Window.ClearFlags(WindowManagerFlags.Fullscreen);

                // Stores the app label in shared settings for other code to read.
                Common.Library.AppSettings.ProjectName = this.PackageManager.GetApplicationLabel(this.ApplicationInfo);

                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                // The dialog is created and shown right after the worker starts, and the completed
                // handler cancels it; on a fresh create _progressDialog is null, so the first
                // branch runs.
                worker.RunWorkerAsync();

                if (_progressDialog == null)
                {
                    _progressDialog = ProgressDiaLog.createProgressDialog(this);

                    _progressDialog.Show();
                }
                else
                    _progressDialog.Show();



            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in TopratedShows activity:Device Name:" + Android.OS.Build.Model);

            }
        }



        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The person's Facebook feed, as AddCelebrity saved it.
            int personId = int.Parse(Intent.GetStringExtra("PersonId"));
            // Takes the first row with this PersonId and the feed type spelled "FaceBook"; if none
            // matches, reading FeedLink throws and objMovieList keeps its empty collection.
            objMovieList = Facebookfeeds.Facebookfeeds1(Task.Run(async () => await Constants.connection.Table<Phone_SocialFeed>().Where(i => i.PersonId == personId && i.FeedType == "FaceBook").FirstOrDefaultAsync()).Result.FeedLink);
        }
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            SetContentView(Resource.Layout.TopratedShowList);
            listView = FindViewById<ListView>(Resource.Id.Toprated);

            // Copies the collection into a List for the adapter.
            listView.Adapter = new FacebookListAdapter(this, new List<FeedItem>(objMovieList));

            _progressDialog.Cancel();

        }

    }



}
