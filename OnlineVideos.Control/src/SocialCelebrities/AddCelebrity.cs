/*
 * Runs a screen for entering a person's name and Facebook, Twitter and blog ids, choosing a
 * profile image, and saving them. OnCreate prefills the fields from static Constants values and
 * wires click handlers. The lookup handlers pass URLs to other activities only through static
 * Constants fields. On create, and again on save, the image at Constants.SaveOnlineImage is
 * fetched synchronously. Saving inserts a CastProfile row through AddCast1, copies the image to a
 * file, and then adds one Phone_SocialFeed row per feed type for the newest profile with that
 * name. OnStop writes the typed name back to Constants so the next OnCreate restores it.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Net;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Graphics;
using System.Threading.Tasks;
using Android.Provider;
using Android.Net;
using Android.Content;
using OnlineVideos.Control;
using OnlineVideos.Entities;
using OnlineVideos.Data;
using Common;
using Common.Library;
using SQLite;
using System.Linq.Expressions;

/// <summary>
/// Module                 :       Add Celebrity  
/// Description            :       Adds a new person with a profile image
///                                and the person's social feed links.
/// </summary>
namespace SocialCelebrities
{
    /// <summary>
    /// Add Celebrity
    /// </summary>
     [Activity(Label = "Social Celebrities", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class AddCelebrity : Activity
    {
        private EditText celebrityName;
        private TextView fbId;
        private TextView twittScreenName;
        private TextView bloggerId;
        /// <summary>
        /// Tapping these three images opens a lookup page built from the matching id field.
        /// </summary>
        private ImageView fbOnline;
        private ImageView twitterOnline;
        private ImageView bloggerOnline;
        /// <summary>
        /// The gallery result for request code 1 is shown in localImage, and onlineImage shows the
        /// downloaded Constants.SaveOnlineImage picture.
        /// </summary>
        private ImageView onlineImage;
        private ImageView localImage;
        private Button _btnsave;

        /// <summary>
        /// Override On Create Method
        /// </summary>
        /// <param name="bundle">bundle</param>
         protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.SetContentView(Resource.Layout.AddCelebrity);
            celebrityName = (EditText)FindViewById(Resource.Id.editText1);
            // Restores the name that OnStop last saved, so text typed before leaving survives a
            // re-create.
            celebrityName.Text = Constants.AddCelebretyName;
            fbId = (TextView)FindViewById(Resource.Id.editText2);
            fbId.Text = Constants.Desc;
            twittScreenName = (TextView)FindViewById(Resource.Id.editText3);
            twittScreenName.Text = Constants.TwitterScreenName;
            bloggerId = (TextView)FindViewById(Resource.Id.editText4);
            bloggerId.Text = Constants.Bloggeid;
            fbOnline = (ImageView)FindViewById(Resource.Id.imageView6);
            fbOnline.SetImageResource(Resource.Drawable.online);
            twitterOnline = (ImageView)FindViewById(Resource.Id.imageView2);
            twitterOnline.SetImageResource(Resource.Drawable.online);
            bloggerOnline = (ImageView)FindViewById(Resource.Id.imageView7);
            bloggerOnline.SetImageResource(Resource.Drawable.online);

            localImage = (ImageView)FindViewById(Resource.Id.imageView4);
            localImage.SetImageResource(Resource.Drawable.peoplefromlocal);
            onlineImage = (ImageView)FindViewById(Resource.Id.imageView5);
            onlineImage.SetImageResource(Resource.Drawable.peoplefromonline);
            _btnsave = (Button)FindViewById(Resource.Id.button1);
            // Runs once, against the prefilled name only. Later edits and the save path never
            // re-check the field.
            if (string.IsNullOrEmpty(celebrityName.Text))
            {
                celebrityName.Error = "Name cannot be empty";
            }
            else
            {
                celebrityName.Error = null;
            }


            #region click events
            
            onlineImage.Click += (a, b) =>
            {
                // Appends the raw name text to the search URL and hands it over only through the
                // static field, because the intent carries no extras.
                Constants.ImgvPersonOnlineImage = "http://www.bing.com/images/search?q=" + celebrityName.Text;
                StartActivity(typeof(DisplayOnlineImages));
            };

            try
            {
                localImage.Click += (a, b) =>
                {
                    // Creates an intent to select images from the gallery
                
                    var imageIntent = new Intent();
                     imageIntent.SetType("image/*");
                    imageIntent.SetAction(Intent.ActionGetContent);
                    // Request code 1 here must match the check in OnActivityResult, or the picked
                    // image is never shown.
                    StartActivityForResult(
                        Intent.CreateChooser(imageIntent, "selectpicture"), 1);
                        
                };
            }
            catch (Exception ee)
            {

            }
            fbOnline.Click += (a, b) =>
            {
                // The three lookup handlers share Constants.Online, so only the last tapped URL is
                // kept when AddingOnlineVideosWebSearch starts.
                Constants.Online = "http://www.findmyfacebookuid.com/" + fbId.Text;

                StartActivity(typeof(AddingOnlineVideosWebSearch));
            };
            twitterOnline.Click += (a, b) =>
            {
                Constants.Online = "http://gettwitterid.com/" + twittScreenName.Text;
                StartActivity(typeof(AddingOnlineVideosWebSearch));
            };
            bloggerOnline.Click += (a, b) =>
            {
                Constants.Online = "https://www.google.co.in/" + bloggerId.Text;
                StartActivity(typeof(AddingOnlineVideosWebSearch));


            };

            try
            {
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(Constants.SaveOnlineImage);
                request.Method = "Get"; 
                // Task.Run(...).Result blocks OnCreate until the response arrives. Any failure,
                // including a null or bad URL, falls into the empty catch and leaves the drawable
                // in place.
                using (HttpWebResponse response = (HttpWebResponse)Task.Run(async () => await request.GetResponseAsync()).Result)
                using (Stream stream = response.GetResponseStream()) {
                    onlineImage .SetImageBitmap(Android.Graphics.BitmapFactory.DecodeStream(stream));

                } 
            }
            catch (Exception ex)
            {

            }

            _btnsave.Click += (a, b) =>
            {
                // Each key becomes the row's FeedType and also selects how the link text is shaped
                // in the loop below.
                IDictionary<string, TextView> onlineUrls = new Dictionary<string, TextView>();
                onlineUrls.Add("FaceBook", fbId);
                onlineUrls.Add("Twitter", twittScreenName);
                onlineUrls.Add("Blog", bloggerId);
                // AddCast1 inserts the profile and calls Finish first, but the rest of this
                // handler still runs afterwards on the same call.
                AddCast1(celebrityName.Text, Constants.SaveOnlineImage);
                try
                {
                   
                        HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(Constants.SaveOnlineImage);
                        HttpWebResponse response = (HttpWebResponse)Task.Run(async () => await request.GetResponseAsync()).Result;
                        // Names the file after the Facebook id text; for example, "12345" becomes
                        // "12345.png" in the personal folder. File.Create overwrites any file
                        // already there with that name.
                        string path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), fbId.Text + ".png");
                        using (Stream stream = response.GetResponseStream())
                        using (FileStream Fstream = File.Create(path))
                        {
                            stream.CopyTo(Fstream);

                        }
                }
                catch (Exception ex)
                {
                    
                }

                foreach (var key in onlineUrls)
                {
                    
                    Phone_SocialFeed model = new Phone_SocialFeed();

                    // Picks the profile with the highest PersonID among rows whose Name matches.
                    // If the name already exists, the feeds attach to the most recent one.
                    model.PersonId = Task.Run(async () => await Constants.connection.Table<CastProfile>().Where(j => j.Name == celebrityName.Text).OrderByDescending(i => i.PersonID).FirstOrDefaultAsync()).Result.PersonID;
                    model.FeedType = key.Key + string.Empty;
                    // Adding string.Empty leaves the key unchanged, so this compares plain
                    // strings.
                    if (key.Key + string.Empty == "FaceBook")
                    {
                        // Embeds the typed Facebook id into an RSS feed URL as its id parameter.
                        model.FeedLink = "https://www.facebook.com/feeds/page.php?id=" + key.Value.Text + "&format=rss20";
                    }
                    else if (key.Key + string.Empty == "Twitter")
                    {
                        // Drops a single leading "@", so "@abc" is stored as "abc" and "abc" stays
                        // as it is.
                        if (key.Value.Text.StartsWith("@"))
                        {
                            model.FeedLink = key.Value.Text.Substring(1);
                        }
                        else
                        {
                            model.FeedLink = key.Value.Text;
                        }
                    }
                    else
                    {
                        // The blog id is stored exactly as typed.
                        model.FeedLink = key.Value.Text;
                    }
                    // The returned task is not awaited, so the loop goes on to the next feed
                    // without waiting for this insert.
                    Constants.connection.InsertAsync(model);
                }

                // Reads every feed row, newest person first, by blocking on the async query.
                var socialFeeds = Task.Run(async () => await Constants.connection.Table<Phone_SocialFeed>().OrderByDescending(i => i.PersonId).ToListAsync()).Result;

            };
            #endregion
        }

        /// <summary>
        /// Add Cast
        /// </summary>
        /// <param name="personName">person Name</param>
        /// <param name="flickerpersonImageUrl">flicker PersonImage Url</param>
        private void AddCast1(string personName, string flickerpersonImageUrl)
        {


            // Builds the INSERT as text, so both values go through EscapeSqlText to keep quotes
            // inside the literals.
            DownloadManager.InsertDataIntoDataBase("insert into CastProfile(Name,FlickrPersonImageUrl)values('"
                + EscapeSqlText(personName) + "','" + EscapeSqlText(flickerpersonImageUrl) + "')");
            // Leaves the screen straight after the insert. The caller's remaining save steps run
            // after this returns.
            base.OnBackPressed();
            this.Finish();
        }

        /// <summary>
        /// Escapes a text value for use inside a quoted SQL literal
        /// </summary>
        /// <param name="value">value</param>
        private static string EscapeSqlText(string value)
        {
            // Doubles each single quote, so O'Brien becomes O''Brien; null turns into an empty
            // literal.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Override On Activity Result Method
        /// </summary>
        /// <param name="requestCode">requestCode</param>
        /// <param name="resultCode">resutlCode</param>
        /// <param name="data">data</param>
        protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data)
        {
            //Gets the picked image and shows it
            base.OnActivityResult(requestCode, resultCode, data);
            // Ignores cancelled picks and any other request code. Only the gallery chooser started
            // with code 1 updates imageView4.
            if (resultCode == Result.Ok && requestCode == 1)
            {
                // Find the image view, to display the image.
                var imageView = base.FindViewById<ImageView>(Resource.Id.imageView4);
                // Gets the result
                var uri = data.Data;
                // Getting the bitmap from the result URI
                Android.Graphics.Bitmap bitmap = MediaStore.Images.Media.GetBitmap(
                    this.ContentResolver, uri);
                // Sets the image to the image view.
                imageView.SetImageBitmap(bitmap);
            }
        }

        protected override void OnStop()
        {
            base.OnStop();
            // Keeps the current name in the static field that OnCreate reads, so it is prefilled
            // when the screen is next created.
            Constants.AddCelebretyName = celebrityName.Text;
        }

       
    }
}
