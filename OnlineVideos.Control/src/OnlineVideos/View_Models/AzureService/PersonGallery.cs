/*
 * Data record for one image in a person's gallery: its number, thumbnail and full image URLs, and
 * application ID.
 */
using System;

namespace OnlineVideos.View_Models.AzureService
{
    public class PersonGallery
    {
        public string id { get; set; }
        public int PersonID { get; set; }
        public int ImageNo { get; set; }
        public string FlickrThumbNailImage { get; set; }
        public string FlickrGalleryImage { get; set; }
        public int ApplicationId { get; set; }
    }
}
