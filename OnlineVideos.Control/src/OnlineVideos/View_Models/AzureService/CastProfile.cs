/*
 * Data record for one person's profile from the service. It holds the IDs, name, biography text,
 * gallery image count, creation and update times, publish flags and image references.
 */
using System;

namespace OnlineVideos.View_Models.AzureService
{
   public class CastProfile
    {
        public string id { get; set; }
        public int PersonID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int GalleryImageCount { get; set; }
        public int ApplicationId { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime UpdatedDate { get; set; }
        public bool IsPublished { get; set; }
        public string FlickrPersonImageUrl { get; set; }
        public string FlickrPanoramaImageUrl { get; set; }
        public string TitleImage { get; set; }
        public bool IsCelebrityPublished { get; set; }
    }
}
