using System;
using System.IO;

namespace OnlineVideos.UI
{
    /// <summary>Keeps a show's tile picture in the app's Personal folder, where the show lists look first.</summary>
    public static class SaveTileImage
    {
        /// <summary>Downloads the picture to "&lt;title&gt;.jpg"; nothing is written when it cannot be fetched.</summary>
        public static void SaveShowlistImage(string url, string title)
        {
            byte[] picture = OnlineVideosHelper.GetBytes(url);
            if (picture != null)
                File.WriteAllBytes(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), title + ".jpg"), picture);
        }
    }
}
