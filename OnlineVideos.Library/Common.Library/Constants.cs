using System;
using System.Collections.Generic;
using System.IO;
using Android.Media;
using Common;
using OnlineVideos.Entities;
using SQLite;

namespace Common.Library
{
    /// <summary>State the screens share while the app runs: the database connection, the player, the current selections and timers.</summary>
    public static class Constants
    {
        private static SQLiteAsyncConnection _connection;
        private static string _connectionPath;

        public static string DataBaseConnectionstringForSqlite
        {
            // Same folder that DataStore.FilePath uses for the XML files.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "OnlineMoviesDb.sqlite"); }
        }

        /// <summary>The app database, opened on first use (after the splash screen has put the reference copy in place).</summary>
        public static SQLiteAsyncConnection connection
        {
            get
            {
                string path = DataBaseConnectionstringForSqlite;
                // Opened once and reused. A changed path opens a new connection without closing
                // the old one.
                if (_connection == null || _connectionPath != path)
                {
                    _connection = new SQLiteAsyncConnection(path);
                    _connectionPath = path;
                }
                return _connection;
            }
            // No path is recorded here, so a connection assigned before the first read is replaced
            // on that read. Assigning null makes the next read open a fresh one.
            set { _connection = value; }
        }

        public static Stream DataBaseStream;
        public static Stream HelpStream;
        public static Stream HelpMenuStream;

        public static string AudioHistoryFile = "AudioHistory.xml";
        public static string VideoHistoryFile = "VideoHistory.xml";
        public static string MovieHistoryFile = "MovieHistory.xml";

        /// <summary>
        /// Null until a screen assigns them, unlike the two timers below, which exist from class
        /// load.
        /// </summary>
        public static System.Timers.Timer Timer;
        public static System.Timers.Timer Timernew;
        public static System.Timers.Timer notificationtimer;
        public static System.Timers.Timer MainActivityRefreshTimer = new System.Timers.Timer();
        public static System.Timers.Timer videoMixItemDelteTimer = new System.Timers.Timer();
        public static bool TimerStatus;
        public static int MovieCount;

        /// <summary>
        /// Current selections live in memory only and are lost with the process, unlike the values
        /// kept in AppSettings.
        /// </summary>
        public static ShowLinks selecteditem;
        public static LinkHistory histroryselecteditem;
        public static MenuProperties selectedlink;
        public static MediaPlayer mediaPlayer;
        public static string mediaPlayerStatus;
        public static string notificationStatus;
        public static string linkTitle;
        public static int SelectedSongPosition;
        public static int SelectedSongStatus;
        public static List<string> AudioPlayList = new List<string>();
        public static List<string> YoutubePlayList = new List<string>();
        public static bool FavVideosAutoPlay;
        public static string AudioLanguages;

        public static string Title;
        public static string Desc;
        public static string sUrl;
        public static string Online;
        public static string mode;
        public static int TabId;
        public static int CatId;
        /// <summary>
        /// Separate from AppSettings.LanguageID, which is stored; this one is not.
        /// </summary>
        public static int LanguageID;
        public static bool IsFullScreen;
        /// <summary>
        /// TimeSpan.Zero until a position is saved.
        /// </summary>
        public static TimeSpan MediaElementPosition;
        public static string Bloggeid;
        public static string TwitterScreenName;

        public static string SaveOnlineImage;
        public static string SaveOnlineShowName;
        public static int SaveOnlineShowCategory;
        public static float SaveOnlineShowRating;
        public static string AddCelebretyName;
        public static string AddCastPersonName;
        public static string ImgvPersonOnlineImage;
        public static string ImgbPersonOnlineDescription;

        public static bool Gettileimage;
        public static string TileImageTitle;
        public static string TileImageUrl;
        public static string SpinnerSelectedItem;
        public static string AddLinkType;
        public static List<Uri> SaveVideos = new List<Uri>();
        public static List<Uri> SaveAudios = new List<Uri>();
        public static List<Uri> SaveImages = new List<Uri>();
        public static List<Uri> SaveLinks = new List<Uri>();
        public static List<string> SaveSelectedUrls = new List<string>();
        public static List<DownloadPivot> SaveVideolist = new List<DownloadPivot>();

        public static PlayListTable BookMarkItem;
        public static int BookMarkPosition;
        public static List<PlayListTable> BookMarkList = new List<PlayListTable>();
        public static List<PlayListTable> PreviewBookMarkList = new List<PlayListTable>();
    }
}
