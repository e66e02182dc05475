/*
 * Provides fixed category names through static properties. Each getter returns a constant string
 * and each setter discards the assigned value.
 */
using Android.Runtime;
namespace OnlineVideos.Control
{
    public class GAEventCategory
    {
        public static string Category1
        {
            get { return "Movies"; }
            // Assignments are accepted but ignored, so Category1 always reads back "Movies"; the
            // other properties behave the same way.
            set { }
        }
        public static string Category2
        {
            get { return "Videos"; }
            set { }
        }
        public static string Category3
        {
            get { return "Audios"; }
            set { }
        }
        public static string Category4
        {
            get { return "Search"; }
            set { }
        }
        public static string Category5
        {
            get { return "Description"; }
            set { }
        }
        public static string Category6
        {
            get { return "Cast"; }
            set { }
        }
        public static string Category7
        {
            get { return "Quiz"; }
            set { }
        }
        public static string Category8
        {
            get { return "Menu"; }
            set { }
        }



    }
}
