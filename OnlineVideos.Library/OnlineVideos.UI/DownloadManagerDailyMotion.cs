using System;
using System.Text.RegularExpressions;
using Common.Library;

namespace OnlineVideos.UI
{
    /// <summary>Dailymotion stream heights.</summary>
    public enum dailyQuality
    {
        Mobile240 = 240,
        Medium = 380
    }

    /// <summary>Finds the playable stream behind a Dailymotion, Vimeo, Veoh or Metacafe video page.</summary>
    public static class DownloadManagerDailyMotion
    {
        private const string OpenGraphVideo = "<meta[^>]+property=\"og:video(?::url)?\"[^>]+content=\"([^\"]+)\"";

        /// <summary>Puts the page's stream of the given height (else its first mp4 stream) in AppSettings.YoutubeUri.</summary>
        public static void dailyDownload(string url, dailyQuality quality)
        {
            string html = OnlineVideosHelper.GetHtmlContent(url);
            var stream = Regex.Match(html, "\"" + (int)quality + "\"\\s*:\\s*\\[\\s*\\{[^\\]]*?\"url\"\\s*:\\s*\"([^\"]+)\"");
            AppSettings.YoutubeUri = stream.Success ? Regex.Unescape(stream.Groups[1].Value) : Find(html, "\"url\"\\s*:\\s*\"([^\"]+?\\.mp4[^\"]*)\"");
        }

        /// <summary>The first progressive mp4 file of the Vimeo page's player configuration.</summary>
        public static string GetDownloadvideoUrlforVimeoSite(string url)
        {
            return Find(OnlineVideosHelper.GetHtmlContent(url), "\"url\"\\s*:\\s*\"(https?:[^\"]+?\\.mp4[^\"]*)\"");
        }

        /// <summary>The full preview file that the Veoh page names.</summary>
        public static string GetVideoUrlForVeohSite(string url)
        {
            return Find(OnlineVideosHelper.GetHtmlContent(url), "fullPreviewHashPath\"?\\s*[:=]\\s*\"([^\"]+)\"");
        }

        /// <summary>The media file that the Metacafe page's player is given.</summary>
        public static string GetDownloadVideoUrlFromMetacafeSite(string url)
        {
            return Find(OnlineVideosHelper.GetHtmlContent(url), "mediaURL\"?\\s*[:=]\\s*\"([^\"]+)\"");
        }

        /// <summary>Group 1 of the pattern, else the page's og:video address; unescaped; empty when neither is there.</summary>
        private static string Find(string html, string pattern)
        {
            var match = Regex.Match(html, pattern);
            if (!match.Success)
                match = Regex.Match(html, OpenGraphVideo, RegexOptions.IgnoreCase);
            if (!match.Success)
                return string.Empty;
            string value = Regex.Unescape(match.Groups[1].Value).Replace("&amp;", "&");
            return value.StartsWith("http%3A", StringComparison.OrdinalIgnoreCase) || value.StartsWith("https%3A", StringComparison.OrdinalIgnoreCase) ? Uri.UnescapeDataString(value) : value;
        }
    }
}
