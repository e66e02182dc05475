using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;
using Android.Util;
using OnlineVideos.Data;
using OnlineVideos.Entities;
using OnlineVideos.UI;

namespace Common.Library
{
    /// <summary>The video mixes that a blog's RSS feed shares, and their download into the app as shows.</summary>
    public static class DownLoadFromBlog
    {
        /// <summary>
        /// One mix per post: its title, its video (the first iframe/embed/video source in the post, else
        /// the post's link) and its media:thumbnail. Empty when the feed cannot be read.
        /// </summary>
        public static List<DownloadBlogInfo> LoadData(string blogUrl)
        {
            var mixes = new List<DownloadBlogInfo>();
            try
            {
                string feed = OnlineVideosHelper.GetHtmlContent(blogUrl);
                if (feed.Length == 0)
                    return mixes;
                foreach (var item in XDocument.Parse(feed).Descendants("item"))
                {
                    var video = Regex.Match((string)item.Element("description") ?? string.Empty, "<(?:iframe|embed|video|source)[^>]*?\\ssrc\\s*=\\s*[\"']?([^\"' >]+)", RegexOptions.IgnoreCase);
                    Uri address;
                    if (!Uri.TryCreate(new Uri(blogUrl), video.Success ? video.Groups[1].Value : (string)item.Element("link"), out address))
                        continue;
                    var thumbnail = item.Elements().FirstOrDefault(e => e.Name.LocalName == "thumbnail");
                    mixes.Add(new DownloadBlogInfo { downLoad = new DownloadPivot { title = (string)item.Element("title"), Downloaduri = address, DownLoadVideoImage = (string)thumbnail?.Attribute("url") } });
                }
            }
            catch (Exception ex)
            {
                Log.Error("DownLoadFromBlog", "Feed " + blogUrl + " not read: " + ex.Message);
            }
            return mixes;
        }

        /// <summary>Saves each mix not yet in the app as a show holding its video; the last one saved becomes AppSettings.ShowID.</summary>
        public static void DownLoadClick(List<DownloadBlogInfo> mixes)
        {
            foreach (var mix in mixes.Select(m => m.downLoad))
            {
                string title = mix.title;
                if (Task.Run(async () => await Constants.connection.Table<ShowList>().Where(s => s.Title == title).CountAsync()).Result > 0)
                    continue;
                DownloadManager.SaveShowlistItems(title, string.Empty);
                DownloadManager.SaveAddVideoLinks(mix.Downloaduri.ToString(), title, mix.DownLoadVideoImage, int.Parse(AppSettings.ShowID));
            }
        }
    }
}
