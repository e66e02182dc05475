using System;
using System.Collections.Generic;
using Common;
using Common.Library;

namespace OnlineVideos.UI
{
    /// <summary>The entries of the app menu and of the feedback menu; the screens dispatch on Id.</summary>
    public static class MenuHelper
    {
        /// <summary>
        /// Entries 1-6 for every app; the video-mix app adds making a mix ("7") and the shared mixes ("8")
        /// before Feedback, and the project "Web Tile" adds "7", which makes a web tile there.
        /// </summary>
        public static List<MenuProperties> GetMainMenuItems()
        {
            var items = new List<MenuProperties>
            {
                Item("1", "Favorites", "Favorites.png"),
                Item("2", "History", "History.png"),
                Item("3", "Help", "Help.png"),
                Item("4", "Settings", "Settings.png"),
                Item("5", "Share", "Share.png")
            };
            bool videoMix = AppSettings.AppName == "Video Mix", webTile = AppSettings.ProjectName == "Web Tile";
            if (videoMix || webTile)
                items.Add(Item("7", webTile ? "Create Web Tile" : "Create Video Mix", "VideoMix.png"));
            if (videoMix)
                items.Add(Item("8", "Online Share", "Download.png"));
            items.Add(Item("6", "Feedback", "Feedback.png"));
            return items;
        }

        public static List<MenuProperties> GetFeedbackItems()
        {
            return new List<MenuProperties>
            {
                Item("1", "Facebook", "Facebook.png"),
                Item("2", "Twitter", "Twitter.png"),
                Item("3", "Blog", "Blog.png"),
                Item("4", "YouTube", "YouTube.png"),
                Item("5", "Send Feedback", "Feedback.png")
            };
        }

        private static MenuProperties Item(string id, string name, string image)
        {
            return new MenuProperties { Id = id, Name = name, ImageUri = image };
        }
    }
}
