using System;

namespace OnlineVideos.Library
{
    /// <summary>One post of an RSS feed.</summary>
    public class FeedItem
    {
        public string Title { get; set; }
        public DateTime PublishDate { get; set; }
    }
}
