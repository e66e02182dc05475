/*
 * A search screen built on a TabActivity: a text box and a search icon sit above a tab host whose
 * tabs run the result activities, and the application label decides which tabs appear. The query
 * is kept in AppSettings.SearchText. Running a search restarts this activity with ClearTop, so
 * OnCreate builds the tabs again from the stored text. OnCreate has two paths: with no stored
 * text, a click on the icon checks the input and then builds the tabs; with stored text, the tabs
 * are built at once. changeTextColor restyles the tab strip whenever the selected tab changes.
 */
using System;
using System.Net.NetworkInformation;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Util;
using Android.Database;
using Android.Database.Sqlite;
using Android.Renderscripts;
using Android.Graphics.Drawables;
using Android.Gms.Ads;
using Java.Security;
using Java.Net;
using Android.Gms.Analytics;

using Common.Library;

using OnlineVideos.Data;

namespace OnlineVideos.Control
{
    [Activity(Label = "Search", Theme = "@style/CustomTheme")]
    public class ShowSearch : TabActivity
    {
        private TabHost tabHost;
        /// <summary>
        /// Index of the selected tab, set by LayoutTabHost_TabChanged. It starts at 0 in each new
        /// instance.
        /// </summary>
        private int tabid;
        ImageView view;
        EditText edit;

        MotionEvent MEvent;



