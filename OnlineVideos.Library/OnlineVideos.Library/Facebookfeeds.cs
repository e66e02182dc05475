using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Android.Util;
using OnlineVideos.UI;

namespace OnlineVideos.Library
{
    /// <summary>Reads the posts of an RSS feed (a Facebook page or a blog).</summary>
    public static class Facebookfeeds
    {
        /// <summary>The feed's items in feed order; empty when the feed cannot be read.</summary>
        public static ObservableCollection<FeedItem> Facebookfeeds1(string url)
        {
            var feeds = new ObservableCollection<FeedItem>();
            try
            {
                string content = OnlineVideosHelper.GetHtmlContent(url);
                if (string.IsNullOrEmpty(content))
                    return feeds;
                foreach (var item in XDocument.Parse(content).Descendants("item"))
                {
                    DateTimeOffset published;
                    DateTimeOffset.TryParse((string)item.Element("pubDate"), CultureInfo.InvariantCulture, DateTimeStyles.None, out published);
                    feeds.Add(new FeedItem { Title = (string)item.Element("title"), PublishDate = published.DateTime });
                }
            }
            catch (Exception ex)
            {
                Log.Error("Facebookfeeds", "Feed " + url + " not read: " + ex.Message);
            }
            return feeds;
        }
    }
}
