using System;
using Common.Library;
using OnlineVideos.Entities;

namespace OnlineVideos.Data
{
    /// <summary>Writes the shows, links and clips that the user adds or removes on the device.</summary>
    public static class DownloadManager
    {
        /// <summary>Adds a new video mix and makes it the current show (AppSettings.ShowID). Its picture is the "title.jpg" that mixActivity saves, if any.</summary>
        public static void SaveShowlistItems(string title, string description)
        {
            AppSettings.ShowID = AddShow(new ShowList { Title = title, Description = description, TileImage = title + ".jpg" }).ToString();
        }

        /// <summary>Adds a show found online in the category (language) chosen; its picture is the "name.png" saved beside the database. It becomes AppSettings.ShowUniqueID, the show that cast is added to.</summary>
        public static void SaveOnlineShow(string name, string description, float rating, string language)
        {
            AppSettings.ShowUniqueID = AddShow(new ShowList { Title = name, Description = description, Rating = rating, TileImage = name + ".png", Language = language });
        }

        /// <summary>Deletes the show of AppSettings.ShowID with its links and clips.</summary>
        public static void RemovieShowsForvideomix()
        {
            string showId = AppSettings.ShowID;
            DataStore.Execute("delete from PlayListTable where ShowID = ?", showId);
            DataStore.Execute("delete from ShowLinks where ShowID = ?", showId);
            DataStore.Execute("delete from ShowList where ShowID = ?", showId);
        }

        /// <summary>Adds a link found on the web to a show, after its other links.</summary>
        public static void SaveAddVideoLinks(string link, string title, string image, int showId)
        {
            DataStore.Insert(new ShowLinks
            {
                ShowID = showId,
                Title = title,
                LinkUrl = link,
                LinkType = LinkType.Video.ToString(),
                LinkOrder = DataStore.Scalar<int>("select ifnull(max(LinkOrder), 0) + 1 from ShowLinks where ShowID = ?", showId),
                ThumbnailImage = image
            });
        }

        /// <summary>Adds a clip to a video mix, numbered after its other clips ("3.").</summary>
        public static void InsertPlaylistTable(TimeSpan start, TimeSpan end, string linkUrl, int showId)
        {
            int number = DataStore.Scalar<int>("select count(*) from PlayListTable where ShowID = ?", showId) + 1;
            DataStore.Insert(new PlayListTable { ShowID = showId, LinkUrl = linkUrl, BookMarkNo = number + ".", StartTime = start.ToString(), EndTime = end.ToString() });
        }

        /// <summary>Sets the picture of the show of AppSettings.ShowID to a file saved in the app's files folder.</summary>
        public static void UpdateTileImage(string fileName)
        {
            DataStore.Execute("update ShowList set TileImage = ? where ShowID = ?", fileName, AppSettings.ShowID);
        }

        /// <summary>Runs a statement that the caller has built.</summary>
        public static void InsertDataIntoDataBase(string sql)
        {
            DataStore.Execute(sql);
        }

        static int AddShow(ShowList show)
        {
            show.ShowID = DataStore.Scalar<int>("select ifnull(max(ShowID), 0) + 1 from ShowList");
            DataStore.Insert(show);
            return show.ShowID;
        }
    }
}
