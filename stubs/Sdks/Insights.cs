// Stand-in for the Xamarin Insights SDK (Xamarin.Insights): what it would send is written to standard error.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Xamarin
{
    public static class Insights
    {
        public static class Identifier { public const string Guest = "guest"; }
        public static bool IsInitialized { get; private set; }
        public static string User { get; private set; }
        static int _unsent;

        static void Write(string text) => Console.Error.WriteLine("I/Insights: " + text);
        public static void Initialize(string apiKey, Context context) { IsInitialized = true; Write("initialized " + context?.PackageName); }
        /// <summary>
        /// The traits are dropped here, unlike Xamarin Insights, which sends them along with the
        /// user id.
        /// </summary>
        public static void Identify(string uid, IDictionary<string, string> traits) { User = uid; Write("user " + uid); }
        public static void Track(string trackIdentifier, IDictionary<string, string> table = null)
        {
            _unsent++;
            Write("track " + trackIdentifier + (table == null ? "" : " {" + string.Join(", ", table.Select(kv => kv.Key + "=" + kv.Value)) + "}"));
        }
        public static void Save() { if (_unsent > 0) Write("saved " + _unsent + " events"); _unsent = 0; }
    }
}
