/*
 * Data record for one show from the service. It holds the IDs, title, subtitle and description,
 * rating, image references, the favourite and hidden flags, publish flags, and server and client
 * timestamps. It has no logic.
 */
using System;

namespace OnlineVideos.View_Models.AzureService
{
    public class ShowList
    {
        public string id { get; set; }
        public int ShowID { get; set; }
        public int ApplicationID { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public float Rating { get; set; }
        /// <summary>
        /// ReleaseDate is plain text, unlike the DateTime stamps below, so parsing it is left to
        /// whoever reads it.
        /// </summary>
        public string ReleaseDate { get; set; }
        public string SubTitle { get; set; }
        public string TileImage { get; set; }
        public string PivotImage { get; set; }
        public bool IsFavourite { get; set; }
        public bool IsHidden { get; set; }
        public bool IsPublished { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime UpdatedDate { get; set; }
        public DateTime ClientShowUpdated { get; set; }
        public DateTime ClientPreferenceUpdated { get; set; }
        public string FlickrImageUrl { get; set; }
        public string FlickrPivotImageUrl { get; set; }
        public bool IsblogPublished { get; set; }
    }
}
