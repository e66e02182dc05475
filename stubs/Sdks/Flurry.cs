// Stand-in for the Flurry Analytics SDK (Com.Flurry.Android, and the `flurry` namespace the code imports): each report is written to standard error.
using System;
using Android.Content;

namespace Com.Flurry.Android
{
    public class FlurryAgent
    {
        public bool LogEnabled { get; private set; }
        public bool ReportLocation { get; private set; }
        public bool LogEvents { get; private set; }
        public string Session { get; private set; }

        static void Write(string text) => Console.Error.WriteLine("I/FlurryAgent: " + text);
        /// <summary>
        /// These flags are only stored, and reports are written whatever they hold, unlike the
        /// Flurry SDK, where they turn its logging and event recording off.
        /// </summary>
        public void setLogEnabled(bool enabled) => LogEnabled = enabled;
        public void setReportLocation(bool report) => ReportLocation = report;
        public void setLogEvents(bool log) => LogEvents = log;
        public void OnStartActivity(Context context) { Session = context.GetType().Name; Write("session start " + Session); }
        public void OnStopActivity(Context context) { Write("session end " + context.GetType().Name); Session = null; }
        public void OnPageView() => Write("page view " + Session);
        public void LogEvent(string eventId) => Write("event " + eventId);
        public void LogTimedEvent(string eventId, bool timed) => Write((timed ? "timed event " : "event ") + eventId);
        public void onError(string errorId, string message, string errorClass) => Console.Error.WriteLine("E/FlurryAgent: " + errorId + " | " + errorClass + " | " + message);
    }
}

namespace flurry
{
    public class FlurryAgent : Com.Flurry.Android.FlurryAgent { }
}
