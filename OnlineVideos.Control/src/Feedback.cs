/*
 * Shows a list of feedback menu entries loaded on a background worker and, when one is tapped,
 * either replaces the screen with a web view opened on a fixed page or opens the sendFeedback
 * activity. OnCreate sets up the custom title, starts the worker and shows a progress dialog.
 * Worker_DoWork fills MainMenuList, and worker_RunWorkerCompleted binds that list to the list
 * view, attaches the click handler and closes the dialog. OnListItemClick reads the same list by
 * position, so it relies on the completion handler having run first. The analytics agent is
 * started and stopped with the activity, and each step reports its errors to it instead of
 * rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Android.OS;
using Android.Webkit;
using OnlineVideos.UI;
using Android.Content.PM;
using Android.Views;
using Android.Media;
using Android.Hardware;
using Common;
using flurry;
using Android.Util;
using Android.Content.Res;
using Android.Preferences;
using Android.Telephony;
using Android.Provider;
using Android.Net;
using Android.Net.Wifi;
using OnlineVideos.Data;
using System.Text;
using Android.Gms.Ads;
using Java.Text;
using Android.Runtime;
using Environment = System.Environment;
using OnlineVideos.Entities;
using OnlineVideos.Library;
using Common.Library;
using Object = Java.Lang.Object;
using Android.Text.Method;
using Android.Gms.Ads.Doubleclick;

namespace OnlineVideos.Control
{
    [Activity(Label = "Feedback", Theme = "@style/TitleTheme")]
    public class Feedback : Android.App.Activity
    {
        /// <summary>
        /// Null until an entry with id "1" to "4" is tapped; OnKeyDown uses this null check to tell
        /// whether a web view has been put on screen.
        /// </summary>
        private WebView mywebview;
        /// <summary>
        /// Starts empty and is replaced by the worker's result; the adapter and the click handler
        /// both index this same list, so e.Position in a click maps to the entry the adapter drew.
        /// </summary>
        List<Common.MenuProperties> MainMenuList = new List<Common.MenuProperties>();
        private ListView listView;
        private GridView gridview;
        /// <summary>
        /// Analytics agent used for session start and stop, page views, timed events and error
        /// reports.
        /// </summary>
        private FlurryAgent _flurryAgent = new FlurryAgent();
        ProgressDialog _progressDialog;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Any failure during setup is reported to the analytics agent and swallowed, so the
            // activity can stay open without a title or list.
            try
            {
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
                var instance = this;

                var text1 = instance.GetString(Resource.String.HeaderTitleFont);
                var text2 = instance.GetString(Resource.String.TitleFont);

                var text3 = instance.GetString(Resource.String.MessageTextColor);
                var text4 = instance.GetString(Resource.String.HeaderTitleFontColor);

                // The header font is loaded from the asset path stored in the HeaderTitleFont
                // string resource.
                Typeface typeface = Typeface.CreateFromAsset(Application.Context.Assets, text1);

                // The custom title must be requested before SetContentView, because Android throws
                // if a window feature is requested after content is set; SetFeatureInt must come
                // after it.
                this.RequestWindowFeature(WindowFeatures.CustomTitle);

                SetContentView(Resource.Layout.ShowListView);
                this.Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);

                TextView textView1 = (TextView)this.FindViewById(Resource.Id.Title);
                textView1.Text = "Feedback";
                textView1.SetTypeface(typeface, TypefaceStyle.Normal);
                // Color.ParseColor throws on a malformed color string, and that exception lands in
                // the catch below.
                textView1.SetTextColor(Color.ParseColor(text4));

                var worker = new BackgroundWorker();
                worker.DoWork += Worker_DoWork;
                worker.RunWorkerCompleted += worker_RunWorkerCompleted;
                // The menu is loaded off the UI thread; the list is only bound in
                // worker_RunWorkerCompleted.
                worker.RunWorkerAsync();

                // Shown after the worker starts; it is closed by the completion handler, or by
                // OnDestroy if the activity goes away first.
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
            catch (Exception exception)
            {
                _flurryAgent.onError(exception.Message, exception.StackTrace, "OnCreate method in Feedback activity: Device Name:" + Android.OS.Build.Model);
            }
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // If this throws, MainMenuList keeps its empty initial list and the completion
                // handler binds an empty list.
                MainMenuList = MenuHelper.GetFeedbackItems();
            }
            catch (Exception exception)
            {
                _flurryAgent.onError(exception.Message, exception.StackTrace, "Worker_DoWork method in Feedback activity: Device Name:" + Android.OS.Build.Model);
            }
        }
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The list view belongs to the ShowListView layout set in OnCreate; it is bound
                // here because the data is only ready once the worker completes.
                listView = FindViewById<ListView>(Resource.Id.menu);
                listView.Adapter = new FeedbackMenuAdapter(this, MainMenuList);
                listView.SetPadding(0, 15, 0, 0);
                // The click handler is attached only after the list has data, so taps can't index
                // an unfilled list.
                listView.ItemClick += OnListItemClick;
                // Cancelled only while still showing, so a dialog already closed is left alone.
                if (_progressDialog != null && _progressDialog.IsShowing)
                {
                    _progressDialog.Cancel();
                }
            }
            catch (Exception exception)
            {
                _flurryAgent.onError(exception.Message, exception.StackTrace, "worker_RunWorkerCompleted method in Feedback activity: Device Name:" + Android.OS.Build.Model);
            }
        }

        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Holds the tapped entry's name, used as the timed event's name after the switch.
            string content = string.Empty;
            try
            {
                MenuProperties m = new Common.MenuProperties();
                m = MainMenuList[e.Position];
                content = m.Name;
                var id = m.Id;
                // Picks by the entry's Id string: "1" to "3" open a page with JavaScript, database
                // and DOM storage on, form and password saving off and zoom off; "4" turns on only
                // JavaScript; any other id opens sendFeedback.
                switch (id)
                {
                    case "1":
                        // SetContentView swaps out the whole list layout, so the web view has to
                        // be looked up again in the new layout and the list is no longer shown.
                        SetContentView(Resource.Layout.ShowWebView);
                        mywebview = FindViewById<WebView>(Resource.Id.webview);
                        // A plain WebViewClient keeps link navigation inside this web view instead
                        // of handing it to an external browser.
                        mywebview.SetWebViewClient(new WebViewClient());
                        mywebview.Settings.JavaScriptEnabled = true;
                        mywebview.Settings.DatabaseEnabled = true;
                        mywebview.Settings.DomStorageEnabled = true;
                        mywebview.Settings.SaveFormData = false;
                        mywebview.Settings.SavePassword = false;
                        mywebview.Settings.SetSupportZoom(false);
                        mywebview.LoadUrl("https://social.example/videoapp");
                        break;
                    case "2":
                        SetContentView(Resource.Layout.ShowWebView);
                        mywebview = FindViewById<WebView>(Resource.Id.webview);
                        mywebview.SetWebViewClient(new WebViewClient());
                        mywebview.Settings.JavaScriptEnabled = true;
                        mywebview.Settings.DatabaseEnabled = true;
                        mywebview.Settings.DomStorageEnabled = true;
                        mywebview.Settings.SaveFormData = false;
                        mywebview.Settings.SavePassword = false;
                        mywebview.Settings.SetSupportZoom(false);
                        mywebview.LoadUrl("https://microblog.example/videoapp");
                        break;
                    case "3":
                        SetContentView(Resource.Layout.ShowWebView);
                        mywebview = FindViewById<WebView>(Resource.Id.webview);
                        mywebview.SetWebViewClient(new WebViewClient());
                        mywebview.Settings.DatabaseEnabled = true;
                        mywebview.Settings.DomStorageEnabled = true;
                        mywebview.Settings.JavaScriptEnabled = true;
                        mywebview.Settings.SaveFormData = false;
                        mywebview.Settings.SavePassword = false;
                        mywebview.Settings.SetSupportZoom(false);
                        mywebview.LoadUrl("http://blog.example/");
                        break;
                    case "4":
                        SetContentView(Resource.Layout.ShowWebView);
                        mywebview = FindViewById<WebView>(Resource.Id.webview);
                        mywebview.SetWebViewClient(new WebViewClient());
                        mywebview.Settings.JavaScriptEnabled = true;
                        mywebview.LoadUrl("https://video.example/watch?v=intro");
                        break;
                    default:
                        // Every id not matched above, including unknown ones, opens the activity
                        // for sending feedback.
                        Intent intent = new Intent(this, typeof(sendFeedback));
                        this.StartActivity(intent);
                        break;
                }
                // Logged for every tapped entry, whichever branch ran, under the entry's name.
                _flurryAgent.LogTimedEvent(content, true);
            }
            catch (Exception exception)
            {
                // The error context starts with Constants.selecteditem.Title followed by the
                // device model.
                _flurryAgent.onError(exception.Message, exception.StackTrace, Constants.selecteditem.Title + "OnListItemClick event in Feedback activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// Runs each time the activity becomes visible: starts the analytics session, logs a page
        /// view and a timed event for this screen.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("Feedback activity", true);
        }
        /// <summary>
        /// Ends the analytics session opened in OnStart.
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Cancels a still-showing progress dialog so it does not outlive the activity's
            // window.
            if (_progressDialog != null && _progressDialog.IsShowing)
            {
                _progressDialog.Cancel();
            }
        }
        /// <summary>
        /// Handles the back key only once a web view exists; otherwise the default key handling
        /// runs.
        /// </summary>
        public override bool OnKeyDown(Keycode keycode, KeyEvent e)
        {
            if (mywebview != null)
            {
                if (keycode == Keycode.Back)
                {
                    // Only when the web view has history; with no history, base handling runs,
                    // which closes the activity.
                    if (mywebview.CanGoBack())
                    {
                        // Steps the page back, then Finish closes the activity; returning true
                        // marks the key as handled.
                        mywebview.GoBack();
                        Finish();
                        return true;
                    }
                }
            }
            return base.OnKeyDown(keycode, e);
        }
    }
}
