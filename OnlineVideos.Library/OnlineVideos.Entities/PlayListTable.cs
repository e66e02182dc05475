/*
 * A playlist entry for a show's link; bookmark number and start and end times are kept as text.
 */
using System;
using SQLite;

namespace OnlineVideos.Entities
{
    public class PlayListTable
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public int ShowID { get; set; }
        public string LinkUrl { get; set; }
        public string BookMarkNo { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
    }
}
