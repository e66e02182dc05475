using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Linq;
using Android.Graphics;
using Common.Library;

namespace OnlineVideos.Data
{
    /// <summary>Shared plumbing of the data managers: blocking calls on Constants.connection and the XML files of the app's files folder.</summary>
    internal static class DataStore
    {
        public static List<T> Query<T>(string sql, params object[] args) where T : new()
        {
            return Task.Run(async () => await Constants.connection.QueryAsync<T>(sql, args)).Result;
        }

        public static T Scalar<T>(string sql, params object[] args)
        {
            return Task.Run(async () => await Constants.connection.ExecuteScalarAsync<T>(sql, args)).Result;
        }

        public static int Execute(string sql, params object[] args)
        {
            return Task.Run(async () => await Constants.connection.ExecuteAsync(sql, args)).Result;
        }

        public static int Insert(object item)
        {
            return Task.Run(async () => await Constants.connection.InsertAsync(item)).Result;
        }

        public static string FilePath(string fileName)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), fileName);
        }

        /// <summary>The file's document, or a new one with the given root when the file does not exist yet.</summary>
        public static XDocument LoadXml(string fileName, string rootName)
        {
            string path = FilePath(fileName);
            return File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement(rootName));
        }

        public static void SaveXml(XDocument document, string fileName)
        {
            document.Save(FilePath(fileName));
        }

        /// <summary>Downloads and decodes an image; a missing address or a failed download gives no bitmap.</summary>
        public static Bitmap LoadBitmap(string url)
        {
            if (string.IsNullOrEmpty(url))
                return null;
            try
            {
                using (var client = new HttpClient())
                using (var stream = Task.Run(async () => await client.GetStreamAsync(url)).Result)
                    return BitmapFactory.DecodeStream(stream);
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("OnlineVideos.Data", "Image " + url + " not loaded: " + ex.Message);
                return null;
            }
        }
    }
}
