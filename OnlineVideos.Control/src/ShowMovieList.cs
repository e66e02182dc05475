/*
 * Loads the quizzes for one show on a background worker, then shows them as a grid or a list once
 * loading completes, and opens the quiz detail screen when one is tapped. OnCreate starts the
 * worker and shows a progress dialog. Worker_DoWork replaces the shared objQuizList field, and
 * worker_RunWorkerCompleted reads that field to pick a layout. The chosen quiz is passed on
 * through AppSettings static fields, not as intent extras. ShowQuizAdapter binds each QuizList to
 * a row showing its name and a rating image.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Text;
using System.Collections.ObjectModel;
using System.ComponentModel;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Android.Util;
using Android.Database;
using Android.Database.Sqlite;
using Android.Renderscripts;
using Android.Graphics.Drawables;

using Common.Library;

using OnlineVideos.Data;
using OnlineVideos.Entities;
using flurry;
using System.Diagnostics;

namespace OnlineVideos.Control
{
    /// <summary>
    /// SubjectDetail starts this activity as the content of a tab and passes the show id in the
    /// KEY_SHOWID extra.
    /// </summary>
    [Activity(Label = "ShowQuizList", Theme = "@style/TitleTheme")]
    public class ShowQuizList : Android.App.Activity
    {
        private ListView listView;
        private GridView gridview;
        FlurryAgent _flurryAgent = new FlurryAgent();
        /// <summary>
        /// Starts empty and is replaced as a whole by the worker. The adapter keeps the collection
        /// instance it was given, so the adapter must be built after the replacement, as the
        /// completion handler does.
        /// </summary>
        private ObservableCollection<QuizList> objQuizList = new ObservableCollection<QuizList>();
        /// <summary>
        /// Created in OnCreate; both the worker and the completion handler call Cancel on it.
        /// </summary>
        private ProgressDialog _progressDialog;

        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);


                GAService.GetGASInstance().Track_App_Page("Quizpage");

                // Enable track the Apps Session
                _flurryAgent.setLogEnabled(true);
                // Enable GPS location tracking
                _flurryAgent.setReportLocation(true);

                /////******Background Thread ********////


                BackgroundWorker worker = new BackgroundWorker();
                // Hook up the events
                worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                // Fire it off
                worker.RunWorkerAsync();

                // On a fresh activity the field is null, so the first branch creates the dialog
                // through the ProgressDiaLog helper; the else branch shows an existing one again.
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
                GAService.GetGASInstance().Track_App_Exception(ex.StackTrace, false);
                // The stack trace goes to GAService, and the exception is then rethrown as
                // HockeyAppSampleException, which keeps only the message.
                throw new HockeyAppSampleException(ex.Message);
            }
        }


        /// <summary>
        /// Runs on the worker thread. It reads KEY_SHOWID from the launching intent and replaces
        /// objQuizList with whatever QuizManager.Getsubjects returns for that id.
        /// </summary>
        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {

            try
            {
                string ShowId = Intent.GetStringExtra("KEY_SHOWID");

                objQuizList = QuizManager.Getsubjects(ShowId);
                _progressDialog.Cancel();
            }
            catch (Exception ex)
            {
                GAService.GetGASInstance().Track_App_Exception(ex.StackTrace, false);
                throw new HockeyAppSampleException(ex.Message);
            }
        }

        /// <summary>
        /// Runs after DoWork and picks one of three layouts from the loaded count and the screen
        /// width in dp. An empty list shows a message, a width of 600 dp or more uses the grid, and
        /// narrower screens use the list. Example: 1200 px at density 2.0 is 600 dp and takes the
        /// grid path.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            try
            {
                var ch = this;
                string TextFont = ch.GetString(Resource.String.TextFont);
                string TextColor = ch.GetString(Resource.String.MessageTextColor);
                Typeface fonts = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, TextFont);
              	DisplayMetrics displayMetrics = Resources.DisplayMetrics;
              	int dpWidth = ConvertPixelsToDp(displayMetrics.WidthPixels);
              	ConvertPixelsToDp(displayMetrics.HeightPixels);
                if (objQuizList.Count == 0)
                {
                    SetContentView(Resource.Layout.TopratedShowLists);

                    var textview = (TextView)FindViewById(Resource.Id.textview);
                    textview.Text = "No Quiz List available";
                    textview.SetTextColor(Color.ParseColor(TextColor));
                    textview.SetTypeface(fonts, TypefaceStyle.Normal);
                }
                else if (dpWidth >= 600)
                {

                    SetContentView(Resource.Layout.TabGrid);
                    gridview = FindViewById<GridView>(Resource.Id.gridview);
                    gridview.Adapter = new ShowQuizAdapter(this, objQuizList);
                    this.RegisterForContextMenu(gridview);
                    gridview.ItemClick += OnListItemClick;
                    // Landscape gets three columns and portrait two.
                    if (this.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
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
                    listView = FindViewById<ListView>(Resource.Id.recent);
                    listView.Adapter = new ShowQuizAdapter(this, objQuizList);
                    listView.ItemClick += OnListItemClick;
                }
                // Dismisses the dialog on the UI thread once a layout is in place.
                _progressDialog.Cancel();
            }
            catch (Exception ex)
            {
                // Unlike OnCreate and DoWork, this handler rethrows without sending the stack
                // trace to GAService.
                throw new HockeyAppSampleException(ex.Message);
            }
           


        }

		/// <summary>
		/// Divides pixels by the display density and truncates toward zero. Example: 1080 px at
		/// density 2.75 is 392.7, returned as 392.
		/// </summary>
		int ConvertPixelsToDp(float pixelValue)
		{
			return (int)((pixelValue) / Resources.DisplayMetrics.Density);
		}

        /// <summary>
        /// The grid and the list share this handler. e.Position indexes objQuizList directly; this
        /// lines up because the adapter wraps the same collection and uses the position as the item
        /// id. The quiz id and name are stored in AppSettings before ShowQuizDetail starts with
        /// ClearTop set.
        /// </summary>
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {

            GAService.GetGASInstance().Track_App_Event(GAEventCategory.Category7, Common.Library.AppSettings.MovieTitle + " show " + objQuizList[e.Position].Name + " Quiz viewed");
            string eventName = "Quiz list " + objQuizList[e.Position].Name + " View";
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            // The Insights value is the stopwatch's elapsed seconds as a string, read right after
            // Start.
            Xamarin.Insights.Track(eventName, new Dictionary<string, string> {{ eventName, stopwatch.Elapsed.TotalSeconds.ToString() } });
            Xamarin.Insights.Save();

            QuizList objList = new QuizList();
            objList = objQuizList[e.Position];
            Intent createActIntent = new Intent(this, typeof(ShowQuizDetail));
            createActIntent.SetFlags(ActivityFlags.ClearTop);
            AppSettings.ShowQuizId = objList.QuizID.ToString();
            AppSettings.ShowLinkTitle = objList.Name.ToString();
            this.StartActivity(createActIntent);
            _flurryAgent.LogTimedEvent(objList.Name.ToString(), true);
        }





        /// <summary>
        /// On every start, Flurry is told the activity began, logging and location reporting are
        /// switched on, a page view is counted, and a timed event named after this activity begins.
        /// OnStop ends the Flurry session for the activity.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            // Start _flurryAgent
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            // Enable GPS location tracking
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("ShowQuizList activity", true);
        }
        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }

        /// <summary>
        /// Carries only the message of the failure it wraps.
        /// </summary>
        public class HockeyAppSampleException : System.Exception
        {
            public HockeyAppSampleException(string msg) : base(msg)
            {
            }
        }
    }


    /// <summary>
    /// Holds a reference to the collection it is given, so Count and the indexer reflect that
    /// collection's current contents.
    /// </summary>
    public class ShowQuizAdapter : BaseAdapter<QuizList>
    {
        ObservableCollection<QuizList> items;
        Android.App.Activity context;
        public ShowQuizAdapter(Android.App.Activity context, ObservableCollection<QuizList> items)
            : base()
        {
            this.context = context;
            this.items = items;
        }
        public override long GetItemId(int position)
        {
            return position;
        }
        public override QuizList this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Count; }
        }
        /// <summary>
        /// Inflates CustomLinkView only when no recycled view is passed in, then fills the title
        /// with the quiz name in the configured font and color. The font is loaded from assets on
        /// every call.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var ch = context;
            string TextFont = ch.GetString(Resource.String.TextFont);
            Typeface fonts = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, TextFont);
            string TextFontColor = ch.GetString(Resource.String.TextFontColor);
            QuizList item = items[position];
            // The as cast assumes that the layout root, or the recycled view, is a RelativeLayout.
            View view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.CustomLinkView, parent, false)) as RelativeLayout;
            var textview = view.FindViewById(Resource.Id.Title) as TextView;
            textview.SetText(item.Name, TextView.BufferType.Normal);
            textview.SetTypeface(fonts, TypefaceStyle.Normal);
            textview.SetTextColor(Color.ParseColor(TextFontColor));

            var imageview2 = view.FindViewById(Resource.Id.imageview2) as ImageView;
            // The rating is turned into a drawable name and looked up by that name in this
            // package. GetIdentifier returns 0 when no drawable has that name.
            string image = Common.Library.ImageHelper.LoadRatingImage(item.Rating.ToString());
                        int resID = imageview2.Resources.GetIdentifier(image, "drawable",
                                context.PackageName);
            imageview2.SetImageResource(resID);


            return view;
        }
    }

}
