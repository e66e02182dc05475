/*
 * Reads cast data for the show and person screens: a show's cast joined to profiles and roles with
 * each picture loaded, a person's profile and shows, and a person's gallery in image order, either
 * with thumbnails decoded or as bare addresses for the viewer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OnlineVideos.Entities;

namespace OnlineVideos.Data
{
    /// <summary>The cast of shows (ShowCast, CastProfile, CastRoles) and the people's galleries (PersonGallery).</summary>
    public static class ShowCastManager
    {
        /// <summary>The cast of a show with each person's role and picture.</summary>
        public static IEnumerable<CastRole> GetCastSection(string showId)
        {
            // The aliases fill CastRole's PersonName and PersonRole; the left join keeps cast rows
            // with no role (PersonRole null), while the inner join drops any without a profile.
            var cast = DataStore.Query<CastRow>("select p.PersonID, p.Name as PersonName, r.Name as PersonRole, p.FlickrPersonImageUrl from ShowCast c "
                + "join CastProfile p on p.PersonID = c.PersonID left join CastRoles r on r.RoleID = c.RoleID where c.ShowID = ? order by c.CastID", showId);
            // Each picture is loaded in turn before the list returns, so the call waits on every
            // load.
            foreach (CastRow person in cast)
                person.PersonBitmapImage = DataStore.LoadBitmap(person.FlickrPersonImageUrl);
            return cast;
        }

        public static CastProfile GetPersonDetail(string personId)
        {
            // Null when the person has no profile.
            return DataStore.Query<CastProfile>("select * from CastProfile where PersonID = ?", personId).FirstOrDefault();
        }

        public static IEnumerable<ShowList> GetPersonRelatedShows(string personId)
        {
            // One row per cast entry, so a show with the person in two roles is listed twice;
            // ReleaseDate is text, so the descending order is by string.
            return DataStore.Query<ShowList>("select s.* from ShowList s join ShowCast c on c.ShowID = s.ShowID where c.PersonID = ? order by s.ReleaseDate desc", personId);
        }

        /// <summary>The person's gallery with the thumbnails loaded.</summary>
        public static List<GalleryImageInfo> GetGalleryImageList(string personId)
        {
            return Gallery(personId).Select(g => new GalleryImageInfo { PersonID = g.PersonID, Gallcount = g.ImageNo, FullImage = g.FlickrGalleryImage, PersonBitmapImage = DataStore.LoadBitmap(g.FlickrThumbNailImage) }).ToList();
        }

        /// <summary>The person's gallery as full-size image addresses, for the viewer to download.</summary>
        public static List<GalleryImageInfo> Loadpopupimages(string personId)
        {
            return Gallery(personId).Select(g => new GalleryImageInfo { PersonID = g.PersonID, Gallcount = g.ImageNo, FullImage = g.FlickrGalleryImage }).ToList();
        }

        class CastRow : CastRole
        {
            public string FlickrPersonImageUrl { get; set; }
        }

        static List<PersonGallery> Gallery(string personId)
        {
            return DataStore.Query<PersonGallery>("select * from PersonGallery where PersonID = ? order by ImageNo", personId);
        }
    }
}
