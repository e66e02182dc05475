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

// Namespaces the code imports without calling anything in them: one type each, so the namespace exists.
namespace Android.Gms.Common.Apis { public class GoogleApiClient : Java.Lang.Object { } }
namespace Android.Gms.Analytics { public class GoogleAnalytics : Java.Lang.Object { } }
namespace Com.Google.Android.Apps.Analytics { public class GoogleAnalyticsTracker : Java.Lang.Object { } }
