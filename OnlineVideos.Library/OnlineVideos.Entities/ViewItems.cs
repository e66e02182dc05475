/*
 * View items for help, feedback, downloads and story pages; none is stored, and the story items
 * hold decoded bitmaps.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;

namespace OnlineVideos.Entities
{
    public class HelpItem
    {
        public string HelpText { get; set; }
    }

    public class FeedBack
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ImageName { get; set; }
    }

    public class DownloadPivot
    {
        public string title { get; set; }
        /// <summary>
        /// System.Uri; its text form is the key the web media rows use to track selection.
        /// </summary>
        public Uri Downloaduri { get; set; }
        /// <summary>
        /// An address of the row's picture; for images, their own address.
        /// </summary>
        public string DownLoadVideoImage { get; set; }
    }

    public class DownloadBlogInfo
    {
        public DownloadPivot downLoad { get; set; }
    }

    public class Stories
    {
        public string Description { get; set; }
        public Bitmap StoryImageForAndroid { get; set; }
    }

    /// <summary>One page of a story: its menu heading and the stories under it.</summary>
    public class DataGroup
    {
        public string Menu { get; set; }
        public List<Stories> Items { get; set; }
    }

    public class VideoGameProperties
    {
    }
}
