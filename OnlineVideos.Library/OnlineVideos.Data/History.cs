using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Common.Library;
using OnlineVideos.Entities;

namespace OnlineVideos.Data
{
    /// <summary>
    /// The played links, newest first, one XML file a kind (Constants.VideoHistoryFile, AudioHistoryFile, MovieHistoryFile):
    /// &lt;History&gt;&lt;Link ShowID="" Title="" LinkUrl="" Rating=""/&gt;...&lt;/History&gt;. Playing a link again moves it to the top.
    /// </summary>
    public class History
    {
        public void SaveVideoHistory(string showId, string title, string url)
        {
            SaveHistory(Constants.VideoHistoryFile, showId, title, url, null);
        }

        public void SaveAudioHistory(string showId, string title, string url, string rating)
        {
            SaveHistory(Constants.AudioHistoryFile, showId, title, url, rating);
        }

        public void SaveMovieHistory(string showId, string title, string url)
        {
            SaveHistory(Constants.MovieHistoryFile, showId, title, url, null);
        }

        /// <summary>The links of a history file; each starts stopped (Status "play").</summary>
        public List<LinkHistory> GetHistoryList(string fileName)
        {
            return DataStore.LoadXml(fileName, "History").Root.Elements("Link").Select(l => new LinkHistory
            {
                ShowID = (string)l.Attribute("ShowID"),
                Title = (string)l.Attribute("Title"),
                LinkUrl = (string)l.Attribute("LinkUrl"),
                ImageRating = (string)l.Attribute("Rating"),
                Status = "play"
            }).ToList();
        }

        /// <summary>The shows of the links in a history file, most recent first, each once.</summary>
        public List<ShowList> GetHistoryByShows(string fileName)
        {
            return GetHistoryList(fileName).Select(l => l.ShowID).Distinct()
                .Select(OnlineShow.GetVideoDetail).Where(s => s != null).ToList();
        }

        void SaveHistory(string fileName, string showId, string title, string url, string rating)
        {
            XDocument document = DataStore.LoadXml(fileName, "History");
            document.Root.Elements("Link").Where(l => (string)l.Attribute("LinkUrl") == url).Remove();
            var link = new XElement("Link", new XAttribute("ShowID", showId ?? ""), new XAttribute("Title", title ?? ""), new XAttribute("LinkUrl", url ?? ""));
            if (rating != null)
                link.Add(new XAttribute("Rating", rating));
            document.Root.AddFirst(link);
            DataStore.SaveXml(document, fileName);
        }
    }
}
