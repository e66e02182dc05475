using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Android.App;
using Android.Util;
using Common.Library;
using OnlineVideos.Entities;
using OnlineVideos.UI;

namespace OnlineVideos
{
    /// <summary>
    /// The background download of new shows from the cloud service whose address is the SettingsUrl
    /// string. The service serves its tables as JSON arrays at &lt;SettingsUrl&gt;/tables/ShowList,
    /// /tables/ShowLinks and /tables/CategoriesByShowID, in the shape of the AzureService records.
    /// </summary>
    public static class ShowDownloader
    {
        private static readonly JsonSerializerOptions _json = new JsonSerializerOptions { PropertyNameCaseInsensitive = true, NumberHandling = JsonNumberHandling.AllowReadingFromString };

        private class CloudShow : ShowList
        {
            public bool IsHidden { get; set; }
            public string FlickrImageUrl { get; set; }
        }

        private class CloudLink
        {
            public int ShowID { get; set; }
            public string Title { get; set; }
            public string Description { get; set; }
            public string LinkUrl { get; set; }
            public string LinkType { get; set; }
            public int LinkOrder { get; set; }
            public double Rating { get; set; }
            public bool IsHidden { get; set; }
        }

        private class CloudCategory
        {
            public int ShowID { get; set; }
            public int CatageoryID { get; set; }
        }

        /// <summary>
        /// Adds the shows the app does not have yet (not hidden), with their links, categories and tile
        /// pictures, and adds their number to Constants.MovieCount (reset once notified). Nothing happens when the user has
        /// switched automatic downloads off, when offline or when no service address is set; a failure is
        /// kept in AppSettings.BackgroundAgenError.
        /// </summary>
        public static void StartBackgroundDownload()
        {
            try
            {
                if (SettingsHelper.Contains("UpdateMovies") && !AppSettings.AutomaticallyDownloadShows)
                    return;
                string service = Application.Context.GetString(OnlineVideos.Library.Resource.String.SettingsUrl);
                if (!Uri.IsWellFormedUriString(service, UriKind.Absolute) || !AppSettings.IsNetworkAvailable)
                    return;
                var known = Task.Run(async () => await Constants.connection.Table<ShowList>().ToListAsync()).Result.Select(s => s.ShowID).ToList();
                var shows = Read<CloudShow>(service, "ShowList").Where(s => !s.IsHidden && !known.Contains(s.ShowID))
                    .GroupBy(s => s.ShowID).Select(g => g.First()).ToList();
                if (shows.Count > 0)
                {
                    var ids = shows.Select(s => s.ShowID).ToList();
                    var links = Read<CloudLink>(service, "ShowLinks").Where(l => !l.IsHidden && ids.Contains(l.ShowID)).ToList();
                    var categories = Read<CloudCategory>(service, "CategoriesByShowID").Where(c => ids.Contains(c.ShowID)).ToList();
                    foreach (var show in shows.Where(s => !string.IsNullOrEmpty(s.FlickrImageUrl) && !string.IsNullOrEmpty(s.TileImage)))
                    {
                        byte[] picture = OnlineVideosHelper.GetBytes(show.FlickrImageUrl);
                        if (picture != null)
                            File.WriteAllBytes(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), show.TileImage), picture);
                    }
                    Task.Run(async () => await Constants.connection.RunInTransactionAsync(db =>
                    {
                        foreach (var show in shows)
                            db.Insert(show, typeof(ShowList));
                        foreach (var link in links)
                            db.Insert(new ShowLinks { ShowID = link.ShowID, Title = link.Title, Description = link.Description, LinkUrl = link.LinkUrl, LinkType = link.LinkType, LinkOrder = link.LinkOrder, Rating = link.Rating });
                        foreach (var category in categories)
                            db.Execute("insert into CategoriesByShowID (ShowID, CatageoryID) values (?, ?)", category.ShowID, category.CatageoryID);
                    })).Wait();
                }
                Constants.MovieCount += shows.Count;
            }
            catch (Exception ex)
            {
                AppSettings.BackgroundAgenError = ex.GetBaseException().Message;
                Log.Error("ShowDownloader", "Download of new shows failed: " + ex);
            }
        }

        /// <summary>The rows of one table of the service; none when it cannot be read.</summary>
        private static List<T> Read<T>(string service, string table)
        {
            string content = OnlineVideosHelper.GetHtmlContent(service.TrimEnd('/') + "/tables/" + table);
            return content.Length == 0 ? new List<T>() : JsonSerializer.Deserialize<List<T>>(content, _json);
        }
    }
}
