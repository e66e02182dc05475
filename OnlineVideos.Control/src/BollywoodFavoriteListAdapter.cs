using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using OnlineVideos.Entities;
using SQLite;
using OnlineVideos.Library;
using System.Net;
using Common.Library;
using OnlineVideos.UI;
using System.IO;

namespace OnlineVideos.Control
{
    /// <summary>
    /// Adapter for the favourites list. Each row shows the title, a thumbnail, and either a
    /// download icon or a delete icon, chosen by the row's stored DownloadStatus.
    /// </summary>
    [Activity(Label = "BollywoodFavoriteListAdapter")]
    public class BollywoodFavoriteListAdapter : BaseAdapter<ShowLinks>
    {
        private ListView listview;
        private System.Collections.Generic.List<System.Uri> Video = new System.Collections.Generic.List<System.Uri>();
        private ProgressDialog _progressDialog;
        private int indexofvimeo;
        private static string CommanImageUrlForAllSites = string.Empty;
        private List<ShowLinks> items;
        /// <summary>
        /// Not used for downloads: each click fetches the watch page and the video bytes with
        /// clients of its own.
        /// </summary>
        private System.Net.WebClient wb = new System.Net.WebClient();
        private ImageView download;
        private ImageView delete;
        private Activity context;
        public BollywoodFavoriteListAdapter(Activity context, List<ShowLinks> items)
        {
            this.context = context;
            this.items = items;
        }

        /// <summary>
        /// The id is the list position, not the database LinkID, so ids follow list order.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }
        public override ShowLinks this[int position]
        {
            get { return items[position]; }        
        }
        public override int Count
        {
            get { return items.Count; }
        }
        /// <summary>
        /// convertView is reused when given. Font and colour come from string resources on every
        /// call.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {

