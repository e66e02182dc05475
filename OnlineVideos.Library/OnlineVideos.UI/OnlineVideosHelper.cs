using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Android.Util;
using Common.Library;

namespace OnlineVideos.UI
{
    /// <summary>Fetches web pages and picks the pictures out of them.</summary>
    public static class OnlineVideosHelper
    {
        private static readonly HttpClient _client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        /// <summary>The page's text; empty when offline or when the page cannot be read.</summary>
        public static string GetHtmlContent(string url)
        {
            try
            {
                return AppSettings.IsNetworkAvailable ? _client.GetStringAsync(url).Result : string.Empty;
            }
            catch (Exception ex)
            {
                Log.Error("OnlineVideosHelper", "Page " + url + " not read: " + ex.GetBaseException().Message);
                return string.Empty;
            }
        }

        /// <summary>The bytes at the address (a picture); null when offline or not found.</summary>
        internal static byte[] GetBytes(string url)
        {
            try
            {
                return AppSettings.IsNetworkAvailable ? _client.GetByteArrayAsync(url).Result : null;
            }
            catch (Exception ex)
            {
                Log.Error("OnlineVideosHelper", "File " + url + " not read: " + ex.GetBaseException().Message);
                return null;
            }
        }

        /// <summary>The absolute addresses of the page's img tags, each once, in page order.</summary>
        public static IEnumerable<string> GetImages(string html)
        {
            return Regex.Matches(html ?? string.Empty, "<img[^>]*?\\ssrc\\s*=\\s*[\"']?(https?://[^\"' >]+)", RegexOptions.IgnoreCase)
                .Cast<Match>().Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).Distinct().ToList();
        }
    }
}
