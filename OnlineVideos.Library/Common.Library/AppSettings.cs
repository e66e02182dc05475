using System;
using Android.App;
using Android.Content;
using Android.Net;

namespace Common.Library
{
    /// <summary>Settings kept in the app's shared preferences, so they outlive the process.</summary>
    public static class AppSettings
    {
        /// <summary>
        /// A missing key gives defaultValue. Each key must always be written with the same type,
        /// because Android's typed getters throw on a value stored as another type.
        /// </summary>
        private static string GetString(string key, string defaultValue = "")
        {
            return SettingsHelper.Preferences.GetString(key, defaultValue);
        }

        private static void SetString(string key, string value)
        {
            // Goes through SettingsHelper.Save, so values written by either class are stored in
            // the same "AppSettings" preferences.
            SettingsHelper.Save(key, value);
        }

        private static int GetInt(string key)
        {
            // A missing key reads as 0, so an id of 0 cannot be told apart from one never set.
            return SettingsHelper.Preferences.GetInt(key, 0);
        }

        private static void SetInt(string key, int value)
        {
            // Commit writes before returning, so a read straight after sees the new value.
            SettingsHelper.Preferences.Edit().PutInt(key, value).Commit();
        }

        private static bool GetBool(string key)
        {
            return SettingsHelper.Preferences.GetBoolean(key, false);
        }

        private static void SetBool(string key, bool value)
        {
            SettingsHelper.Preferences.Edit().PutBoolean(key, value).Commit();
        }

        public static string AppName { get { return GetString("AppName"); } set { SetString("AppName", value); } }
        public static string ProjectName { get { return GetString("ProjectName"); } set { SetString("ProjectName", value); } }
        public static bool DataBaseFlag { get { return GetBool("DataBaseFlag"); } set { SetBool("DataBaseFlag", value); } }
        /// <summary>
        /// Kept as text rather than a bool; "False" until first set.
        /// </summary>
        public static string StopTimer { get { return GetString("StopTimer", "False"); } set { SetString("StopTimer", value); } }
        public static string BackgroundAgenError { get { return GetString("BackgroundAgenError"); } set { SetString("BackgroundAgenError", value); } }
        /// <summary>The "download shows automatically" switch of the Settings screen, stored as "UpdateMovies".</summary>
        public static bool AutomaticallyDownloadShows { get { return GetBool("UpdateMovies"); } set { SetBool("UpdateMovies", value); } }

        public static string SearchText { get { return GetString("SearchText"); } set { SetString("SearchText", value); } }
        public static string ShowID { get { return GetString("ShowID"); } set { SetString("ShowID", value); } }
        public static int ShowUniqueID { get { return GetInt("ShowUniqueID"); } set { SetInt("ShowUniqueID", value); } }
        public static string MovieTitle { get { return GetString("MovieTitle"); } set { SetString("MovieTitle", value); } }
        public static string Title { get { return GetString("Title"); } set { SetString("Title", value); } }
        public static string ShowLinkTitle { get { return GetString("ShowLinkTitle"); } set { SetString("ShowLinkTitle", value); } }
        public static string LinkUrl { get { return GetString("LinkUrl"); } set { SetString("LinkUrl", value); } }
        public static string YoutubeUri { get { return GetString("YoutubeUri"); } set { SetString("YoutubeUri", value); } }
        public static string NavigationUrl { get { return GetString("NavigationUrl"); } set { SetString("NavigationUrl", value); } }
        /// <summary>Base address of the Twitter REST API, ending in "/"; by default the local web stand-in.</summary>
        public static string TwitterApiUrl { get { return GetString("TwitterApiUrl", "http://localhost:8080/twitter/"); } set { SetString("TwitterApiUrl", value); } }
        public static int LanguageID { get { return GetInt("LanguageID"); } set { SetInt("LanguageID", value); } }
        public static int MinPersonID { get { return GetInt("MinPersonID"); } set { SetInt("MinPersonID", value); } }

        public static string ShowQuizId { get { return GetString("ShowQuizId"); } set { SetString("ShowQuizId", value); } }
        /// <summary>
        /// Reads "1" until a question id has been stored.
        /// </summary>
        public static string ShowQuestionId { get { return GetString("ShowQuestionId", "1"); } set { SetString("ShowQuestionId", value); } }
        public static string ShowMaxQuestionId { get { return GetString("ShowMaxQuestionId"); } set { SetString("ShowMaxQuestionId", value); } }
        public static string QuizTime { get { return GetString("QuizTime"); } set { SetString("QuizTime", value); } }

        /// <summary>True while the device has a connected network.</summary>
        public static bool IsNetworkAvailable
        {
            get
            {
                // Uses the application context, so it works without a running activity.
                var manager = (ConnectivityManager)Application.Context.GetSystemService(Context.ConnectivityService);
                // Null when the device has no default network at all.
                NetworkInfo network = manager.ActiveNetworkInfo;
                return network != null && network.IsConnected;
            }
        }
    }
}
