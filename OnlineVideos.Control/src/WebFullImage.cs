/*
 * Shows one downloaded item full screen. The item is found by the name in Constants.Title, inside
 * the app's personal folder. In the app labelled "Bollywood Cinema", the file plays as video in
 * landscape. When it ends, the shared playlist in Constants decides whether YoutubeAdPage opens
 * next. In other apps the "Gener" extra chooses the view: "Images" shows the file as a bitmap, or
 * a bundled drawable derived from the name when no file exists, while "Videos" and "Audio" play
 * the file in a VideoView.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using System.Timers;
using Android.Media;
using Common.Library;

using System.IO;
using OnlineVideos.Data;
using flurry;
using Android.Content.PM;
using OnlineVideos.Entities;
using System.Linq.Expressions;
using SQLite;

namespace OnlineVideos.Control
{
    [Activity(Label = "WebFullImage")]
    public class WebFullImage : Activity
    {
        /// <summary>
        /// Shown while the video prepares; the Prepared handler dismisses it.
        /// </summary>
        ProgressDialog progressDialog;
        /// <summary>
        /// Only set when a video file exists; the Bollywood branch checks it before attaching the
        /// completion handler.
        /// </summary>
        private VideoView videoView;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            var imgname = Constants.Title;
            var typeofcontent = Intent.GetStringExtra("Gener");
            

            // The no-title feature has to be requested before any SetContentView call below.
            RequestWindowFeature(WindowFeatures.NoTitle);
            Window.ClearFlags(WindowManagerFlags.Fullscreen);
            if (this.PackageManager.GetApplicationLabel(this.ApplicationInfo) == "Bollywood Cinema")
            {
                RequestedOrientation = ScreenOrientation.Landscape;
                var filePath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), imgname);
                if (System.IO.File.Exists(filePath))
                {
                    SetContentView(Resource.Layout.videoplayer);
                    progressDialog = new ProgressDialog(this);
                    progressDialog.SetMessage("Loading Please Wait.....");
                    // Cancelable, so the user can close the wait dialog before the video is ready.
                    progressDialog.SetCancelable(true);
                    progressDialog.Show();
                    videoView = (VideoView)FindViewById(Resource.Id.VideoView);

                    MediaController mediaConroller = new MediaController(this);
                    
                    ViewGroup viewGroup = (ViewGroup)videoView.RootView;

                    var uri = Android.Net.Uri.Parse(filePath);
                    mediaConroller.SetMediaPlayer(videoView);
                    videoView.SetMediaController(mediaConroller);
                    videoView.SetVideoURI(uri);
                    // Playback starts only once the video is prepared; the controller is anchored
                    // and shown at that point so it sits over the video view.
                    videoView.Prepared += delegate
                    {
                        progressDialog.Dismiss();
                        videoView.Start();
                        mediaConroller.SetAnchorView(videoView);
                        mediaConroller.Show();
                    };
                }



                // If the file was missing, videoView is still null here, so no completion handler
                // is attached and no layout is set.
                if (videoView != null)
                videoView.Completion += delegate
                {
                    // Example: with three links and the current one at index 1 this gives 2, not
                    // equal to Count, so YoutubeAdPage opens; at index 2 it gives 3, which equals
                    // Count, so the list is cleared. A link not in the list gives -1 + 1 = 0.
                    var nextItemindex = Constants.YoutubePlayList.IndexOf(Constants.selecteditem.LinkUrl) + 1;
                    if (Constants.YoutubePlayList.Count == nextItemindex)
                    {
                        // Clearing the list makes the check below fail, so finishing the last item
                        // opens no further page.
                        Constants.YoutubePlayList.Clear();
                    }
                    if (Constants.YoutubePlayList.Count != 0)
                    {
                        Intent npv = new Intent(this, typeof(YoutubeAdPage));
                        npv.PutExtra("KEY_SHOWID", AppSettings.ShowID);
                        this.StartActivity(npv);
                        // Finishing here keeps this player out of the back stack once the next
                        // page is shown.
                        Finish();
                    }
                };
            }
            else
            {
                var filePath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), imgname);
                // Any other value of the extra matches neither branch, and no layout is set.
                if (typeofcontent.Equals("Images"))
                {
                    RequestedOrientation = ScreenOrientation.Portrait;
                    SetContentView(Resource.Layout.GalleryFullImageView);
                    var webview = (ImageView)this.FindViewById(Resource.Id.imageview);

                    // A file on disk takes precedence over a bundled drawable with a matching
                    // name.
                    if (System.IO.File.Exists(filePath))
                    {
                        using (System.IO.FileStream fs = System.IO.File.OpenRead(filePath))
                        {
                            // Decoding happens inside the using block, so the stream is closed
                            // once the bitmap is built.
                            Android.Graphics.Bitmap bitmap = BitmapFactory.DecodeStream(fs);
                            webview.SetImageBitmap(bitmap);
                        }
                    }
                    else
                    {
                        // Turns the name into a drawable resource name, for example "Top-10
                        // (a).jpg" → "top-10 (a)" → "top10 a" → "toponezero a" → "toponezeroa";
                        // "+" becomes "plus" and "!" and "'" are removed.
                        var filenameconversion = imgname.ToLower().Replace(".jpg", "").Replace("-", "")
                              .Replace("(", "")
                              .Replace(")", "")
                              .Replace("/", "")
                              .Replace("_", "")
                              .Replace("0", "zero")
                              .Replace("1", "one")
                              .Replace("2", "two")
                              .Replace("3", "three")
                              .Replace("4", "four")
                              .Replace("5", "five")
                              .Replace("6", "six")
                              .Replace("7", "seven")
                              .Replace("8", "eight")
                              .Replace("9", "nine")
                              .Replace("!", "").Trim().Replace(" ", "").Replace("+", "plus").Replace("'", "");
                        // GetIdentifier returns 0 when no drawable in this package has the
                        // converted name.
                        var imageResource = webview.Resources.GetIdentifier(filenameconversion, "drawable", this.PackageName);
                        webview.SetImageResource(imageResource);
                    }
                }
                else if (typeofcontent.Equals("Videos") || typeofcontent.Equals("Audio"))
                {
                    // Videos and audio share the same landscape VideoView player, but here
                    // playback ending starts nothing further.
                    RequestedOrientation = ScreenOrientation.Landscape;
                    var env = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), imgname);
                    if (System.IO.File.Exists(env))
                    {

                        SetContentView(Resource.Layout.videoplayer);
                        progressDialog = new ProgressDialog(this);
                        progressDialog.SetMessage("Loading Please Wait.....");
                        progressDialog.SetCancelable(true);
                        progressDialog.Show();
                        videoView = (VideoView)this.FindViewById(Resource.Id.VideoView);

                        MediaController mediaConroller = new MediaController(this);
                        
                        ViewGroup viewGroup = (ViewGroup)videoView.RootView;

                        var uri = Android.Net.Uri.Parse(env);
                        mediaConroller.SetMediaPlayer(videoView);
                        videoView.SetMediaController(mediaConroller);
                        videoView.SetVideoURI(uri);
                        videoView.Prepared += delegate
                        {
                            progressDialog.Dismiss();
                            videoView.Start();
                            mediaConroller.SetAnchorView(videoView);
                            mediaConroller.Show();
                        };
                    }
                }


            }
        }
        public override bool OnKeyDown(Keycode keyCode1, KeyEvent event1)
        {
            base.OnKeyDown(keyCode1, event1);
            if (keyCode1 == Keycode.Back)
            {
                // Back finishes this activity explicitly, ending any playback along with it.
                this.Finish();

            }
            return base.OnKeyDown(keyCode1, event1);
        }

    }

}
