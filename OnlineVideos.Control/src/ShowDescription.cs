/*
 * Fills a show detail screen. A BackgroundWorker reads the KEY_SHOWID intent extra and loads the
 * show record. Its completion handler then inflates the layout and fills the title, subtitle,
 * release date, cleaned description, rating and tile images, and the favourite toggle. A
 * cancelable progress dialog covers the load and is closed when the views are filled or the
 * activity is destroyed. The record passes between the two worker handlers through objShowList.
 * The show id is kept in AppSettings.ShowID for the long-press title editor, which writes a new
 * title to the ShowList table. Each handler logs its own exceptions to the Flurry agent with the
 * device model rather than rethrowing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using OnlineVideos.Data;
using OnlineVideos.Entities;
using Common.Library;
using Java.Net;
using System.Threading.Tasks;


namespace OnlineVideos.Control
{
    [Activity(Label = "ShowDescription")]
    public class ShowDescription : Activity
    {
        //Variables Declaration
        List<ShowList> objMovieList = new List<ShowList>();
        ListView listView;
        /// <summary>
        /// Holds the record read by worker_RunWorkerCompleted to fill the views; it starts as an
        /// empty instance until Worker_DoWork replaces it with the loaded show.
        /// </summary>
        ShowList objShowList = new ShowList();
        /// <summary>
        /// Two overlapping icons: the first marks the show as favourite on tap, the second unmarks
        /// it; the click handlers keep one visible and the other invisible.
        /// </summary>
        ImageView favorateImageview;
        ImageView notfavorateImageview;
        /// <summary>
        /// Created in OnCreate, then cancelled by worker_RunWorkerCompleted once the views are
        /// filled, or by OnDestroy if it is still showing.
        /// </summary>
        ProgressDialog _progressDialog;
        //Flurry Analytics
        flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();
        /// <summary>
        /// Popup built by EditVideoMixTitlePopUp; kept in a field so the close and save click
        /// lambdas can dismiss it.
        /// </summary>
        PopupWindow _popupVideoMix;
        LinearLayout layoutOfPopup;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            try
            {
                //Log Properties
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
                //Background worker
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                // Loading starts before the progress dialog is created; the layout is not inflated
                // until worker_RunWorkerCompleted runs, so until then the activity shows only the
                // dialog.
                worker.RunWorkerAsync();

                //Progress Dialog
                if (_progressDialog == null)
                {
                    _progressDialog = ProgressDiaLog.createProgressDialog(this);
                    _progressDialog.Show();
                    _progressDialog.SetCancelable(true);
                    _progressDialog.SetCanceledOnTouchOutside(false);
                    // The cancel listener only dismisses the dialog; the worker keeps running and
                    // still fills the views when it finishes.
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
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in ShowDescription activity: Device Name:" + Android.OS.Build.Model);
            }
        }
        ///Back Ground Work
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The show id comes from the KEY_SHOWID extra that ShowDetail puts on each tab
                // intent, and is copied to AppSettings.ShowID so the title editor can use it after
                // loading.
                var showID = Intent.GetStringExtra("KEY_SHOWID");
                AppSettings.ShowID = showID;
                // Replaces the placeholder record; the completion handler reads it after this
                // method returns. If this call throws, the placeholder stays and the views are
                // filled from its values.
                objShowList = OnlineShow.GetVideoDetail(showID);
            }
            catch (System.Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "Worker_DoWork method in ShowDescription activity: Device Name:" + Android.OS.Build.Model);
            }
        }
        //properties method to set them accordingly with sizeOFPixels

        private int ConvertPixelsToDp(float pixelValue)
        {
            // Divides physical pixels by the display density factor and truncates toward zero:
            // 1080 px at density 3.0 gives 360 dp, and 1601 px at density 2.0 gives 800 dp (800.5
            // truncated).
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }
        ///This method will work after back grond worker has done its work
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                //This function used to getSize of any Device
                DisplayMetrics metrics = Resources.DisplayMetrics;
                // The width in dp decides the description text size further down.
                var widthInDp = ConvertPixelsToDp(metrics.WidthPixels);
                var heightInDp = ConvertPixelsToDp(metrics.HeightPixels);

                var context = this;
                // The layout is inflated here, after loading, so every FindViewById in this method
                // depends on this call coming first.
                SetContentView(Resource.Layout.ShowDescription);

                // Colors and fonts come from string resources; textColor and Description_Color
                // read the same resource, and the two font values are asset paths passed to
                // Typeface.CreateFromAsset.
                string textColor = context.GetString(Resource.String.MessageTextColor);
                string Font = context.GetString(Resource.String.TextFont);
                string Description_Color = context.GetString(Resource.String.MessageTextColor);
                string DescriptionFont = context.GetString(Resource.String.TextFontType);

                // TextFont is used for the title, subtitle, date and a real description;
                // TextFontType only for the fallback description messages.
                Typeface typeFace = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, Font);
                Typeface typeFaceDescription = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, DescriptionFont);

                var Title = this.FindViewById<TextView>(Resource.Id.title);
                Title.Text = objShowList.Title;
                Title.SetTypeface(typeFace, TypefaceStyle.Normal);
                Title.SetTextColor(Color.ParseColor(textColor));

                var DisplaySubtitle = this.FindViewById<TextView>(Resource.Id.displaysubtitle);
                DisplaySubtitle.Text = objShowList.SubTitle;
                DisplaySubtitle.SetTypeface(typeFace, TypefaceStyle.Normal);
                DisplaySubtitle.SetTextColor(Color.ParseColor(textColor));

                var releseDate = this.FindViewById<TextView>(Resource.Id.ReleseDate);
                releseDate.SetText(objShowList.ReleaseDate, TextView.BufferType.Normal);
                releseDate.SetTypeface(typeFace, TypefaceStyle.Normal);
                releseDate.SetTextColor(Color.ParseColor(textColor));

                var DisplayDescription = this.FindViewById<TextView>(Resource.Id.displaydescription);
                // Three cases: a null description shows a no-description message, a non-empty one
                // is cleaned and shown, and an empty string shows a no-videos message; both
                // fallbacks keep the default text size.
                if (objShowList.Description == null)
                {
                    DisplayDescription.Text = "No description available";
                    DisplayDescription.SetTextColor(Color.ParseColor(Description_Color));
                    DisplayDescription.SetTypeface(typeFaceDescription, TypefaceStyle.Normal);
                }
                else if (objShowList.Description != "")
                {
                    // Remove the text in the brackets from the string
                    string description = objShowList.Description;
                    // Bracketed text is stripped, round brackets first and then square ones. For
                    // "Drama (2010) [HD] series" the result is "Drama   series", with the
                    // surrounding spaces left in place.
                    description = this.RemoveBetween(description, '(', ')');
                    description = this.RemoveBetween(description, '[', ']');

                    DisplayDescription.Text = description;
                    // Set font size if device is phone or tablet
                    if (widthInDp >= 600) 
                    {
                        DisplayDescription.TextSize = 20;
                    }
                    else
                    {
                        DisplayDescription.TextSize = 18;
                    }
                    DisplayDescription.SetTypeface(typeFace, TypefaceStyle.Normal);

                    DisplayDescription.SetTextColor(Color.ParseColor(textColor));
                }
                else
                {
                    DisplayDescription.Text = "No videos available";
                    DisplayDescription.SetTextColor(Color.ParseColor(Description_Color));
                    DisplayDescription.SetTypeface(typeFaceDescription, TypefaceStyle.Normal);
                }

                ImageView ratingimageview = (ImageView)FindViewById(Resource.Id.imageview1);
                // ImageHelper.LoadRatingImage turns the rating into a drawable name, which is then
                // resolved by name; Resources.GetIdentifier returns 0 when no drawable with that
                // name exists.
                String rating = ImageHelper.LoadRatingImage(objShowList.Rating.ToString());
                int id = ratingimageview.Resources.GetIdentifier(rating, "drawable", context.PackageName);
                ratingimageview.SetImageResource(id);

                ImageView imageview = (ImageView)FindViewById(Resource.Id.imageview);
                // The tile image is first looked for in the app's personal folder under the
                // TileImage file name; if it is there, the file is decoded into a bitmap and the
                // using block closes the stream after decoding.
                string filePath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), objShowList.TileImage);
                if (System.IO.File.Exists(filePath))
                {
                    using (var fileStream = System.IO.File.OpenRead(filePath))
                    {
                        var bmp = Android.Graphics.BitmapFactory.DecodeStream(fileStream);
                        imageview.SetImageBitmap(bmp);

                    }
                }
                else
                {
                    // Otherwise the file name is mapped to a bundled drawable name: it is
                    // lower-cased, ".jpg" and punctuation are removed, each digit is spelled out
                    // and spaces are dropped. For example, "My-Show_2.jpg" becomes "my-show_2",
                    // then "myshow2", then "myshowtwo". Digits are replaced in order from 0 to 9,
                    // so "10" becomes "1zero" and then "onezero".
                    var myImage = (objShowList.TileImage.ToLower()).Replace(".jpg", "").Replace(".", "").Replace("-", "").Replace("(", "").Replace(")", "").Replace("_", "").Replace("/", "").Replace("0", "zero").Replace("1", "one").Replace("2", "two").Replace("3", "three").Replace("4", "four").Replace("5", "five").Replace("6", "six").Replace("7", "seven").Replace("8", "eight").Replace("9", "nine").Replace("!", "").Trim().Replace(" ", "");

                    int id1 = imageview.Resources.GetIdentifier(myImage, "drawable", this.PackageName);
                    imageview.SetImageResource(id1);
                }


                //For Favorate feature
                favorateImageview = (ImageView)FindViewById(Resource.Id.favImageview);
                notfavorateImageview = (ImageView)FindViewById(Resource.Id.notfavImageview);
                bool checkfavorateMovies;
                // FavoritesManager.checkxml decides the initial icon state. Only the handler for
                // the visible icon is attached here; the click handlers attach the other one when
                // they swap icons.
                checkfavorateMovies = FavoritesManager.checkxml();
                if (!checkfavorateMovies)
                {
                    notfavorateImageview.Visibility = ViewStates.Invisible;
                    favorateImageview.Click += new EventHandler(favorateImageviewClicked);
                }
                else
                {
                    notfavorateImageview.Visibility = ViewStates.Visible;
                    favorateImageview.Visibility = ViewStates.Invisible;
                    notfavorateImageview.Click += new EventHandler(notfavorateImageviewClicked);
                }
                // Long-pressing the title opens the context menu built in OnCreateContextMenu,
                // which is the way into the title editor.
                RegisterForContextMenu(Title);
                // The dialog is closed only after all views are filled; if the user already
                // cancelled it, IsShowing is false and nothing happens.
                if (_progressDialog.IsShowing)
                {
                    _progressDialog.Cancel();
                }
            }
            catch (System.Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in ShowDescription activity: Device Name:" + Android.OS.Build.Model);
            }
        }
        /// <summary>
        /// This function Remove the [ ] and ( )content from show desc
        /// </summary>
        /// <param name="s"></param>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        private string RemoveBetween(string s, char begin, char end)
        {
            // Builds a non-greedy pattern such as \(.*?\) with both delimiters escaped, so each
            // pair is removed separately: "a (b) c (d)" becomes "a  c " rather than losing " c ".
            // An opener with no closer is left untouched, and because . does not match newlines, a
            // pair spanning lines is kept.
            Regex regex = new Regex(string.Format("\\{0}.*?\\{1}", begin, end));
            return regex.Replace(s, string.Empty);
        }
        private void favorateImageviewClicked(object sender, EventArgs eventArgs)
        {
            try
            {
                // Passes a fixed category string to FavoritesManager.Savemovieasfavorite, then
                // swaps the icons.
                FavoritesManager.Savemovieasfavorite("Movies");
                favorateImageview.Visibility = ViewStates.Invisible;
                notfavorateImageview.Visibility = ViewStates.Visible;
                // Removing before adding keeps exactly one subscription. A new delegate for the
                // same method on the same instance compares equal, so -= drops any earlier one,
                // and repeated toggles do not stack handlers that would fire several times per
                // tap.
                notfavorateImageview.Click -= new EventHandler(notfavorateImageviewClicked);
                notfavorateImageview.Click += new EventHandler(notfavorateImageviewClicked);
            }
            catch (System.Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "favorateImageviewClicked method in ShowDescription activity: Device Name:" + Android.OS.Build.Model);
            }
        }
        private void notfavorateImageviewClicked(object sender, EventArgs eventArgs)
        {
            try
            {
                FavoritesManager.RemoveFavoriteMovies();
                notfavorateImageview.Visibility = ViewStates.Invisible;
                favorateImageview.Visibility = ViewStates.Visible;
                // Same remove-then-add pattern as in favorateImageviewClicked, so the favourite
                // icon carries a single handler after any number of toggles.
                favorateImageview.Click -= new EventHandler(favorateImageviewClicked);
                favorateImageview.Click += new EventHandler(favorateImageviewClicked);
            }
            catch (System.Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "notfavorateImageviewClicked method in ShowDescription activity: Device Name:" + Android.OS.Build.Model);
            }
        }
        public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
        {
            try
            {
                // The menu item is added only when the application label equals one specific name;
                // for other labels nothing is added to the menu.
                if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Video Mix")
                {

                    int groupId = 2;
                    int menuItemId = 5;
                    int menuItemOrder = 2;
                    String menuItemTitle = "Edit Mix Title";
                    // Group 2, id 5, order 2; the id is what OnContextItemSelected passes on to
                    // the editor as its position argument.
                    IMenuItem menuItem1 = menu.Add(groupId, menuItemId, menuItemOrder, menuItemTitle);
                }
            }
            catch (System.Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, Constants.selecteditem.Title + "OnCreateContextMenu Method in ShowVideo activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        public override bool OnContextItemSelected(IMenuItem item)
        {
            try
            {
                // Any selected item opens the editor with its id (5 for the only item added
                // above); returning true tells Android the selection was handled.
                int selectedPosition = item.ItemId;
                EditVideoMixTitlePopUp(selectedPosition);
            }
            catch (System.Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, Constants.selecteditem.Title + "OnContextItemSelected Method in ShowVideo activity:Device Name:" + Android.OS.Build.Model);
            }
            return true;
        }

        /// <summary>
        /// Builds the title editor popup in code and stacks it vertically: a header row with a
        /// caption and close icon, a 4-pixel white rule, a label, a 500-pixel-wide text field and a
        /// save icon. Saving with text dismisses the popup, writes the title to the ShowList row
        /// for AppSettings.ShowID on a background task, and updates the on-screen title at once.
        /// Saving with an empty field shows a toast and keeps the popup open.
        /// </summary>
        private void EditVideoMixTitlePopUp(int ItemPosition)
        {
            LinearLayout.LayoutParams param = new LinearLayout.LayoutParams(new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            layoutOfPopup = new LinearLayout(this);
            layoutOfPopup.Orientation = Orientation.Vertical;
            layoutOfPopup.SetBackgroundResource(Resource.Drawable.CreateCustomVideoMixPopUp);
            layoutOfPopup.SetHorizontalGravity(GravityFlags.Center);
            layoutOfPopup.SetVerticalGravity(GravityFlags.Center);

            ///Header of pop up in which heading and close button are placed accordingly
            LinearLayout innerlayoutforPopup = new LinearLayout(this);
            innerlayoutforPopup.Orientation = Orientation.Horizontal;
            ViewGroup.LayoutParams param1 = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            innerlayoutforPopup.LayoutParameters = param1;
            TextView textView = new TextView(this);
            textView.Text = "Edit Mix Title";
            textView.TextSize = 20f;
            textView.SetTextColor(Android.Graphics.Color.White);
            LinearLayout.LayoutParams param2 = new LinearLayout.LayoutParams(new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent));
            // Left padding scales with screen width: at 1080 px the caption is indented 135 px and
            // the close icon below 180 px. The other paddings and margins are fixed pixel values,
            // not dp.
            textView.SetPadding((this.Resources.DisplayMetrics.WidthPixels / 8), 40, 0, 0);
            textView.LayoutParameters = param2;
            innerlayoutforPopup.AddView(textView);
            LinearLayout.LayoutParams param3 = new LinearLayout.LayoutParams(new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent));
            ImageView closebtnImageview = new ImageView(this);
            closebtnImageview.SetImageResource(Resource.Drawable.PopUpClose);
            closebtnImageview.LayoutParameters = param3;
            closebtnImageview.SetPadding((this.Resources.DisplayMetrics.WidthPixels / 6), 10, 0, 0);//for close img
            // Reads the field rather than a local; the field is assigned before the popup is
            // shown, so the lambda dismisses the current popup when tapped.
            closebtnImageview.Click += (s, e) => { _popupVideoMix.Dismiss(); };
            innerlayoutforPopup.AddView(closebtnImageview);
            layoutOfPopup.AddView(innerlayoutforPopup);
            ////////////////////////end of first Layout in Popup
            //Line like border
            View addgreyline = new View(this);
            // A height of 4 px with 10 px side margins draws the divider under the header.
            LinearLayout.LayoutParams layoutparam1 = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, 4);
            layoutparam1.SetMargins(10, 5, 10, 10);
            addgreyline.SetBackgroundColor(Android.Graphics.Color.White);
            addgreyline.LayoutParameters = layoutparam1;
            layoutOfPopup.AddView(addgreyline);
            //end of line

            //TextView Label
            TextView mixTitle = new TextView(this);
            mixTitle.SetText(Resource.String.CreateVideoMixeTitle);
            mixTitle.TextSize = 20f;
            mixTitle.SetTextColor(Android.Graphics.Color.White);
            mixTitle.Gravity = GravityFlags.Left;

            LinearLayout.LayoutParams textlabelparam = new LinearLayout.LayoutParams(new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent));
            // The negative left margin pulls the label 200 px left of where the centred layout
            // would place it.
            textlabelparam.SetMargins(-200, 20, 0, 0);
            mixTitle.LayoutParameters = textlabelparam;
            layoutOfPopup.AddView(mixTitle);
            //end of textview label

            //EditText for mix title
            LinearLayout.LayoutParams editvisibleparam = new LinearLayout.LayoutParams(new ViewGroup.LayoutParams(500, ViewGroup.LayoutParams.WrapContent));
            editvisibleparam.SetMargins(10, 20, 10, 10);
            EditText _editMixTitle = new EditText(this);
            _editMixTitle.TextSize = 20f;
            _editMixTitle.SetTextColor(Android.Graphics.Color.Black);
            _editMixTitle.LayoutParameters = editvisibleparam;
            layoutOfPopup.AddView(_editMixTitle);

            ///Add bottom submit button
            LinearLayout.LayoutParams param4 = new LinearLayout.LayoutParams(new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent));
            LinearLayout lastlayoutforPopup = new LinearLayout(this);
            lastlayoutforPopup.Orientation = Orientation.Horizontal;
            lastlayoutforPopup.LayoutParameters = param4;

            LinearLayout.LayoutParams param5 = new LinearLayout.LayoutParams(new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent));
            param5.SetMargins(80, 20, 0, 20);
            ImageView subbtnimageview = new ImageView(this);
            subbtnimageview.SetImageResource(Resource.Drawable.saveappbar);
            subbtnimageview.LayoutParameters = param5;
            subbtnimageview.Click += (s, e) =>
            {
                // Only an empty string blocks saving; whitespace-only text passes this check.
                if (_editMixTitle.Text != "")
                {
                    _popupVideoMix.Dismiss();
                    // QueryAsync binds the two ? placeholders in order to newTitle and showId, so
                    // both values go in as parameters rather than as text spliced into the
                    // command.
                    string command = "Update  ShowList  Set Title=? Where ShowID=?";
                    // The text and id are copied before Task.Run so the background query uses the
                    // values from the moment of the tap.
                    string newTitle = _editMixTitle.Text;
                    string showId = AppSettings.ShowID;
                    // The update runs on the thread pool; the handler does not wait for it and
                    // updates the visible title right away.
                    var titleUpdate = Task.Run(async () =>
                    {
                        List<ShowLinks> dt = await Constants.connection.QueryAsync<ShowLinks>(command, newTitle, showId);
                        return dt;
                    });
                    //get and change title text;
                    var title =(TextView) this.FindViewById(Resource.Id.title);
                    title.Text = _editMixTitle.Text;
                }
                else
                {
                    Android.Widget.Toast toast = Android.Widget.Toast.MakeText(this,"Please Enter Title",ToastLength.Short);
                    toast.SetGravity(GravityFlags.CenterHorizontal | GravityFlags.CenterVertical, 0, 0);
                    toast.Show();
                }
            };
            lastlayoutforPopup.AddView(subbtnimageview);
            layoutOfPopup.AddView(lastlayoutforPopup);
            _popupVideoMix = new PopupWindow(layoutOfPopup, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            // A focusable popup is needed for the EditText to receive keyboard input.
            _popupVideoMix.Focusable = true;
            _popupVideoMix.ContentView = layoutOfPopup;
            _popupVideoMix.ShowAtLocation(Window.DecorView, GravityFlags.CenterHorizontal | GravityFlags.CenterVertical, 0, 0);
            _popupVideoMix.ShowAsDropDown(layoutOfPopup,0,230);
        }

		protected override void OnStart()
        {
            // Starts the Flurry session, counts a page view and opens a timed event for this
            // activity each time it becomes visible; OnStop ends the session.
            base.OnStart();
            //send Flurry Report
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("ShowDescription activity", true);
        }
        protected override void OnStop()
        {
            base.OnStop();
            //Calling flurryAgent method
            _flurryAgent.OnStopActivity(this);
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Cancels the loading dialog if the activity goes away while it is still visible.
            if (_progressDialog.IsShowing)
            {
                _progressDialog.Cancel();
            }
        }
        /// <summary>
        /// Cancel listener for the loading dialog; it keeps the context and activity passed in but
        /// only dismisses the dialog it is given.
        /// </summary>
        public class ProgressDialogCancel : Java.Lang.Object, IDialogInterfaceOnCancelListener
        {
            Context _context;
            private readonly Activity _activity;
            public ProgressDialogCancel(Context context, Activity activity)
            {
                _context = context;
                _activity = activity;
            }

            public void OnCancel(IDialogInterface dialog)
            {
                dialog.Dismiss();
            }
        }
    }
}
