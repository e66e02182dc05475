/*
 * Lists the cast of one show, or asanas or ingredients depending on the app setting, and opens a
 * detail screen for a tapped person. OnCreate starts a BackgroundWorker and shows a cancelable
 * progress dialog. The worker fills objCastList from the show id in the launching intent. Its
 * completion handler then picks a layout: a message view when nothing was found, a grid on screens
 * at least 600 dp wide, and a list otherwise. The grid and list are bound to ShowCastAdapter over
 * that same list. The click handler indexes the same list by tapped position. Flurry session
 * tracking runs from OnStart to OnStop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Common.Library;
using OnlineVideos.Data;
using OnlineVideos.Entities;
using Java.Lang;
using flurry;

namespace OnlineVideos.Control
{
    [Activity(Label = "ShowCast")]
    public class ShowCast : Activity
    {
        /// <summary>
        /// Event name sent to Xamarin Insights when a person is opened. It is rebuilt on every
        /// qualifying click.
        /// </summary>
        string MovieView = null;
        /// <summary>
        /// One Flurry agent per activity instance, used for the session calls in OnStart and OnStop
        /// and for error reports.
        /// </summary>
        private FlurryAgent _flurryAgent = new FlurryAgent();
        /// <summary>
        /// Cancel listener attached to the progress dialog. Cancelling, by back press since
        /// touch-outside is disabled, only dismisses the dialog and leaves the background load
        /// running.
        /// </summary>
        public class ProgressDialogCancel : Java.Lang.Object, IDialogInterfaceOnCancelListener
        {
            Android.Content.Context _context = null;
            private readonly Activity _activity = null;
            public ProgressDialogCancel(Android.Content.Context context, Activity activity)
            {
                _context = context;
                _activity = activity;
            }

            public void OnCancel(IDialogInterface dialog)
            {
                dialog.Dismiss();
            }
        }
        /// <summary>
        /// Only one of listView or gridview is assigned, depending on the branch taken in
        /// worker_RunWorkerCompleted.
        /// </summary>
        ListView listView;
        GridView gridview;
        /// <summary>
        /// Shared result of the background load. It starts empty, so the "nothing available" branch
        /// is taken if the load fails before reassigning it.
        /// </summary>
        List<CastRole> objCastList = new List<CastRole>();

        ProgressDialog _progressDialog;

        /// <summary>
        /// No content view is set here. The screen layout is decided only after the data arrives,
        /// so until then the activity shows just the progress dialog.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                // The worker is started before the dialog is created. DoWork runs on a pool thread
                // while the rest of OnCreate continues on the UI thread.
                worker.RunWorkerAsync();
                // Both branches configure the dialog identically. On a fresh activity the field is
                // always null, so the first branch is the one normally taken.
                if (_progressDialog == null)
                {
                    _progressDialog = ProgressDiaLog.createProgressDialog(this);
                    _progressDialog.Show();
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
            catch (System.Exception ex)
            {
                // Failures are only reported to Flurry with the device model. The activity stays
                // open with whatever was set up before the exception.
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in ShowCast activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The show id comes from the intent extra KEY_SHOWID. The resulting list, after
                // Distinct, holds each CastRole once by that type's own equality.
                string ShowId = Intent.GetStringExtra("KEY_SHOWID");
                objCastList = ShowCastManager.GetCastSection(ShowId).Distinct().ToList();
                
                _progressDialog.Cancel();
                
            }
            catch (System.Exception ex)
            {
                 _progressDialog.Cancel();
                _flurryAgent.onError(ex.Message, ex.StackTrace, "Worker_DoWork method in ShowCast activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// The handler builds the UI from objCastList, which DoWork has already replaced. The
        /// layout choice depends on the list size and on the screen width in dp.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                int TitleFont = Resource.String.TitleFont;
                int FontType = Resource.String.TextFontType;
                int MessageTextColor = Resource.String.MessageTextColor;
                this.Resources.GetString(TitleFont);
                string TextFontType = this.Resources.GetString(FontType);
                string MessageColor = this.Resources.GetString(MessageTextColor);
                Typeface type = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, TextFontType);
                //Get Device resolution criteria
                DisplayMetrics displayMetrics = this.Resources.DisplayMetrics;
                // Width in dp decides grid versus list. For example, 1200 px at density 2.0 gives
                // 600 dp and takes the grid branch, while 1080 px at density 3.0 gives 360 dp and
                // takes the list branch.
                int deviceWidth = this.ConvertPixelsToDp(displayMetrics.WidthPixels);
                int deviceHeight = this.ConvertPixelsToDp(displayMetrics.HeightPixels);
                // Empty result: a single message view whose text depends on AppSettings.AppName,
                // drawn in the colour and font named by string resources.
                if (objCastList.Count == 0)
                { SetContentView(Resource.Layout.TopratedShowLists);
                var relt = FindViewById(Resource.Id.textview);
                TextView nochapterreleases = (TextView)relt;
                if (AppSettings.AppName == "Yoga_Health")
                {
                    nochapterreleases.Text = "No asanas available";
                    nochapterreleases.SetTextColor(Android.Graphics.Color.ParseColor(MessageColor));
                    
                }
                else if (AppSettings.AppName == "Recipe Shows")
                {
                    nochapterreleases.Text = "No ingredients available";
                    nochapterreleases.SetTextColor(Android.Graphics.Color.ParseColor(MessageColor));

                }
                else
                {
                    nochapterreleases.Text = "No cast available";
                    nochapterreleases.SetTextColor(Android.Graphics.Color.ParseColor(MessageColor));
                    
                }
                nochapterreleases.SetTypeface(type, TypefaceStyle.Normal);
                }
                else if (deviceWidth >= 600)
                {
                    SetContentView(Resource.Layout.TabGrid);
                    gridview = FindViewById<GridView>(Resource.Id.gridview);
                    gridview.ItemClick += OnListItemClick;
                    gridview.Adapter = new ShowCastAdapter(this, objCastList);
                    if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
                    {
                        if (deviceWidth >= 900)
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
                else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Animation Planet")
                {
                    SetContentView(Resource.Layout.RecentShowList);
                    
                    listView = FindViewById<ListView>(Resource.Id.recent);
                    listView.Adapter = new ShowCastAdapter(this, objCastList);
                }
                else
                {
                    SetContentView(Resource.Layout.RecentShowList);
                    
                    listView = FindViewById<ListView>(Resource.Id.recent);
                    listView.ItemClick += OnListItemClick;
                    listView.Adapter = new ShowCastAdapter(this, objCastList);
                }
                // The dialog is closed here as well as in DoWork, so it is gone once the content
                // is shown.
                if (_progressDialog.IsShowing)
                {
                    _progressDialog.Cancel();
                }
            }
            catch (System.Exception ex)
            {
                _progressDialog.Cancel();
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in ShowCast activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// Divides physical pixels by the display density and truncates toward zero. For example,
        /// 1366 px at density 1.5 gives 910.67, which becomes 910 dp.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }

        /// <summary>
        /// Connectivity is checked first. Offline taps only show a centred short toast and never
        /// touch the list.
        /// </summary>
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            ConnectivityManager Internet = (ConnectivityManager)GetSystemService(Android.Content.Context.ConnectivityService);
            NetworkInfo network = Internet.ActiveNetworkInfo;
            if (network != null && network.IsConnected)
            {
                // The placeholder instance keeps selecteditem non-null, so the catch block can
                // read PersonID even if indexing fails.
                CastRole selecteditem = new CastRole();
                try
                {
                    selecteditem = objCastList[e.Position];

                    //CastDetail
                    if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Bollywood Cinema" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Bollywood Music")
                    {
                        Intent castDetail = new Intent(this, typeof(CastDetail));
                        castDetail.PutExtra("PersonName", selecteditem.PersonName.ToString());
                        castDetail.PutExtra("PersonId", selecteditem.PersonID.ToString());
                        StartActivity(castDetail);
                        MovieView = "Actor " + objCastList[e.Position].PersonName + " View";
                        System.Diagnostics.Stopwatch _stopWatch = new System.Diagnostics.Stopwatch();
                        _stopWatch.Start();
                        // The recorded value is the stopwatch's elapsed seconds, keyed by the same
                        // event name. Save pushes the queued Insights data.
                        Xamarin.Insights.Track(MovieView, new System.Collections.Generic.Dictionary<string, string> { { MovieView, _stopWatch.Elapsed.TotalSeconds.ToString() } });
                        Xamarin.Insights.Save();
                    }

                    else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Kidz TV" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Kids TV")
                    {
                        Intent PersonGallery = new Intent(this, typeof(PersonGallery));
                        PersonGallery.PutExtra("PersonName", selecteditem.PersonName.ToString());
                        PersonGallery.PutExtra("PersonId", selecteditem.PersonID.ToString());
                        StartActivity(PersonGallery);
                    }
                    else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Yoga_Health")
                    {
                        Intent asanasdetail = new Intent(this, typeof(AsanasDetail));
                        asanasdetail.PutExtra("PersonName", selecteditem.PersonName.ToString());
                        asanasdetail.PutExtra("PersonId", selecteditem.PersonID.ToString());
                        StartActivity(asanasdetail);

                    }
                    _flurryAgent.LogTimedEvent(selecteditem.PersonName + " Gallery Watched", true);
                }
                catch (System.Exception ex)
                {
                    _flurryAgent.onError(ex.Message, ex.StackTrace, selecteditem.PersonID + "OnListItemClick event in ShowCast activity:Device Name:" + Android.OS.Build.Model);

                }
            }
            else
            {
                Toast dialog = Toast.MakeText(this, "Internet connection not available", ToastLength.Short);
                dialog.SetGravity(Android.Views.GravityFlags.Center, 0, 0);
                dialog.Show();

            }


        }

        /// <summary>
        /// Starts the Flurry session for this activity, records a page view, and opens a timed
        /// event for the screen. It pairs with OnStopActivity in OnStop.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("ShowCast activity", true);
        }
        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Cancels a dialog still on screen, such as when the activity is destroyed before
            // loading finishes.
            if (_progressDialog.IsShowing)
            {
                _progressDialog.Cancel();
            }
        }

    }

    /// <summary>
    /// Adapter over a list of CastRole. It holds the caller's list reference, so the count and
    /// items reflect that list as it is when the view asks.
    /// </summary>
    public class ShowCastAdapter : BaseAdapter<CastRole>
    {
        List<CastRole> items;
        Activity context;
        public ShowCastAdapter(Activity context, List<CastRole> items)
            : base()
        {
            this.context = context;
            this.items = items;
        }
        /// <summary>
        /// Item ids are just positions, so they are not stable across changes to the list.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }
        public override CastRole this[int position]
        {
            get { return items[position]; }
        }

        public override int Count
        {
            get { return items.Count; }
        }
        /// <summary>
        /// Each call reloads the font from assets and the colour from resources before binding
        /// name, role and image for the row. A recycled convertView is reused instead of inflating
        /// a new ShowCastView row.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            
            var TextFont = context.Resources.GetString(Resource.String.TextFont);
            Typeface type = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, TextFont);
            int color = Resource.String.TextFontColor;
            string TextFontColor = context.Resources.GetString(color);
            var item = items[position];
            View view = convertView ?? (context.LayoutInflater.Inflate(Resource.Layout.ShowCastView, parent, false)) as LinearLayout;
            TextView txtv = view.FindViewById(Resource.Id.displaypersonname) as TextView;
            TextView secondarytxt = view.FindViewById(Resource.Id.displayrolename) as TextView;
            ImageView imageview = view.FindViewById(Resource.Id.imageview) as ImageView;
            imageview.SetPadding(20, 25, 10, 0);
            // These app names show a fixed drawable for every person. Other apps show the entry's
            // own bitmap.
            if (AppSettings.AppName == "Bollywood Cinema" || AppSettings.AppName == "Bollywood Music")
            {
                imageview.SetImageResource(Resource.Drawable.personImage);
            }
            else
            {
                imageview.SetImageBitmap(item.PersonBitmapImage);
                
            }
            txtv.SetText(item.PersonName, TextView.BufferType.Normal);
            txtv.SetTypeface(type, TypefaceStyle.Normal);
            txtv.SetTextColor(Android.Graphics.Color.ParseColor(TextFontColor));
            txtv.SetPadding(2, 25, 0, 0);
            
            secondarytxt.SetText(item.PersonRole, TextView.BufferType.Normal);
            secondarytxt.SetTypeface(type, TypefaceStyle.Normal);
            secondarytxt.SetTextColor(Android.Graphics.Color.ParseColor(TextFontColor));
            return view;
           }
        
    }
}
