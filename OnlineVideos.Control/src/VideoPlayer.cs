/*
 * Plays a YouTube video full-screen in landscape. playVideo picks a video id from the selected
 * item or the static playlist and downloads the watch page HTML. VidoPlayerHelper.getVideoUrl
 * extracts a direct stream URL from that page's stream map, preferring itag 18, then the highest
 * itag from 18 to 37. Once the VideoView is prepared, a one-second timer watches for the end of
 * playback. At the end it either clears the playlist after its last entry or opens YoutubeAdPage
 * for the next one. Setup errors are reported to analytics instead of being thrown.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Webkit;
using Android.Widget;
using flurry;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Android.Graphics;
using System.Linq;
using Common.Library;
using OnlineVideos.Data;
using System.Timers;
using System.Text.RegularExpressions;


namespace OnlineVideos.Control
{
	[Activity(ScreenOrientation = ScreenOrientation.Landscape)]  
	public class VideoPlayer : Activity
	{	


		FlurryAgent _flurryAgent = new FlurryAgent ();
		string url = string.Empty;
		ProgressDialog progressDialog;
		/// <summary>
		/// A System.Timers.Timer ticks off the UI thread, which is why its handler uses
		/// RunOnUiThread; it is stopped and disposed in OnDestroy.
		/// </summary>
		Timer _timer = new Timer();
		string _Videourl = string.Empty;
		Android.Widget.VideoView videoView;


		protected override void OnCreate(Bundle bundle)
		{



			try
			{

				base.OnCreate(bundle);
				_flurryAgent.setLogEnabled(true);
				_flurryAgent.setReportLocation(true);
				// The window feature must be requested before SetContentView is first called.
				RequestWindowFeature(Android.Views.WindowFeatures.NoTitle);
				this.Window.SetFlags(Android.Views.WindowManagerFlags.Fullscreen, Android.Views.WindowManagerFlags.Fullscreen);
				SetContentView(Resource.Layout.videoplayer);
				playVideo();

			}
			catch (Exception ex)
			{

				_flurryAgent.onError(ex.Message,ex.StackTrace, "OnCreate method in VideoPlayer activity: Device Name:"+ Android.OS.Build.Model);
			}
		}
		void playVideo()
		{
			try
			{

				SetContentView(Resource.Layout.videoplayer);
				progressDialog = new ProgressDialog(this);
				progressDialog.SetMessage("Loading Please Wait.....");
				progressDialog.SetCancelable(true);
				progressDialog.Show();

				WebClient wb = new WebClient ();

				// Whichever label applies, the if/else below overwrites url in both of its
				// branches.
				if (this.PackageManager.GetApplicationLabel (this.ApplicationInfo) != "Web Media") {
					url = Common.Library.Constants.selecteditem.LinkUrl;
				}
				if (Common.Library.Constants.YoutubePlayList.Count != 0) {

					// With playlist [a, b, c] and selected link b, IndexOf gives 1 and the result
					// is b. A link not in the list gives -1, and ElementAtOrDefault returns null.
					url = Common.Library.Constants.YoutubePlayList.ElementAtOrDefault (Common.Library.Constants.YoutubePlayList.IndexOf (Common.Library.Constants.selecteditem.LinkUrl));

				} else {

					url = Common.Library.Constants.selecteditem.LinkUrl;
				}
				// The page HTML is kept in _Videourl, and the media address is parsed from it on
				// the next line.
				_Videourl = wb.DownloadString ("http://www.youtube.com/watch?v=" + url);

				string media = VidoPlayerHelper.getVideoUrl(_Videourl);

				videoView = FindViewById<Android.Widget.VideoView>(Resource.Id.VideoView);

				MediaController mediaConroller = new MediaController(this);
				mediaConroller.SetBackgroundColor(Color.Black);
				var rootView = (Android.Views.ViewGroup)videoView.RootView;

				var uri = Android.Net.Uri.Parse(media);


				mediaConroller.SetMediaPlayer(videoView);
				videoView.SetMediaController(mediaConroller);
				videoView.SetVideoURI(uri);


				// Playback, controls and the end-of-video timer start only once the stream is
				// prepared.
				videoView.Prepared += (sender, args) =>
				{


					progressDialog.Dismiss();
					videoView.Start();
					mediaConroller.SetAnchorView(videoView);
					mediaConroller.Show();	

					_timer.Elapsed += delegate
					{
						RunOnUiThread(() =>
							{
								// Treats the position reaching the duration as the end of the
								// video.
								if (videoView.Duration <= videoView.CurrentPosition) 
								{
									_timer.Stop();
									// i is one past the current index. With 3 entries and the last
									// playing, i is 3, so the list is cleared and nothing follows.
									// Otherwise YoutubeAdPage opens with the show id and this
									// activity finishes.
									int i = Common.Library.Constants.YoutubePlayList.IndexOf (Common.Library.Constants.selecteditem.LinkUrl) + 1;


									if (Common.Library.Constants.YoutubePlayList.Count == i) {
										Common.Library.Constants.YoutubePlayList.Clear ();
									}
									if (Common.Library.Constants.YoutubePlayList.Count != 0) {
										Intent intent = new Intent (this, typeof(YoutubeAdPage));
										intent.PutExtra ("KEY_SHOWID", AppSettings.ShowID);
										this.StartActivity (intent);
										Finish ();
									}
								}
							}
						);
					};
					_timer.Interval = 1000;
					_timer.Start();	

				};

			}
			catch (Exception ex)
			{
				_flurryAgent.onError (ex.Message, ex.StackTrace, "playVideo method in VideoPlayer activity: Device Name:"+ Android.OS.Build.Model);
			}
		}
		protected override void OnStart()
		{

			base.OnStart();
			_flurryAgent.OnStartActivity(this);
			_flurryAgent.setLogEnabled(true);
			_flurryAgent.setReportLocation(true);
			_flurryAgent.OnPageView();
			_flurryAgent.setLogEvents(true);
			_flurryAgent.LogTimedEvent("videoPlayer activity",true);

		}

		protected override void OnStop()
		{
			base.OnStop();
			_flurryAgent.OnStopActivity(this);
		}

		protected override void OnDestroy()
		{
			// Stopping before disposing keeps further ticks from reaching a destroyed activity.
			_timer.Stop();
			_timer.Dispose();
			base.OnDestroy();
		}

	}
	public static class VidoPlayerHelper
	{
		/// <summary>
		/// Returns null if parsing fails or no format qualifies, and an empty string if the outer
		/// try catches an error.
		/// </summary>
		public static string getVideoUrl (string html)
		{
			string videoUrl = string.Empty;

			try{
			List<YouTubeUri> uriList = new List<YouTubeUri>();
			List<YouTubeUri> uriList2 = new List<YouTubeUri>();
			YouTubeUri uri = null;
			try
			{
				// Captures the quoted value after url_encoded_fmt_stream_map, unescapes it, and
				// splits it on commas followed by an even number of quotes, i.e. commas outside
				// quoted text.
				foreach (string info in System.Text.RegularExpressions.Regex.Split(Uri.UnescapeDataString(System.Text.RegularExpressions.Regex.Match(html, "url_encoded_fmt_stream_map\": \"(.*?)\"").Groups[1].Value), ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)"))
				{
					String url = "";
					String signature = "";
					YouTubeUri uriInfo = new YouTubeUri();

					foreach (String keyStr in info.Replace("\\u0026", "\t").Split('\t'))
					{
						int index = keyStr.IndexOf('=');
						if (index == -1 || index >= keyStr.Length)
							continue;

						// A value that fails to parse is skipped, leaving Itag at 0 so IsValid
						// rejects the entry.
						try {
							String key = keyStr.Substring(0, index);
							String value = Uri.UnescapeDataString(keyStr.Substring(index + 1));

							if (key.Equals("url"))
								url = value;
							else if (key.Equals("itag"))
								uriInfo.Itag = int.Parse(value);
							else if (key.Equals("type") && value.Contains("video/mp4"))
								uriInfo.Type = value;
							else if (key.Equals("sig"))
								signature = value;

						} catch { }
					}

					uriInfo.url = url + "&signature=" + signature;
					if (uriInfo.IsValid)
						uriList.Add(uriInfo);
				}

					// Min and max are both 18, so the first pass keeps only itag 18. uriList2
					// keeps an unfiltered copy for the 18–37 fallback, which takes the highest
					// itag, e.g. 22 over 18.
					int minTag = GetQualityIdentifier(YouTubeQuality.Quality480P);
					int maxTag = GetQualityIdentifier(YouTubeQuality.Quality480P);

					uriList2.AddRange(uriList);
					foreach (var u in uriList.Where(u => u.Itag < minTag || u.Itag > maxTag).ToArray())
						uriList.Remove(u);

					uri = uriList.OrderByDescending(u => u.Itag).FirstOrDefault();

					if (uri == null)
					{
						minTag = GetQualityIdentifier(YouTubeQuality.Quality480P);
						maxTag = GetQualityIdentifier(YouTubeQuality.Quality1080P);

						foreach (var u in uriList2.Where(u => u.Itag < minTag || u.Itag > maxTag).ToArray())
							uriList2.Remove(u);

						uri = uriList2.OrderByDescending(u => u.Itag).FirstOrDefault();
					}

				if (uri == null)
					return null;
			}
			catch (Exception)
			{
				return null;
			}
			
			if(uri!=null)
			{
			videoUrl = uri.url.ToString();
			}
			}

			catch (Exception) 
			{
			
				}
			return videoUrl;
		}

		/// <summary>
		/// Maps a quality to its itag; any unlisted value throws ArgumentException.
		/// </summary>
		static int GetQualityIdentifier(YouTubeQuality quality)
		{
			switch (quality)
			{
				case YouTubeQuality.Quality480P:
					return 18;
				case YouTubeQuality.Quality720P:
					return 22;
				case YouTubeQuality.Quality1080P:
					return 37;
				default:
					throw new ArgumentException("maxQuality");
			}
		}
	}
	/// <summary>
	/// One stream candidate. It is valid only with a url, a positive Itag and an MP4 Type. Each
	/// read of Uri builds a new absolute Uri, which throws UriFormatException if url is not
	/// absolute.
	/// </summary>
	public class YouTubeUri
	{
		public Uri Uri { get { return new Uri(url, UriKind.Absolute); } }
		internal string url;
		public int Itag { get; set; }
		public string Type { get; set; }
		public bool IsValid { get { return url != null && Itag > 0 && Type != null; } }
	}
}
