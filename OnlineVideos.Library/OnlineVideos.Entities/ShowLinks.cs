/*
 * A link of a show with its order, rating, language, status, download state and thumbnails; LinkID
 * is assigned on insert.
 */
using System;
using SQLite;

namespace OnlineVideos.Entities
{
    public class ShowLinks
    {
        [PrimaryKey, AutoIncrement]
        public int LinkID { get; set; }
        public int ShowID { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string LinkUrl { get; set; }
        /// <summary>
        /// Stored as the LinkType enum's name, which the link search compares against.
        /// </summary>
        public string LinkType { get; set; }
        public int LinkOrder { get; set; }
        public double Rating { get; set; }
        public string Language { get; set; }
        public string Status { get; set; }
        public string DownloadStatus { get; set; }
        public string Thumbnail { get; set; }
        public string ThumbnailImage { get; set; }
        public bool IsFavourite { get; set; }
        public DateTime ClientShowUpdated { get; set; }
    }
}
