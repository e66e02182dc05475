using System;
using System.IO;
using Android.Util;
using Common.Library;
using SQLite;

namespace OnlineVideos
{
    /// <summary>First-run setup: puts the streams that SplashActivity took from the app's resources into the app's files.</summary>
    public class DataHelper
    {
        /// <summary>Copies Constants.DataBaseStream to the app database file, closing any connection open on it first.</summary>
        public void MoveReferenceDatabase()
        {
            SQLiteAsyncConnection.ResetPool();
            Copy(Constants.DataBaseStream, Constants.DataBaseConnectionstringForSqlite);
            Constants.DataBaseStream?.Dispose();
            Constants.DataBaseStream = null;
        }

        /// <summary>Writes the help texts and the help videos list where the help screens read them.</summary>
        public void CopyXml()
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            Copy(Constants.HelpStream, Path.Combine(folder, "Help.xml"));
            Copy(Constants.HelpMenuStream, Path.Combine(folder, "HelpMenu.xml"));
        }

        /// <summary>Releases the help XML streams once they are written.</summary>
        public void Deletexml()
        {
            Constants.HelpStream?.Dispose();
            Constants.HelpMenuStream?.Dispose();
            Constants.HelpStream = null;
            Constants.HelpMenuStream = null;
        }

        private static void Copy(Stream source, string path)
        {
            if (source == null)
            {
                Log.Error("DataHelper", "No resource stream for " + path);
                return;
            }
            using (var target = File.Create(path))
                source.CopyTo(target);
        }
    }
}
