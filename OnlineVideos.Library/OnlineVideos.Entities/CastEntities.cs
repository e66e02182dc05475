/*
 * Cast rows as stored (CastProfile, ShowCast, PersonGallery, Phone_SocialFeed) and as shown
 * (CastRole, GalleryImageInfo); ShowCastManager joins the stored tables into the shown ones and
 * adds decoded pictures.
 */
using System;
using Android.Graphics;
using SQLite;

namespace OnlineVideos.Entities
{
    public class CastProfile
    {
        /// <summary>
        /// Not auto-incremented: person ids come with the data, and ShowCast.PersonID and
        /// PersonGallery.PersonID refer to them.
        /// </summary>
        [PrimaryKey]
        public int PersonID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string FlickrPersonImageUrl { get; set; }
        public string FlickrPanoramaImageUrl { get; set; }
    }

    public class ShowCast
    {
        /// <summary>
        /// CastID grows with each insert, and the cast list is ordered by it.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int CastID { get; set; }
        public int ShowID { get; set; }
        public int PersonID { get; set; }
        public int RoleID { get; set; }
        public int CategoryID { get; set; }
    }

    /// <summary>A cast member of a show as the cast list shows it: the person, the role and the picture.</summary>
    public class CastRole
    {
        public int PersonID { get; set; }
        public string PersonName { get; set; }
        public string PersonRole { get; set; }
        public Bitmap PersonBitmapImage { get; set; }
    }

    public class GalleryImageInfo
    {
        public int PersonID { get; set; }
        /// <summary>
        /// Holds PersonGallery.ImageNo, the picture's number in the gallery, not a count.
        /// </summary>
        public int Gallcount { get; set; }
        public string FullImage { get; set; }
        /// <summary>
        /// Set only for the gallery grid's thumbnails; null in the popup list, which uses
        /// FullImage.
        /// </summary>
        public Bitmap PersonBitmapImage { get; set; }
    }

    public class Phone_SocialFeed
    {
        [PrimaryKey, AutoIncrement]
        public int FeedID { get; set; }
        public int PersonId { get; set; }
        public string FeedType { get; set; }
        public string FeedLink { get; set; }
    }

    /// <summary>One picture of a person's gallery, numbered from 1.</summary>
    public class PersonGallery
    {
        public int PersonID { get; set; }
        public int ImageNo { get; set; }
        public string FlickrThumbNailImage { get; set; }
        public string FlickrGalleryImage { get; set; }
    }
}
