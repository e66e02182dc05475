// Stand-in for Google Play services (Android.Gms.*: ads, analytics, API client) and the old Google Analytics SDK: ads show nothing and never pay, sign-in never connects, analytics hits go to standard error.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;

namespace Android.Gms.Ads
{
    // An empty banner: a request is kept, no ad ever fills it.
    public class AdView : ViewGroup
    {
        public AdView(Context context) : base(context) { }
        public AdView(Context context, Android.Util.IAttributeSet attrs) : base(context) { }
        public AdRequest Request { get; private set; }
        public void LoadAd(AdRequest request) { Request = request; Console.Error.WriteLine("I/Ads: no ad to show"); }
    }

    public class AdRequest : Java.Lang.Object
    {
        AdRequest() { }
        public class Builder : Java.Lang.Object { public AdRequest Build() => new AdRequest(); }
    }

    public class InterstitialAd : Java.Lang.Object { }
}

namespace Android.Gms.Ads.Doubleclick
{
    public class PublisherAdView : Android.Gms.Ads.AdView { public PublisherAdView(Context context) : base(context) { } }
}

namespace Android.Gms.Common.Apis
{
    // Google sign-in is not available on this device: the client never connects.
    public class GoogleApiClient : Java.Lang.Object
    {
        public bool IsConnected => false;
        public void Connect() => Console.Error.WriteLine("W/GoogleApiClient: not signed in");
    }
}

namespace Android.Gms.Analytics
{
    public class GoogleAnalytics : Java.Lang.Object
    {
        public static GoogleAnalytics GetInstance(Context context) => new GoogleAnalytics();
        public Tracker NewTracker(string trackingId) => new Tracker(trackingId);
    }

    public class Tracker : Java.Lang.Object
    {
        readonly string _id;
        internal Tracker(string id) { _id = id; }
        public void Send(IDictionary<string, string> hit) =>
            Console.Error.WriteLine("I/GAv4: " + _id + " {" + string.Join(", ", hit.Select(kv => kv.Key + "=" + kv.Value)) + "}");
    }
}

namespace Com.Google.Android.Apps.Analytics
{
    public class GoogleAnalyticsTracker : Java.Lang.Object
    {
        public static GoogleAnalyticsTracker Instance { get; } = new GoogleAnalyticsTracker();
        public string AccountId { get; private set; }
        public void StartNewSession(string accountId, Context context) => AccountId = accountId;
        public void TrackPageView(string page) => Console.Error.WriteLine("I/GoogleAnalyticsTracker: " + AccountId + " page " + page);
    }
}
