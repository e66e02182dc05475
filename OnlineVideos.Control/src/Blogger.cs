/*
 * Shows a person's blog posts as a list. OnCreate starts a BackgroundWorker and shows a progress
 * dialog. The worker looks up the "Blog" social-feed row for the PersonId intent extra, keeps its
 * FeedLink in Constants.Bloggeid and reads the RSS posts into objMovieList. On completion, back on
 * the UI thread, the layout is set, a FacebookListAdapter is bound to a copy of the posts, and the
 * dialog is closed.
 */
using System;
using System.Collections.Generic;
using OnlineVideos.Library;
using Common.Library;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.OS;
using System.ComponentModel;
using System.Collections.ObjectModel;
using OnlineVideos.Control;
using flurry;
using System.Threading.Tasks;

namespace OnlineVideos.Control
{
    [Activity(Label = "Blogger")]
	public class Blogger : Activity
	{
		private ListView listView;
		private GridView gridview;
        /// <summary>
        /// Starts empty, so the screen shows an empty list when the worker fails before replacing
        /// it.
        /// </summary>
        ObservableCollection<FeedItem> objMovieList = new ObservableCollection<FeedItem>();
		private global::Android.App.ProgressDialog _progressDialog;

        private flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();
		
        protected override void OnCreate (Bundle bundle)
		{
            try
            {
                base.OnCreate(bundle);
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);

                RequestWindowFeature(WindowFeatures.NoTitle);
			Window.ClearFlags(WindowManagerFlags.Fullscreen);
			AppSettings.ProjectName = PackageManager.GetApplicationLabel (ApplicationInfo);

			BackgroundWorker wc = new BackgroundWorker();
			wc.DoWork += new DoWorkEventHandler(Worker_DoWork);
			wc.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
			wc.RunWorkerAsync();

			// The completion handler is posted to this UI thread and cannot run before OnCreate
			// returns, so the dialog already exists when worker_RunWorkerCompleted cancels it.
			if (_progressDialog == null)
			{
				_progressDialog = ProgressDiaLog.createProgressDialog (this);
				_progressDialog.Show ();
			}
			else
			{
				_progressDialog.Show ();
			}
             }
            catch (Exception e)//Here we are handling exception which comes at run time
            {
                // Errors are sent to the flurry agent with the device model instead of being
                // rethrown.
                _flurryAgent.onError(e.Message, e.StackTrace, "OnCreate method in TopratedShows activity:Device Name:"+ Android.OS.Build.Model);
            }

        }
		private void Worker_DoWork (object sender, DoWorkEventArgs e)
		{
			// Constants.Bloggeid (the person's blog, as AddCelebrity saved it) is used as the host name, and alt=rss asks for the posts as RSS.
			int personId = int.Parse(Intent.GetStringExtra("PersonId"));
			// Result blocks only the worker thread. With no matching row, FirstOrDefaultAsync
			// yields null and reading FeedLink throws; the worker then ends with objMovieList
			// still empty.
			Constants.Bloggeid = Task.Run(async () => await Constants.connection.Table<OnlineVideos.Entities.Phone_SocialFeed>().Where(i => i.PersonId == personId && i.FeedType == "Blog").FirstOrDefaultAsync()).Result.FeedLink;
			objMovieList=Facebookfeeds.Facebookfeeds1(@"http://"+Constants.Bloggeid+"/feeds/posts/default?alt=rss");
		}

		private void worker_RunWorkerCompleted (object sender, RunWorkerCompletedEventArgs e)
		{
				// The layout is set only now, so until the posts arrive the screen shows just the
				// progress dialog.
				SetContentView (Resource.Layout.TopratedShowList);
				listView = FindViewById <ListView> (Resource.Id.Toprated);
            listView.Adapter = new FacebookListAdapter(this, new List<OnlineVideos.Library.FeedItem>(objMovieList));
				_progressDialog.Cancel ();
		}
	}
}
