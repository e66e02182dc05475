/*
 * Keeps string values in the private shared-preferences file "AppSettings", opening it from the
 * application context on every call. Save commits synchronously before returning. getStringValue
 * gives an empty string for a missing key, so Contains is the way to tell a missing key from one
 * saved empty.
 */
using System;
using Android.App;
using Android.Content;

namespace Common.Library
{
    /// <summary>Keeps named values in the app's shared preferences ("AppSettings"), the same store AppSettings uses.</summary>
    public static class SettingsHelper
    {
        internal static ISharedPreferences Preferences
        {
            get { return Application.Context.GetSharedPreferences("AppSettings", FileCreationMode.Private); }
        }

        public static void Save(string key, string value)
        {
            Preferences.Edit().PutString(key, value).Commit();
        }

        public static bool Contains(string key)
        {
            return Preferences.Contains(key);
        }

        public static string getStringValue(string key)
        {
            return Preferences.GetString(key, string.Empty);
        }
    }
}
