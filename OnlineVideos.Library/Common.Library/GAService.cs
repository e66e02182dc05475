/*
 * Writes page views, events and exceptions to the Android log under the tag "GAService", through
 * one shared instance. Initialize stores the package name from a context and logs it; the three
 * tracking methods never read that name, so they log the same way whether or not Initialize has
 * run.
 */
using System;
using Android.Content;
using Android.Util;

namespace Common.Library
{
    /// <summary>Sends pages, events and exceptions to analytics; one instance for the app.</summary>
    public class GAService
    {
        private const string Tag = "GAService";
        private static GAService _instance;
        private string _appName;

        /// <summary>
        /// The first call creates the instance and later calls return that same object.
        /// </summary>
        public static GAService GetGASInstance()
        {
            if (_instance == null)
                _instance = new GAService();
            return _instance;
        }

        public void Initialize(Context context)
        {
            _appName = context.PackageName;
            Log.Info(Tag, "Tracker started for " + _appName);
        }

        public void Track_App_Page(string pageName)
        {
            Log.Info(Tag, "Page: " + pageName);
        }

        public void Track_App_Event(string category, string action)
        {
            Log.Info(Tag, "Event: " + category + " / " + action);
        }

        /// <summary>
        /// fatal changes only the logged text, adding " (fatal)" before the description.
        /// </summary>
        public void Track_App_Exception(string description, bool fatal = false)
        {
            Log.Info(Tag, "Exception" + (fatal ? " (fatal)" : "") + ": " + description);
        }
    }
}
