/*
 * Shows a show's detail screen as a five-tab host: Detail, Movie, Video, Audio and Cast. Every
 * tab's child activity receives the show ID under KEY_SHOWID, and Movie, Video and Audio also
 * receive the title. The show ID is also written to AppSettings.ShowID. The selected tab index is
 * kept in tabid and copied to Constants.TabId on each tab change, and then changeTextColor
 * restyles the tabs. CreateVideoMixPopUp builds a separate language-choice popup whose save button
 * sets Constants.AudioLanguages and opens the web media search screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Util;
using Android.Content.Res;
using Common.Library;

namespace OnlineVideos.Control
{
    [Activity(Label = "Detail",Theme="@style/TitleTheme")]
    public class MovieDetail : TabActivity
    {
        #region Global ref
        /// <summary>
        /// Index of the tab painted as selected. It starts from the optional Tabid extra, or 0 when
        /// that extra is absent, and every TabChanged event updates it.
        /// </summary>
        private int tabid;
        /// <summary>
        /// Both are assigned in CreateVideoMixPopUp, and the close button's handler dismisses the
        /// popup through _popupVideoMix.
        /// </summary>
        LinearLayout layoutOfPopup;
        PopupWindow _popupVideoMix;
        #endregion

        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                Intent intent;
                TabHost.TabSpec spec;

                base.OnCreate(bundle);

                #region Get BO from passed activity

                // get Title, ShowID from intent.
                string Title = this.Intent.GetStringExtra("Title");
                // All three extras are strings, and Tabid must parse as an int when present.
                // ShowID is stored in the shared AppSettings.ShowID before any tab is built.
                string ShowID = this.Intent.GetStringExtra("ShowId");
                string TabId = this.Intent.GetStringExtra("Tabid");
                AppSettings.ShowID = ShowID;

                #endregion

                #region Get Activity wideth & height
                DisplayMetrics metrices = this.Resources.DisplayMetrics;
                int AppWidth = ConvertPixelsToDp(metrices.WidthPixels);
                int AppHeight = ConvertPixelsToDp(metrices.HeightPixels);
                #endregion

                // Use a custom title bar
                this.RequestWindowFeature(WindowFeatures.CustomTitle);

                // Set Layout & Title
                this.SetContentView(Resource.Layout.Detail);
                this.Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);

                #region Read file from Assets to get Title font and color

                MovieDetail active = this;

                string TitleFontColor = active.GetString(Resource.String.HeaderTitleFontColor);
                string TitleFont = active.GetString(Resource.String.DetailHeaderTitleFont);

                #endregion

                #region Set Title font, sroif , size

                Typeface Title_Sroif = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, TitleFont);

                #endregion

                // The title gets the intent's Title, the font asset named by DetailHeaderTitleFont
                // and the parsed header color. A missing font or an unparsable color throws into
                // the catch at the end of OnCreate.
                TextView _title = (TextView)this.FindViewById(Resource.Id.Title);
                _title.Text = Title;
                _title.SetTypeface(Title_Sroif, TypefaceStyle.Normal);
                _title.SetTextColor(Color.ParseColor(TitleFontColor));
                _title.TextSize = 20;

                // OnCreate already runs on the UI thread, so RunOnUiThread executes this block at
                // once instead of queueing it. Exceptions thrown inside, such as a FormatException
                // from int.Parse, therefore still reach OnCreate's catch.
                this.RunOnUiThread(() =>
                {


                    // Get Current Tabid to for latest selected bookmark tabid
                    if (TabId!=null)
                    tabid = int.Parse(TabId);

                    // Detail tab
                    intent = new Intent(this, typeof(ShowDescription));
                    intent.AddFlags(ActivityFlags.NewTask);
                    spec = TabHost.NewTabSpec("Detail");
                    spec.SetIndicator("Detail");
                    intent.PutExtra("KEY_SHOWID", ShowID);
                    // SetFlags replaces every flag on the intent, so the NewTask flag added just
                    // above is dropped and the tab's intent carries only ClearTop. The same
                    // pattern repeats for all five tabs.
                    spec.SetContent(intent.SetFlags(ActivityFlags.ClearTop));
                    TabHost.AddTab(spec);

                    // Movie chapters tab
                    intent = new Intent(this, typeof(ShowChapter));
                    intent.AddFlags(ActivityFlags.NewTask);
                    spec = TabHost.NewTabSpec("Movie");
                    spec.SetIndicator("Movie");
                    // Movie, Video and Audio also receive the title, while Detail and Cast get
                    // only the show ID.
                    intent.PutExtra("Title", Title);
                    intent.PutExtra("KEY_SHOWID", ShowID);
                    spec.SetContent(intent.SetFlags(ActivityFlags.ClearTop));
                    TabHost.AddTab(spec);


                    // Video Part 
                    intent = new Intent(this, typeof(ShowVideo));
                    intent.AddFlags(ActivityFlags.NewTask);
                    spec = TabHost.NewTabSpec("Video");
                    spec.SetIndicator("Video");
                    intent.PutExtra("Title", Title);
                    intent.PutExtra("KEY_SHOWID", ShowID);
                    spec.SetContent(intent.SetFlags(ActivityFlags.ClearTop));
                    TabHost.AddTab(spec);



                    // Audio Parts
                    intent = new Intent(this, typeof(ShowAudio));
                    intent.AddFlags(ActivityFlags.NewTask);
                    spec = TabHost.NewTabSpec("Audio");
                    spec.SetIndicator("Audio");
                    intent.PutExtra("Title", Title);
                    intent.PutExtra("KEY_SHOWID", ShowID);
                    spec.SetContent(intent.SetFlags(ActivityFlags.ClearTop));
                    TabHost.AddTab(spec);

                    // Cast tab
                    intent = new Intent(this, typeof(ShowCast));
                    intent.AddFlags(ActivityFlags.NewTask);
                    spec = TabHost.NewTabSpec("Cast");
                    spec.SetIndicator("Cast");
                    intent.PutExtra("KEY_SHOWID", ShowID);
                    spec.SetContent(intent.SetFlags(ActivityFlags.ClearTop));
                    TabHost.AddTab(spec);

                    // The handler is attached only after all five tabs exist, so adding tabs never
                    // triggers it. changeTextColor is then run once by hand to style the starting
                    // state.
                    TabHost.TabChanged += LayoutTabHost_TabChanged;
                    changeTextColor(tabid);

                });

            }
            catch (Exception ex)
            {
                // Any setup failure is caught here. The message is read into a local and nothing
                // more is done, so the screen stays as far as setup got.
                var message = ex.Message;
            }
        }

        #region Function to convert pixels to Dp for screen Resoltion
        /// <summary>
        /// Pixels divided by display density and truncated; 720 px at density 2.0 gives 360.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
        {
            return (int)((pixelValue) / this.Resources.DisplayMetrics.Density);
        }
        #endregion

        #region Event to handle TabChanged event
        /// <summary>
        /// Keeps the selected index in both the instance field and the static Constants.TabId, then
        /// repaints every tab around it.
        /// </summary>
        void LayoutTabHost_TabChanged(object sender, TabHost.TabChangeEventArgs e)
        {
            tabid = TabHost.CurrentTab;
            Constants.TabId = tabid;
            changeTextColor(tabid);
        }
        #endregion

        /// <summary>
        /// Builds and shows a focusable popup. It has a header row with a "Select Language" label
        /// and a close image, a white divider 4 px high, a spinner listing Hindi, Telugu and Tamil,
        /// and a save image. Each call creates new views and replaces both popup fields.
        /// </summary>
        private void CreateVideoMixPopUp()
        {
            LinearLayout.LayoutParams vParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.FillParent);
           
            layoutOfPopup = new LinearLayout(this);
            layoutOfPopup.Orientation = Android.Widget.Orientation.Vertical;
            layoutOfPopup.SetBackgroundResource(Resource.Drawable.CreateCustomVideoMixPopUp);
            layoutOfPopup.SetHorizontalGravity(GravityFlags.Center);
            layoutOfPopup.SetVerticalGravity(GravityFlags.Center);

            LinearLayout searchLayout = new LinearLayout(this);
            searchLayout.Orientation = Android.Widget.Orientation.Horizontal;
            ViewGroup.LayoutParams p1 = new ViewGroup.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
            searchLayout.LayoutParameters = p1;

            TextView txtSrch = new TextView(this);
            txtSrch.Text = "Select Language";
            txtSrch.TextSize = 20;
            txtSrch.SetTextColor(Android.Graphics.Color.White);
            LinearLayout.LayoutParams txtSrchlinear = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            txtSrch.SetPadding(25, 40, 0, 0);
            txtSrch.LayoutParameters = txtSrchlinear;
            searchLayout.AddView(txtSrch);

            LinearLayout.LayoutParams imgclosepopuplinear = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            ImageView imgclosepopup = new ImageView(this);
            imgclosepopup.SetImageResource(Resource.Drawable.PopUpClose);
            imgclosepopup.LayoutParameters = imgclosepopuplinear;
            // The close image is pushed right by left padding equal to half the screen width in
            // pixels, e.g. 540 px on a display 1080 px wide.
            imgclosepopup.SetPadding(Resources.DisplayMetrics.WidthPixels / 2, 6,6, 0);
            imgclosepopup.Click += delegate
            {
                // The field is read when the image is clicked, and by then _popupVideoMix has been
                // assigned further down this method.
                _popupVideoMix.Dismiss();
            };
            searchLayout.AddView(imgclosepopup);

            layoutOfPopup.AddView(searchLayout);

            View line_deactiavte = new View(this);
            LinearLayout.LayoutParams lp = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, 4);
            lp.SetMargins(10, 5, 10, 10);
            line_deactiavte.SetBackgroundColor(Color.White);
            line_deactiavte.LayoutParameters = lp;
            layoutOfPopup.AddView(line_deactiavte);


            Spinner _sprAudioCategory = new Spinner(this);
            LinearLayout.LayoutParams param1 = new LinearLayout.LayoutParams(500, ViewGroup.LayoutParams.WrapContent);

            param1.SetMargins(10, 20, 10, 10);
            List<string> ddl = new List<string>();
            ddl.Add("Hindi");
            ddl.Add("Telugu");
            ddl.Add("Tamil");


            _sprAudioCategory.LayoutParameters = param1;
            var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleListItem1, ddl);
            _sprAudioCategory.Adapter = adapter;
            layoutOfPopup.AddView(_sprAudioCategory);

            LinearLayout.LayoutParams linearParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            LinearLayout buttonlayout = new LinearLayout(this);
            buttonlayout.Orientation = Android.Widget.Orientation.Horizontal;
            buttonlayout.LayoutParameters = linearParams;

            LinearLayout.LayoutParams imgSaveparams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            imgSaveparams.SetMargins(80, 20, 0, 20);
            ImageView imgSave = new ImageView(this);
            imgSave.SetImageResource(Resource.Drawable.saveappbar);
            imgSave.LayoutParameters = imgSaveparams;
            imgSave.Click += delegate
            {
                // The spinner selects its first entry by default, so if the user makes no choice,
                // "Hindi" is stored.
                Constants.AudioLanguages = _sprAudioCategory.SelectedItem.ToString();
                this.StartActivity(typeof(WebMediaSearch));
            };
            buttonlayout.AddView(imgSave);

            layoutOfPopup.AddView(buttonlayout);
            _popupVideoMix = new PopupWindow(layoutOfPopup, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            _popupVideoMix.Focusable = true;
            _popupVideoMix.ContentView = layoutOfPopup;
            // Shown centered over the activity window's decor view.
            _popupVideoMix.ShowAtLocation(Window.DecorView, GravityFlags.Center, 0, 0);
            _popupVideoMix.ShowAsDropDown(layoutOfPopup, 0, 230);

        }

        #region  change color of selected tab
        /// <summary>
        /// Same styling rule as CastDetail's changeTextColor. Tab k's title and background get
        /// TextSelectedColor and TabSelectedColor, and every other tab gets TextColor and TabColor.
        /// Each title also gets bottom padding 6, size 20 and the TextFontType typeface. With five
        /// tabs and k = 2, only the Video tab is drawn selected, while an out-of-range k from the
        /// Tabid extra leaves all five normal. Failures are swallowed, so tabs after the failing
        /// one keep their old look.
        /// </summary>
        private void changeTextColor(int k)
        {
            try
            {

                for (int i = 0; i < TabHost.TabWidget.ChildCount; i++)
                {
                    #region To read font & text color

                    MovieDetail active = this;

                    #endregion

                    string TextFontType = active.GetString(Resource.String.TextFontType);
                    string TextColor = active.GetString(Resource.String.TextColor);
                    string TextSelectedColor = active.GetString(Resource.String.TextSelectedColor);
                    string TabColor = active.GetString(Resource.String.TabColor);
                    string TabSelectedColor = active.GetString(Resource.String.TabSelectedColor);

                    Typeface Navigator_Sroif = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, TextFontType);

                    if (k != i)
                    {
                        TextView textone = (TextView)TabHost.TabWidget.GetChildAt(i).FindViewById(Android.Resource.Id.Title);
                        textone.SetPadding(0, 0, 0, 6);
                        textone.TextSize = 20;
                        textone.SetTypeface(Navigator_Sroif, TypefaceStyle.Normal);
                        textone.SetTextColor(Color.ParseColor(TextColor));
                    }
                    else
                    {
                        TextView textone = (TextView)TabHost.TabWidget.GetChildAt(k).FindViewById(Android.Resource.Id.Title);
                        textone.SetPadding(0, 0, 0, 6);
                        textone.TextSize = 20;
                        textone.SetTypeface(Navigator_Sroif, TypefaceStyle.Normal);
                        textone.SetTextColor(Color.ParseColor(TextSelectedColor));
                    }

                    for (int j = 0; j < TabHost.TabWidget.ChildCount; j++)
                    {
                        if (k != j)
                            TabHost.TabWidget.GetChildAt(j).SetBackgroundColor(Color.ParseColor(TabColor));
                        else
                            TabHost.TabWidget.GetChildAt(k).SetBackgroundColor(Color.ParseColor(TabSelectedColor));
                    }
                }                
            }
            catch (Exception)
            {

            }
        }
        #endregion

    }
}
