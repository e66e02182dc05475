/*
 * Runs SQL on the app database through DataStore's blocking calls and turns the rows into lists of
 * shows, links, mix clips and game rows, and reads the help menus from XML files in the app's
 * files folder. The category lists share two query prefixes, and each method completes one with
 * its own sort columns. Game achievements, missions and cheats take their show from
 * AppSettings.ShowID, while controls, vehicles and weapons take it as an argument. A help file
 * that does not exist yet reads as an empty document, giving empty lists and a null title.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Common;
using Common.Library;
using OnlineVideos.Entities;

namespace OnlineVideos.Data
{
    /// <summary>Reads shows, their links, game details and help from the app database and help files.</summary>
    public static class OnlineShow
    {
        /// <summary>
        /// Ends in "order by " so callers append only the sort columns. The single ? is the
        /// category id. A show appears once per matching CategoriesByShowID row.
        /// </summary>
        const string ShowsOfCategory = "select s.* from ShowList s join CategoriesByShowID c on c.ShowID = s.ShowID where c.CatageoryID = ? order by ";
        /// <summary>
        /// Takes two parameters in order: category id, then link type. The nocase collation makes
        /// "audio" and "Audio" rows match alike. The ShowList join is there so callers can sort by
        /// s.ReleaseDate.
        /// </summary>
        const string LinksOfCategory = "select l.* from ShowLinks l join CategoriesByShowID c on c.ShowID = l.ShowID join ShowList s on s.ShowID = l.ShowID where c.CatageoryID = ? and l.LinkType = ? collate nocase order by ";

        public static string GetMovieTitle(string showId)
        {
            return DataStore.Scalar<string>("select Title from ShowList where ShowID = ?", showId);
        }

        /// <summary>
        /// Null when no show has the id; the favourites and history lists drop those nulls.
        /// </summary>
        public static ShowList GetVideoDetail(string showId)
        {
            return DataStore.Query<ShowList>("select * from ShowList where ShowID = ?", showId).FirstOrDefault();
        }

        /// <summary>
        /// Equal ratings fall back to Title order.
        /// </summary>
        public static IEnumerable<ShowList> GetTopratedListShows()
        {
            return DataStore.Query<ShowList>("select * from ShowList order by Rating desc, Title");
        }

        /// <summary>The newest Tamil shows first.</summary>
        public static IEnumerable<ShowList> GetTamilShows()
        {
            return DataStore.Query<ShowList>("select * from ShowList where Language = ? order by ReleaseDate desc", "Tamil");
        }

        /// <summary>The shows of a category, best rated first.</summary>
        public static IEnumerable<ShowList> GetTopChatMovies(int catId)
        {
            return DataStore.Query<ShowList>(ShowsOfCategory + "s.Rating desc, s.Title", catId);
        }

        /// <summary>The shows of a category, oldest release first.</summary>
        public static IEnumerable<ShowList> GetOldHitMovies(int catId)
        {
            return DataStore.Query<ShowList>(ShowsOfCategory + "s.ReleaseDate, s.Title", catId);
        }

        public static IEnumerable<ShowLinks> GetallVideos(int catId)
        {
            // Keeps each show's links together in LinkOrder, for example show 2's links 1 and 2
            // before show 5's link 1.
            return DataStore.Query<ShowLinks>(LinksOfCategory + "l.ShowID, l.LinkOrder", catId, LinkType.Video.ToString());
        }

        public static IEnumerable<ShowLinks> GetallAudios(int catId)
        {
            // LinkType.audio is the lower-case member, so ToString gives "audio".
            return DataStore.Query<ShowLinks>(LinksOfCategory + "l.ShowID, l.LinkOrder", catId, LinkType.audio.ToString());
        }

        public static IEnumerable<ShowLinks> GetTopChatVideos(int catId)
        {
            // Best-rated links of the whole category come first, whichever show they belong to;
            // LinkOrder only breaks ties.
            return DataStore.Query<ShowLinks>(LinksOfCategory + "l.Rating desc, l.LinkOrder", catId, LinkType.Video.ToString());
        }

        public static IEnumerable<ShowLinks> GetTopChatAudios(int catId)
        {
            return DataStore.Query<ShowLinks>(LinksOfCategory + "l.Rating desc, l.LinkOrder", catId, LinkType.audio.ToString());
        }

        public static IEnumerable<ShowLinks> GetOldHitVideos(int catId)
        {
            // Sorts by the show's ReleaseDate from the join, then keeps each show's links together
            // in LinkOrder.
            return DataStore.Query<ShowLinks>(LinksOfCategory + "s.ReleaseDate, l.ShowID, l.LinkOrder", catId, LinkType.Video.ToString());
        }

        public static IEnumerable<ShowLinks> GetOldHitAudios(int catId)
        {
            return DataStore.Query<ShowLinks>(LinksOfCategory + "s.ReleaseDate, l.ShowID, l.LinkOrder", catId, LinkType.audio.ToString());
        }

        /// <summary>The chapters of a movie: its links of type Movies, in order.</summary>
        public static IEnumerable<ShowLinks> GetShowLinksByMovies(string showId)
        {
            return GetShowLinksByType(showId, LinkType.Movies);
        }

        public static IEnumerable<ShowLinks> GetShowLinksByType(string showId, LinkType type)
        {
            // type.ToString() gives the member name, such as "Video" for LinkType.Video, and
            // nocase also matches rows stored as "VIDEO".
            return DataStore.Query<ShowLinks>("select * from ShowLinks where ShowID = ? and LinkType = ? collate nocase order by LinkOrder", showId, type.ToString());
        }

        /// <summary>The clips of a video mix, in the order they were saved.</summary>
        public static List<PlayListTable> GetBookMarkDetailsForShow(int showId)
        {
            // BookMarkNo labels such as "3." are stored text and play no part in the order.
            return DataStore.Query<PlayListTable>("select * from PlayListTable where ShowID = ? order by ID", showId);
        }

        /// <summary>The rows of the game being shown: AppSettings.ShowID, which its detail tab (ShowDescription) sets. So too the missions and cheats.</summary>
        public static List<GameAchievement> GetGameAchievement()
        {
            // AppSettings.ShowID is read at call time; an id with no rows gives an empty list.
            return DataStore.Query<GameAchievement>("select * from GameAchievement where ShowID = ? order by AchievementId", AppSettings.ShowID);
        }

        public static List<GameMissions> GetGameMission()
        {
            return DataStore.Query<GameMissions>("select * from GameMissions where ShowID = ? order by MissionId", AppSettings.ShowID);
        }

        public static List<GameCheats> GetGameCheats()
        {
            return DataStore.Query<GameCheats>("select * from GameCheats where ShowID = ? order by CheatID", AppSettings.ShowID);
        }

        /// <summary>
        /// Unlike the three methods above, these take the show id from the caller.
        /// </summary>
        public static List<GameControls> GetGameControls(string showId)
        {
            return DataStore.Query<GameControls>("select * from GameControls where ShowID = ? order by ControlId", showId);
        }

        public static List<GameVehicles> GetGameVehicle(string showId)
        {
            return DataStore.Query<GameVehicles>("select * from GameVehicles where ShowID = ? order by VehicleID", showId);
        }

        public static List<GameWeapons> GetGameWeapons(string showId)
        {
            return DataStore.Query<GameWeapons>("select * from GameWeapons where ShowID = ? order by WeaponID", showId);
        }

        /// <summary>The help videos of HelpMenu.xml: &lt;HelpMenu&gt;&lt;Menu Id="1" Name="..." Url="..."/&gt;...&lt;/HelpMenu&gt;.</summary>
        public static List<MenuProperties> LoadMenuList()
        {
            // Missing attributes become null, and ImageUri is left unset. The file is read from
            // disk on each call.
            return DataStore.LoadXml("HelpMenu.xml", "HelpMenu").Root.Elements("Menu")
                .Select(m => new MenuProperties { Id = (string)m.Attribute("Id"), Name = (string)m.Attribute("Name"), Url = (string)m.Attribute("Url") }).ToList();
        }

        /// <summary>The texts of one topic of Help.xml: &lt;Help&gt;&lt;Topic Id="1" Title="..."&gt;&lt;Item&gt;text&lt;/Item&gt;...&lt;/Topic&gt;&lt;/Help&gt;.</summary>
        public static List<HelpItem> GetHelpItem(string parentId)
        {
            // Items of every topic with this Id are returned in file order. HelpText is the
            // element's whole text, nested elements included.
            return HelpTopics(parentId).Elements("Item").Select(i => new HelpItem { HelpText = i.Value }).ToList();
        }

        public static string GetHelpItemTitle(string id)
        {
            // Null when no topic has the id or the first match has no Title.
            return HelpTopics(id).Select(t => (string)t.Attribute("Title")).FirstOrDefault();
        }

        static IEnumerable<XElement> HelpTopics(string id)
        {
            // Reloads Help.xml on each call and compares Id as an exact string, so "01" does not
            // match "1".
            return DataStore.LoadXml("Help.xml", "Help").Root.Elements("Topic").Where(t => (string)t.Attribute("Id") == id);
        }
    }
}
