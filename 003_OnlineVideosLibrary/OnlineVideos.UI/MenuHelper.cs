using System;
using System.Collections.Generic;
using Common;

namespace OnlineVideos.UI
{
    /// <summary>The entries of the app menu and of the feedback menu; the screens dispatch on Id.</summary>
    public static class MenuHelper
    {
        public static List<MenuProperties> GetMainMenuItems()
        {
            return new List<MenuProperties>
            {
                Item("1", "Favorites", "Favorites.png"),
                Item("2", "History", "History.png"),
                Item("3", "Help", "Help.png"),
                Item("4", "Settings", "Settings.png"),
                Item("5", "Share", "Share.png"),
                Item("6", "Feedback", "Feedback.png")
            };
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
