/*
 * Pairs a blog category name with its blog's address.
 */
using System;

namespace OnlineVideos.Entities
{
    public class BlogCategoryTable
    {
        public string BlogCategory { get; set; }
        public string BlogUrl { get; set; }
    }
}