            string Resourceskey = context.GetString(Resource.String.TextFont);
            Typeface textFont = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, Resourceskey);
            string textColor = context.GetString(Resource.String.TextFontColor);
            var item = items[position];
            var view = (convertView ??
                    context.LayoutInflater.Inflate(
                    Resource.Layout.BollywoodFavoriteGridAdapter,
                    parent, false)) as RelativeLayout;
            var Title = view.FindViewById(Resource.Id.Title) as TextView;
            var imgViewThumbnail = view.FindViewById(Resource.Id.imageview) as ImageView;
            download = view.FindViewById(Resource.Id.imageview1) as ImageView;
            delete = view.FindViewById(Resource.Id.imageview2) as ImageView;
            // DownloadStatus is a string flag. "1" means the file is on the device; any other
            // value, null included, shows the download icon.
            if (item.DownloadStatus == "1")
            {
                download.Visibility = ViewStates.Invisible;
                delete.Visibility = ViewStates.Visible;
            }
            else
            {
                download.Visibility = ViewStates.Visible;
                delete.Visibility = ViewStates.Invisible;
            }
            Title.SetText(item.Title, TextView.BufferType.Normal);
            Title.SetTypeface(textFont, TypefaceStyle.Normal);
            Title.SetTextColor(Color.ParseColor(textColor));
            // A download runs in two steps. The watch page is fetched as text, then
            // webForveoh_DownloadStringCompleted pulls the video address from it and starts the
            // byte download on the click's own client wb, whose completion handler below saves the file.
            // Rows are recycled, so each icon gets its Click handler once and reads the row's
            // current position from its Tag.
            download.Tag = position;
            delete.Tag = position;
            if (convertView == null)
            download.Click += (a, b) =>
            {
                var rowItem = items[(int)((ImageView)a).Tag];
                try
                {
                    // The dialog is created once and shown again for later downloads from this
                    // adapter.
                    if (_progressDialog == null)
                    {
                        _progressDialog = ProgressDialog.Show(context, "", "downloading...");
                    }
                    else
                    {
                        _progressDialog.Show();
                    }
                    // LinkUrl is appended as the video id of a YouTube watch address.
                    string ruSite = "http://www.youtube.com/watch?v=" + rowItem.LinkUrl;
                    // These values are copied into locals so the completion handler works on this
                    // row's ShowID and LinkID.
                    var videoTitle = rowItem.Title;
                    var linkId = rowItem.LinkID;
                    var showId = rowItem.ShowID;
                    var web = new WebClient();
                    var wb = new WebClient();
                    web.Headers[HttpRequestHeader.UserAgent] = "Mozilla/5.0 (Windows; U; Windows NT 6.1; de; rv:1.9.2.12) Gecko/20101026 Firefox/3.6.12";

                    web.DownloadStringAsync(new System.Uri(ruSite), wb);
                    web.DownloadStringCompleted += webForveoh_DownloadStringCompleted;
                    wb.DownloadProgressChanged += wcDownloadList_DownloadProgressChanged;
                    wb.DownloadDataCompleted += (s, e) =>
                    {

                        // Only a download without error whose file is written sets the stored
                        // status to "1". The file name is the title plus ".mp4" in the Personal
                        // folder. The delete handler builds the same path, so the two must stay in step.
                        if (e.Error == null && CopyFile(e.Result, videoTitle + ".mp4"))
                        {
                            // The row is read again by ShowID and LinkID, blocking on Result until
                            // the query returns.
                            var downloadLinks =Task.Run(async () => await Constants.connection.Table<ShowLinks>().Where(i => i.ShowID == showId && i.LinkID == linkId).ToListAsync()).Result;
                            var selectedLink = downloadLinks.FirstOrDefault();
                            selectedLink.DownloadStatus = "1";
                            selectedLink.ClientShowUpdated = DateTime.Now;
                            // The update is started without waiting for it to finish.
                            Task.Run(async () => await Constants.connection.UpdateAsync(selectedLink));
                            rowItem.DownloadStatus = "1";
                            NotifyDataSetChanged();
                        }
                        _progressDialog.Cancel();
                    };
                }
                catch (Exception ex)
                {
                    var msg = ex.Message;
                }
            };
            // The file, the stored status and the icon change only when the file exists. Otherwise
            // the click does nothing.
            if (convertView == null)
            delete.Click += (a, b) =>
            {
                var rowItem = items[(int)((ImageView)a).Tag];
                try
                {
                    var videoTitle = rowItem.Title;
                    var linkId = rowItem.LinkID;
                    var showId = rowItem.ShowID;
                    string ruSite = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), videoTitle + ".mp4");
                    if (File.Exists(ruSite))
                    {
                        File.Delete(ruSite);
                        var downloadLinks = Task.Run(async () => await Constants.connection.Table<ShowLinks>().Where(i => i.ShowID == showId && i.LinkID == linkId).ToListAsync()).Result;
                        var selectedLink = downloadLinks.FirstOrDefault();
                        selectedLink.DownloadStatus = "0";
                        selectedLink.ClientShowUpdated = DateTime.Now;
                        Task.Run(async () => await Constants.connection.UpdateAsync(selectedLink));
                        rowItem.DownloadStatus = "0";
                        NotifyDataSetChanged();
                    }

                }
                catch (Exception ex)
                {
                    var msg = ex.Message;
                }
            };
            // The thumbnail is fetched off the UI thread on each GetView call and set if the row
            // still shows it. Any failure is swallowed and leaves the image view as it was.
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(item.Thumbnail);
                request.Method = OnlineVideos.Library.HttpMethod.Get;
                var thumbnailUrl = request.RequestUri.ToString();
                imgViewThumbnail.Tag = thumbnailUrl;
                Task.Run(async () =>
                {
                    try
                    {
                        using (var response = (HttpWebResponse)await request.GetResponseAsync())
                        using (var stream = response.GetResponseStream())
                        {
                            var imageBitmap = BitmapFactory.DecodeStream(stream);
                            context.RunOnUiThread(() =>
                            {
                                if (imgViewThumbnail.Tag != null && imgViewThumbnail.Tag.ToString() == thumbnailUrl)
                                    imgViewThumbnail.SetImageBitmap(imageBitmap);
                            });
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
               
            }
            catch (Exception)
            {
            }  
            return view;
        }
        /// <summary>
        /// The only effect is clearing AppSettings.YoutubeUri once the reported progress reaches
        /// 100.
        /// </summary>
        public static void wcDownloadList_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                double receive = double.Parse(e.BytesReceived.ToString());
                double total = double.Parse(e.TotalBytesToReceive.ToString());
                double percentage = receive / total;
                if (e.ProgressPercentage == 100)
                {
                    Common.Library.AppSettings.YoutubeUri = string.Empty;
                }
            }
            catch (Exception ex)
            {
                var x = ex.Message;
            }

        }

        /// <summary>
        /// Writes the bytes to the Personal folder only when no file of that name exists, so an
        /// existing file is kept. Returns false when the file could not be written.
        /// </summary>
        public bool CopyFile(Byte[] streamInBytes, string fileName)
        {
            try
            {
                string fullname = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), fileName);
                if (!System.IO.File.Exists(fullname))
                {
                    using (var streamWriter = System.IO.File.Create(fullname))
                    {
                        byte[] buffer = streamInBytes;
                        System.IO.Stream stream = new System.IO.MemoryStream(buffer);
                        // The MemoryStream wraps the same array it reads into. For a 5 MB array,
                        // the first Read returns 5 MB and it is written once; the second Read
                        // returns 0 and ends the loop.
                        while (stream.Read(buffer, 0, buffer.Length) > 0)
                        {
                            streamWriter.Write(buffer, 0, buffer.Length);
                        }
                    }
                }
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The page text is parsed by DownloadManagerHelper.GetYotubeUrl. If the page request
        /// failed, e.Result throws, and the catch stops the byte download from starting and closes
        /// the dialog.
        /// </summary>
        private void webForveoh_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            try
            {
                AppSettings.YoutubeUri = DownloadManagerHelper.GetYotubeUrl(e.Result);
                ((WebClient)e.UserState).DownloadDataAsync(new System.Uri(AppSettings.YoutubeUri.ToString(), UriKind.Absolute));
            }
            catch (Exception ex)
            {
                var x = ex.Message;
                _progressDialog.Cancel();
            }
        }
    }
}
