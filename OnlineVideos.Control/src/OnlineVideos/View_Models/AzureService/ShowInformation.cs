
/*
 * Declares three plain property-bag types with no logic. Each has a string id, and the others hold
 * search, rating or report fields keyed by show, device or link numbers.
 */
using Android.App;
using Android.Widget;

using Android.Content;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Graphics;
using OnlineVideos.Entities;
using OnlineVideos.Data;
using Common;
using Common.Library;
using Android.Runtime;
using System.Net.Sockets;

namespace OnlineVideos.View_Models.AzureService
{
    /// <summary>
    /// Pairs a search key with a running count; nothing here updates the count itself.
    /// </summary>
    public class SearchHistory
    {
        public string id { get; set; }
        public string SearchKey { get; set; }
        public int SearchKeyCount { get; set; }
    }  

    public class UserShowRating
    {
        public string id { get; set; }
        public string DeviceID { get; set; }
        public int ShowID { get; set; }        
        public float Rating { get; set; }
    }
    /// <summary>
    /// Identifies a report by both show and link ids, keeps the link URL beside them, and carries a
    /// counter.
    /// </summary>
    public class UserReport
    {
        public string id { get; set; }
        public int ShowID { get; set; }
        public int LinkID { get; set; }
        public string LinkUrl { get; set; }
        public int ReportCount { get; set; }
    }
}
