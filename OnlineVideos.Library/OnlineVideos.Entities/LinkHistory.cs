/*
 * A history record of a link; every field, ShowID included, is text.
 */
using System;

namespace OnlineVideos.Entities
{
    public class LinkHistory
    {
        public string ShowID { get; set; }
        public string Title { get; set; }
        public string LinkUrl { get; set; }
        public string ImageRating { get; set; }
        public string Status { get; set; }
    }
}
