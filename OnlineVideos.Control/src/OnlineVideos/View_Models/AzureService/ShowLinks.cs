/*
 * Data record for one link attached to a show. It holds the title, description, URL, type, rating
 * and order, the favourite and hidden flags, client-side update times, a broken-link counter and a
 * status flag. It has no logic.
 */
using System;

namespace OnlineVideos.View_Models.AzureService
{
    public class ShowLinks
    {

        public string id { get; set; }
        public int LinkID { get; set; }
        public int ShowID { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string LinkUrl { get; set; }
        public float Rating { get; set; }
        public int LinkOrder { get; set; }
        public string LinkType { get; set; }
        public bool IsFavourite { get; set; }
        public bool IsHidden { get; set; }
        public DateTime ClientShowUpdated { get; set; }
        public DateTime ClientPreferenceUpdated { get; set; }
        public int BrokenLinkCount { get; set; }
        public bool Status { get; set; }
    }
}
