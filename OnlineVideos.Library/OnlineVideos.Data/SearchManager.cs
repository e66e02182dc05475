/*
 * Runs title searches over shows and over links of one type, ordered by title; wrapping the text
 * in % lets it match anywhere, and null or empty text matches every row with a title.
 */
using System;
using System.Collections.Generic;
using Common.Library;
using OnlineVideos.Entities;

namespace OnlineVideos.Data
{
    /// <summary>Finds shows and links whose title contains the searched text.</summary>
    public static class SearchManager
    {
        public static List<ShowList> GetShowsBySearch(string text)
        {
            return DataStore.Query<ShowList>("select * from ShowList where Title like ? order by Title", "%" + text + "%");
        }

        public static List<ShowLinks> GetShowsLinksBySearch(string text, LinkType type)
        {
            // Collate nocase applies to the LinkType test only.
            return DataStore.Query<ShowLinks>("select * from ShowLinks where Title like ? and LinkType = ? collate nocase order by Title", "%" + text + "%", type.ToString());
        }
    }
}
