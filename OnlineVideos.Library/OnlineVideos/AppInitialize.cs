using System;
using System.IO;
using Common.Library;

namespace OnlineVideos
{
    /// <summary>Start-up checks, run on every launch before the first-run setup.</summary>
    public class AppInitialize
    {
        /// <summary>
        /// When the app database is gone although setup was recorded as done (storage cleared, or a new
        /// Personal folder), clears AppSettings.DataBaseFlag so the splash screen puts the reference
        /// database and the help files back.
        /// </summary>
        public void CheckElementSection()
        {
            if (AppSettings.DataBaseFlag && !File.Exists(Constants.DataBaseConnectionstringForSqlite))
                AppSettings.DataBaseFlag = false;
        }
    }
}
