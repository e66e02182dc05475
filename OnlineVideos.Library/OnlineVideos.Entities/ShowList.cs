/*
 * A show and its category memberships; a show may sit in several categories, one
 * CategoriesByShowID row each.
 */
using System;
using SQLite;

namespace OnlineVideos.Entities
{
    public class ShowList
    {
        [PrimaryKey]
        public int ShowID { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
        /// <summary>
        /// Also holds the show's story text that StoryManager reads.
        /// </summary>
        public string Description { get; set; }
        public double Rating { get; set; }
        /// <summary>
        /// Text, so ordering by it sorts by characters rather than by date.
        /// </summary>
        public string ReleaseDate { get; set; }
        public string TileImage { get; set; }
        public string Language { get; set; }
    }

    /// <summary>Puts a show in a category (18 Telugu, 19 Tamil, 20 Hindi ...).</summary>
    public class CategoriesByShowID
    {
        public int ShowID { get; set; }
        public int CatageoryID { get; set; }
    }
}
