// Stand-in for Android's web view (Android.Webkit): it records the URLs it is asked to load and their history; no page is fetched or shown.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.Webkit
{
    public class WebView : View
    {
        readonly List<string> _history = new List<string>();
        int _at = -1;
        WebViewClient _client;
        public WebView(Context context) : base(context) { }
        public WebView(Context context, Android.Util.IAttributeSet attrs) : base(context) { }
        public WebSettings Settings { get; } = new WebSettings();
        // The page shown now (the device prints it).
        public string Url => _at >= 0 ? _history[_at] : null;
        public IReadOnlyList<string> History => _history;
        public event EventHandler<DownloadEventArgs> Download;

        public void SetWebViewClient(WebViewClient client) => _client = client;

        public void LoadUrl(string url)
        {
            _history.RemoveRange(_at + 1, _history.Count - _at - 1);
            _history.Add(url);
            _at++;
            Loaded(url);
        }

        public bool CanGoBack() => _at > 0;
        public void GoBack() { if (CanGoBack()) Loaded(_history[--_at]); }

        // The client hears of the (blank) page later on the UI thread, as it would from the loader.
        void Loaded(string url)
        {
            var client = _client;
            if (client != null) Android.Media.PlayingMedia.Later(() => { if (Url == url) { client.OnPageStarted(this, url, null); client.OnPageFinished(this, url); } });
        }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
        public virtual void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
    }

    public class DownloadEventArgs : EventArgs
    {
        public string Url { get; set; }
    }

    // The settings only hold their values.
    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
        public bool DatabaseEnabled { get; set; }
        public bool DomStorageEnabled { get; set; }
        public bool SaveFormData { get; set; } = true;
        public bool SavePassword { get; set; } = true;
        public bool LoadsImagesAutomatically { get; set; } = true;
        public bool LoadWithOverviewMode { get; set; }
        public string DatabasePath { get; set; }
        public bool SupportZoom { get; private set; } = true;
        public void SetSupportZoom(bool support) => SupportZoom = support;
    }
}
