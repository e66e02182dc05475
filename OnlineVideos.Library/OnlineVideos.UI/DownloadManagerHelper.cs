using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Common.Library;
using OnlineVideos.Entities;

namespace OnlineVideos.UI
{
    /// <summary>Finds the media of a web page and the stream behind a YouTube page.</summary>
    public static class DownloadManagerHelper
    {
        private static readonly string[] _videoTypes = { ".mp4", ".3gp", ".m4v", ".webm", ".flv", ".wmv", ".avi", ".mov", ".mkv" };
        private static readonly string[] _audioTypes = { ".mp3", ".m4a", ".aac", ".wav", ".wma", ".ogg", ".amr" };
        private static readonly string[] _imageTypes = { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp" };

        /// <summary>
        /// The first playable stream of a YouTube watch page: from the legacy url_encoded_fmt_stream_map,
        /// else from the player response's "formats" list. Empty when the page holds neither.
        /// </summary>
        public static string GetYotubeUrl(string html)
        {
            if (string.IsNullOrEmpty(html))
                return string.Empty;
            var map = Regex.Match(html, "\"url_encoded_fmt_stream_map\"\\s*:\\s*\"([^\"]*)\"");
            if (map.Success)
                foreach (var stream in Regex.Unescape(map.Groups[1].Value).Split(','))
                    foreach (var pair in stream.Split('&'))
                        if (pair.StartsWith("url="))
                            return Uri.UnescapeDataString(pair.Substring(4));
            var format = Regex.Match(html, "\"formats\"\\s*:\\s*\\[\\{[^\\]]*?\"url\"\\s*:\\s*\"([^\"]+)\"");
            return format.Success ? Regex.Unescape(format.Groups[1].Value) : string.Empty;
        }

        /// <summary>
        /// Reads the page at AppSettings.NavigationUrl and sorts every address the patterns capture
        /// (group 1) into Constants.SaveVideos, SaveAudios, SaveImages and SaveLinks, each address once.
        /// </summary>
        public static void GetWebContent(string[] regexes)
        {
            Uri page;
            if (!Uri.TryCreate(AppSettings.NavigationUrl, UriKind.Absolute, out page))
                return;
            string html = OnlineVideosHelper.GetHtmlContent(page.ToString());
            foreach (var pattern in regexes)
                foreach (Match match in Regex.Matches(html, pattern, RegexOptions.IgnoreCase))
                {
                    Uri address;
                    if (!Uri.TryCreate(page, WebUtility.HtmlDecode(match.Groups[1].Value), out address) || (address.Scheme != "http" && address.Scheme != "https"))
                        continue;
                    string type = Path.GetExtension(address.AbsolutePath).ToLowerInvariant();
                    var list = _videoTypes.Contains(type) || address.Host.Contains("youtube.com") ? Constants.SaveVideos
                        : _audioTypes.Contains(type) ? Constants.SaveAudios
                        : _imageTypes.Contains(type) ? Constants.SaveImages : Constants.SaveLinks;
                    if (!list.Contains(address))
                        list.Add(address);
                }
        }

        public static ObservableCollection<DownloadPivot> LoadVideos(List<Uri> videos)
        {
            return Load(videos, false);
        }

        public static ObservableCollection<DownloadPivot> LoadAudios(List<Uri> audios)
        {
            return Load(audios, false);
        }

        /// <summary>Images show themselves as their picture.</summary>
        public static ObservableCollection<DownloadPivot> LoadImages(List<Uri> images)
        {
            var pivots = Load(images, false);
            foreach (var pivot in pivots)
                pivot.DownLoadVideoImage = pivot.Downloaduri.ToString();
            return pivots;
        }

        /// <summary>Links are titled with their whole address, so each can be told apart and browsed.</summary>
        public static ObservableCollection<DownloadPivot> LoadLinks(List<Uri> links)
        {
            return Load(links, true);
        }

        /// <summary>One entry per address, titled with its file name (or its host when it has none).</summary>
        private static ObservableCollection<DownloadPivot> Load(List<Uri> addresses, bool fullTitle)
        {
            var pivots = new ObservableCollection<DownloadPivot>();
            foreach (var address in addresses.Distinct())
            {
                string name = Uri.UnescapeDataString(address.Segments.Last()).Trim('/');
                pivots.Add(new DownloadPivot { title = fullTitle ? address.ToString() : name.Length > 0 ? name : address.Host, Downloaduri = address });
            }
            return pivots;
        }
    }
}