        /// <summary>
        /// The custom title feature must be requested before SetContentView. SetFeatureInt then
        /// installs the title layout that holds the search icon.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {


            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.CustomTitle);
            SetContentView(Resource.Layout.Searchhh);
            this.Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Windows_SearchIcon);

            AdView mAdView = FindViewById<AdView>(Resource.Id.adView);

            // Loads a banner ad with a default request into the adView of the Searchhh layout.
            AdRequest adRequest = new AdRequest.Builder().Build();
            mAdView.LoadAd(adRequest);



            view = (ImageView)this.FindViewById(Resource.Id.imgSearch);
            edit = FindViewById<EditText>(Resource.Id.txtSearch);
            edit.EditorAction += HandleEditorAction;
            // Pre-fills the box with the stored query, so after a restart the box shows the text
            // that was searched.
            edit.Text = AppSettings.SearchText;
            // Empty stored text means a first visit, or a visit after Back cleared it. Only then
            // does the icon get the checking click handler below; otherwise the tabs are built
            // straight away from the stored text.
            if (AppSettings.SearchText == "")
            {

                view.Click += (s, z) =>
                {


                    // This hides the soft keyboard before the tabs change.
                    ((InputMethodManager)GetSystemService(InputMethodService)).HideSoftInputFromWindow(edit.WindowToken, 0);
                    // Empty input shows a centred toast and builds no tabs. The analytics event
                    // sent here uses the stored SearchText, not the text in the box.
                    if (edit.Text == "")
                    {
                        GAService.GetGASInstance().Track_App_Event(GAEventCategory.Category4, "\"" + AppSettings.SearchText + "\" text searched");
                        Toast toast = Toast.MakeText(this, "Please enter text", ToastLength.Long);
                        toast.SetGravity(GravityFlags.Center, 0, 0);
                        toast.Show();
                    }
                    else
                    {
                        // Stored before the tabs are built; OnCreate of the next instance reads it
                        // to pre-fill the box.
                        AppSettings.SearchText = edit.Text;
                        // Labels in this list get a single Videos tab backed by VideosSearchList.
                        if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Story Time" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Yoga_Health" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Online Courses" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Driving Test" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Vedic Prayers" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Fitness Tube" || PackageManager.GetApplicationLabel(ApplicationInfo) == "World Dance")
                        {
                            Constants.TabId = tabid;
                            TabHost.ClearAllTabs();
                            // The click handler already runs on the UI thread, where RunOnUiThread
                            // runs the action at once. The tab therefore exists before CurrentTab
                            // is set below.
                            RunOnUiThread(() =>
                            {

                                Intent movieintent = new Intent(this, typeof(VideosSearchList));
                                movieintent.SetFlags(ActivityFlags.ClearTop);
                                TabHost.TabSpec moviespec = TabHost.NewTabSpec("Videos");
                                moviespec.SetIndicator("Videos");
                                moviespec.SetContent(movieintent);
                                TabHost.AddTab(moviespec);

                            });
                            // Adds a second handler to the icon next to the checking one. After
                            // this, each click runs both: this one clears the tabs, stores the box
                            // text and restarts ShowSearch.
                            view.Click += (sen, ex) =>
                            {

                                TabHost.ClearAllTabs();
                                RunOnUiThread(() =>
                                {
                                    AppSettings.SearchText = edit.Text;
                                    Constants.TabId = tabid;
                                    Intent i = new Intent(this, typeof(ShowSearch));
                                    i.SetFlags(ActivityFlags.ClearTop);
                                    this.StartActivity(i);
                                });
                            };
                        }
                        else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Video Mix")
                        {
                            // NewTabSpec tags must be unique within the host, so these branches
                            // clear the tabs before adding them again.
                            TabHost.ClearAllTabs();
                            Intent movieintent = new Intent(this, typeof(MoviesSearch));
                            movieintent.AddFlags(ActivityFlags.NewTask);
                            TabHost.TabSpec moviespec = TabHost.NewTabSpec("videos");
                            moviespec.SetIndicator("videos");
                            moviespec.SetContent(movieintent);
                            TabHost.AddTab(moviespec);
                        }
                        else if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Bollywood Music")
                        {
                            TabHost.ClearAllTabs();
                            Intent movieintent = new Intent(this, typeof(MoviesSearch));
                            movieintent.AddFlags(ActivityFlags.NewTask);
                            TabHost.TabSpec moviespec = TabHost.NewTabSpec("movies");
                            moviespec.SetIndicator("movies");
                            moviespec.SetContent(movieintent);
                            TabHost.AddTab(moviespec);


                            Intent audiointent = new Intent(this, typeof(AudioSearch));
                            audiointent.AddFlags(ActivityFlags.NewTask);
                            TabHost.TabSpec audiospec = TabHost.NewTabSpec("audios");
                            audiospec.SetIndicator("audios");
                            audiospec.SetContent(audiointent);
                            TabHost.AddTab(audiospec);
                        }
                        else
                        {

                            // Every other label gets Movies and Videos tabs, plus an Audios tab
                            // for the one label checked inside the action.
                            Constants.TabId = tabid;
                            TabHost.ClearAllTabs();
                            RunOnUiThread(() =>
                            {
                                Intent movieintent = new Intent(this, typeof(MoviesSearch));
                                movieintent.AddFlags(ActivityFlags.NewTask);
                                TabHost.TabSpec moviespec = TabHost.NewTabSpec("Movies");
                                moviespec.SetIndicator("Movies");
                                moviespec.SetContent(movieintent);
                                TabHost.AddTab(moviespec);
                                Intent pandaintent = new Intent(this, typeof(VideosSearchList));
                                pandaintent.AddFlags(ActivityFlags.NewTask);
                                TabHost.TabSpec pandaspec = TabHost.NewTabSpec("Videos");
                                pandaspec.SetIndicator("Videos");
                                pandaspec.SetContent(pandaintent);
                                TabHost.AddTab(pandaspec);


                                if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Bollywood Cinema")
                                {
                                    Intent audiointent = new Intent(this, typeof(AudioSearch));
                                    audiointent.AddFlags(ActivityFlags.NewTask);
                                    TabHost.TabSpec audiospec = TabHost.NewTabSpec("Audios");
                                    audiospec.SetIndicator("Audios");
                                    audiospec.SetContent(audiointent);
                                    TabHost.AddTab(audiospec);
                                }

                            });


                            // Unlike the handler added in the first branch, this one does not
                            // store the box text before restarting. The restarted screen uses the
                            // SearchText stored earlier.
                            view.Click += (sen, ex) =>
                            {

                                TabHost.ClearAllTabs();
                                RunOnUiThread(() =>
                                {
                                    Constants.TabId = tabid;
                                    Intent i = new Intent(this, typeof(ShowSearch));
                                    i.SetFlags(ActivityFlags.ClearTop);
                                    this.StartActivity(i);
                                });
                            };

                        }
                        // Setting CurrentTab before subscribing means this first selection does
                        // not run LayoutTabHost_TabChanged. Each successful click adds one more
                        // subscription.
                        TabHost.CurrentTab = Constants.TabId;
                        changeTextColor(tabid);
                        TabHost.TabChanged += LayoutTabHost_TabChanged;

                    }
                };
            }
            else
            {
                // A new instance still has tabid at 0, so Constants.TabId is set to 0 here and the
                // first tab is selected below.
                Constants.TabId = tabid;
                AppSettings.SearchText = edit.Text;
                TabHost.ClearAllTabs();

                // This branch tests the package label like the first-visit path, so the two must
                // be kept in step when a variant is added.
                if (!(PackageManager.GetApplicationLabel(ApplicationInfo) == "Story Time" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Yoga_Health" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Online Courses" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Driving Test" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Vedic Prayers" || PackageManager.GetApplicationLabel(ApplicationInfo) == "Fitness Tube" || PackageManager.GetApplicationLabel(ApplicationInfo) == "World Dance"))
                {
                    // Builds the same Movies, Videos and optional Audios tabs as the other-label
                    // branch of the first-visit path.
                    RunOnUiThread(() =>
                    {

                        Intent movieintent = new Intent(this, typeof(MoviesSearch));
                        movieintent.AddFlags(ActivityFlags.NewTask);
                        TabHost.TabSpec moviespec = TabHost.NewTabSpec("Movies");
                        moviespec.SetIndicator("Movies");
                        moviespec.SetContent(movieintent);
                        TabHost.AddTab(moviespec);
                        Intent pandaintent = new Intent(this, typeof(VideosSearchList));
                        pandaintent.AddFlags(ActivityFlags.NewTask);
                        TabHost.TabSpec pandaspec = TabHost.NewTabSpec("Videos");
                        pandaspec.SetIndicator("Videos");
                        pandaspec.SetContent(pandaintent);
                        TabHost.AddTab(pandaspec);


                        if (PackageManager.GetApplicationLabel(ApplicationInfo) == "Bollywood Cinema")
                        {
                            Intent audiointent = new Intent(this, typeof(AudioSearch));
                            audiointent.AddFlags(ActivityFlags.NewTask);
                            TabHost.TabSpec audiospec = TabHost.NewTabSpec("Audios");
                            audiospec.SetIndicator("Audios");
                            audiospec.SetContent(audiointent);
                            TabHost.AddTab(audiospec);
                        }

                    });


                    // On this path a click on the icon always restarts the activity, and empty
                    // text is not checked.
                    view.Click += (s, z) =>
                    {

                        TabHost.ClearAllTabs();
                        RunOnUiThread(() =>
                        {
                            Intent i = new Intent(this, typeof(ShowSearch));
                            AppSettings.SearchText = edit.Text;
                            i.SetFlags(ActivityFlags.ClearTop);
                            this.StartActivity(i);
                        });
                    };
                }
                else
                {
                    // Labels in the list get only the Videos tab; here its intent uses ClearTop
                    // instead of NewTask.
                    RunOnUiThread(() =>
                    {

                        Intent pandaintent = new Intent(this, typeof(VideosSearchList));
                        pandaintent.SetFlags(ActivityFlags.ClearTop);
                        TabHost.TabSpec pandaspec = TabHost.NewTabSpec("Videos");
                        pandaspec.SetIndicator("Videos");
                        pandaspec.SetContent(pandaintent);
                        TabHost.AddTab(pandaspec);
                    });


                    view.Click += (s, z) =>
                    {

                        TabHost.ClearAllTabs();
                        RunOnUiThread(() =>
                        {

                            AppSettings.SearchText = edit.Text;
                            Constants.TabId = tabid;
                            Intent i = new Intent(this, typeof(ShowSearch));
                            i.SetFlags(ActivityFlags.ClearTop);
                            this.StartActivity(i);
                        });
                    };
                }
                // The same selection, styling and subscription steps as the first-visit path.
                TabHost.CurrentTab = Constants.TabId;
                changeTextColor(tabid);
                TabHost.TabChanged += LayoutTabHost_TabChanged;

            }



        }
        /// <summary>
        /// Hides the keyboard on any editor action but acts only on the IME Search action: it
        /// restarts ShowSearch with the box text stored, and empty text is not rejected. Handled
        /// stays false, so the editor's default handling runs as well.
        /// </summary>
        private void HandleEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            ((InputMethodManager)GetSystemService(InputMethodService)).HideSoftInputFromWindow(edit.WindowToken, 0);
            e.Handled = false;
            if (e.ActionId == Android.Views.InputMethods.ImeAction.Search)
            {

                TabHost.ClearAllTabs();
                RunOnUiThread(() =>
                {
                    Intent i = new Intent(this, typeof(ShowSearch));
                    AppSettings.SearchText = edit.Text;
                    i.SetFlags(ActivityFlags.ClearTop);
                    this.StartActivity(i);
                });
                TabHost.CurrentTab = Constants.TabId;
                changeTextColor(tabid);
                TabHost.TabChanged += LayoutTabHost_TabChanged;
            }
        }


        /// <summary>
        /// A touch that no child view consumes reaches the activity and hides the soft keyboard
        /// before the base handling runs.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
            imm.HideSoftInputFromWindow(edit.WindowToken, 0);
            return base.OnTouchEvent(e);
        }

        /// <summary>
        /// Stores the newly selected index in tabid and restyles the strip to match it.
        /// </summary>
        void LayoutTabHost_TabChanged(object sender, TabHost.TabChangeEventArgs e)
        {

            tabid = TabHost.CurrentTab;
            
            changeTextColor(tabid);

        }

       /// <summary>
       /// Restyles every tab. The tab at index k gets the selected text and background colors and
       /// the others get the normal ones; the text size is 25 sp for one app name and 20 sp
       /// otherwise. For each tab i it reloads all five resource strings and the typeface, and its
       /// inner loop recolors every tab's background, so with three tabs the backgrounds are set
       /// nine times.
       /// </summary>
       private void changeTextColor(int k)
        {
			try
			{
            for (int i = 0; i < TabHost.TabWidget.ChildCount; i++)
            {

                string fonttype = GetString(Resource.String.TextFontType);
                string textcolor = GetString(Resource.String.TextColor);
                string textcolorselected = GetString(Resource.String.TextSelectedColor);
                string tabcolor = GetString(Resource.String.TabColor);
                string tabcolorselected = GetString(Resource.String.TabSelectedColor);
                Typeface tf = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, fonttype);

                // Tabs other than k take the normal text color; the else branch below gives tab k
                // the selected color.
                if (k != i)
                {

                    TextView tv = (TextView)(TabHost.TabWidget.GetChildAt(i).FindViewById(Android.Resource.Id.Title));
                    tv.SetPadding(0, 0, 0, 6);
                    if (AppSettings.AppName == "Story Time")
                    {
                        tv.TextSize =25;
                    }
					else
                    {
                        tv.TextSize = 20;
					}
                    tv.SetTypeface(tf, TypefaceStyle.Normal);

                    tv.SetTextColor(Color.ParseColor(textcolor));
                }
                else
                {
                    TextView tv = (TextView)(TabHost.TabWidget.GetChildAt(k).FindViewById(Android.Resource.Id.Title));
                    tv.SetPadding(0, 0, 0, 6);
                    if (AppSettings.AppName == "Story Time")
                    {
                        tv.TextSize = 25;
                    }
					else
                    {
                        tv.TextSize = 20;
					}
                    
                    tv.SetTypeface(tf, TypefaceStyle.Normal);
                    tv.SetTextColor(Color.ParseColor(textcolorselected));
                }
                for (int j = 0; j < TabHost.TabWidget.ChildCount; j++)
                {
                    if (k != j)
                    {
                        TabHost.TabWidget.GetChildAt(j).SetBackgroundColor(Color.ParseColor(tabcolor));
                    }
                    else
                    {
                        TabHost.TabWidget.GetChildAt(k).SetBackgroundColor(Color.ParseColor(tabcolorselected));

                    }
                }


            }
			}
			catch (Exception ex) {
				// Any exception, such as a color string that ParseColor rejects, is reported to
				// GAService and swallowed, so the screen stays up with partial styling.
				GAService.GetGASInstance ().Track_App_Exception (ex.StackTrace, false);

			}
        }

        protected override void OnStart()
        {
            base.OnStart();

        }
        protected override void OnStop()
        {
            base.OnStop();

        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

        }

        /// <summary>
        /// Back clears the saved query, so the next visit starts on the empty-search path.
        /// Returning true marks it as handled; other keys go to the base handler.
        /// </summary>
        public override bool OnKeyDown([GeneratedEnum] Keycode keyCode1, KeyEvent event1)
        {
            if (keyCode1 != Keycode.Back)
            {
                return base.OnKeyDown(keyCode1, event1);
            }
            // The base handler still runs for Back, so the usual Back behavior happens along with
            // the reset.
            base.OnKeyDown(keyCode1, event1);
            AppSettings.SearchText = "";
            return true;
        }

    }
}
