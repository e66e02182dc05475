using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Common.Library;
using OnlineVideos.Entities;

namespace OnlineVideos.Data
{
    /// <summary>
    /// Favourites live in Favourites.xml, the file the screens' check methods read:
    /// &lt;Favourites&gt;&lt;Show id="ShowID"&gt;&lt;Songs no="LinkOrder"/&gt; (a video) &lt;Audio no="LinkOrder"/&gt; (a song)&lt;/Show&gt;
    /// &lt;Movies id="ShowID"/&gt; (a whole show)&lt;/Favourites&gt;. The link rows' IsFavourite follows the file.
    /// </summary>
    public static class FavoritesManager
    {
        const string FileName = "Favourites.xml";
        const string RootName = "Favourites";

        /// <summary>Adds Constants.selecteditem to the favourites, as a song when its link type is audio, else as a video.</summary>
        public static void SaveFavoriteSongs(string linkType)
        {
            ShowLinks link = Constants.selecteditem;
            XDocument document = DataStore.LoadXml(FileName, RootName);
            string id = link.ShowID.ToString(), no = link.LinkOrder.ToString(), element = ElementName(linkType);
            XElement show = document.Root.Elements("Show").FirstOrDefault(s => (string)s.Attribute("id") == id);
            if (show == null)
                document.Root.Add(show = new XElement("Show", new XAttribute("id", id)));
            if (!show.Elements(element).Any(e => (string)e.Attribute("no") == no))
                show.Add(new XElement(element, new XAttribute("no", no)));
            DataStore.SaveXml(document, FileName);
            MarkFavourite(link, true);
        }

        /// <summary>Takes Constants.selecteditem out of the favourites.</summary>
        public static void RemoveFavoriteSongs(string linkType)
        {
            ShowLinks link = Constants.selecteditem;
            XDocument document = DataStore.LoadXml(FileName, RootName);
            string id = link.ShowID.ToString(), no = link.LinkOrder.ToString();
            XElement show = document.Root.Elements("Show").FirstOrDefault(s => (string)s.Attribute("id") == id);
            if (show != null)
            {
                show.Elements(ElementName(linkType)).Where(e => (string)e.Attribute("no") == no).Remove();
                if (!show.HasElements)
                    show.Remove();
            }
            DataStore.SaveXml(document, FileName);
            MarkFavourite(link, false);
        }

        /// <summary>The favourite links, in the order they were added: songs (audio links) for LinkType.Songs, videos (Video links) for the other kinds.</summary>
        public static List<ShowLinks> GetFavoriteByType(LinkType type)
        {
            string element = type == LinkType.Songs ? "Audio" : "Songs";
            string linkType = (type == LinkType.Songs ? LinkType.audio : LinkType.Video).ToString();
            var links = new List<ShowLinks>();
            foreach (XElement show in DataStore.LoadXml(FileName, RootName).Root.Elements("Show"))
                foreach (XElement favourite in show.Elements(element))
                    links.AddRange(DataStore.Query<ShowLinks>("select * from ShowLinks where ShowID = ? and LinkOrder = ? and LinkType = ? collate nocase", (string)show.Attribute("id"), (string)favourite.Attribute("no"), linkType).Take(1));
            return links;
        }

        /// <summary>True when the show of AppSettings.ShowID is a favourite movie.</summary>
        public static bool checkxml()
        {
            string id = AppSettings.ShowID;
            return DataStore.LoadXml(FileName, RootName).Root.Elements(LinkType.Movies.ToString()).Any(m => (string)m.Attribute("id") == id);
        }

        /// <summary>Makes the show of AppSettings.ShowID a favourite of the given kind ("Movies").</summary>
        public static void Savemovieasfavorite(string type)
        {
            string id = AppSettings.ShowID;
            XDocument document = DataStore.LoadXml(FileName, RootName);
            if (!document.Root.Elements(type).Any(m => (string)m.Attribute("id") == id))
                document.Root.Add(new XElement(type, new XAttribute("id", id)));
            DataStore.SaveXml(document, FileName);
        }

        public static void RemoveFavoriteMovies()
        {
            string id = AppSettings.ShowID;
            XDocument document = DataStore.LoadXml(FileName, RootName);
            document.Root.Elements(LinkType.Movies.ToString()).Where(m => (string)m.Attribute("id") == id).Remove();
            DataStore.SaveXml(document, FileName);
        }

        /// <summary>The favourite shows of the given kind, in the order they were added.</summary>
        public static List<ShowList> GetFavoriteByMovie(LinkType type)
        {
            return DataStore.LoadXml(FileName, RootName).Root.Elements(type.ToString())
                .Select(m => OnlineShow.GetVideoDetail((string)m.Attribute("id"))).Where(s => s != null).ToList();
        }

        static string ElementName(string linkType)
        {
            return string.Equals(linkType, LinkType.audio.ToString(), StringComparison.OrdinalIgnoreCase) ? "Audio" : "Songs";
        }

        static void MarkFavourite(ShowLinks link, bool favourite)
        {
            link.IsFavourite = favourite;
            DataStore.Execute("update ShowLinks set IsFavourite = ? where ShowID = ? and LinkOrder = ? and LinkType = ?", favourite, link.ShowID, link.LinkOrder, link.LinkType);
        }
    }
}
