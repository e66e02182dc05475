using System;

namespace Common
{
    /// <summary>One entry of a menu: its id ("1", "2" ...), label, image file name and, for help videos, the link.</summary>
    public class MenuProperties
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ImageUri { get; set; }
        public string Url { get; set; }
    }
}
