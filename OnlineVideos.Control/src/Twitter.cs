/*
 * Lists a person's recent tweets. OnCreate starts a BackgroundWorker and shows a progress dialog.
 * The worker reads the "Twitter" social-feed row for the PersonId intent extra and, if it has a
 * FeedLink, passes it to LoadTweets as the screen name. The completion handler sets the layout,
 * binds a TwitterListAdapter to objTweetList and closes the dialog. Failures in the worker are
 * sent to the flurry agent and leave the list empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Common.Library;
using OnlineVideos.Entities;

namespace OnlineVideos.Control
{
    /// <summary>
    /// The "Twitter" tab of a celebrity: finds the person's Twitter screen name among the social
    /// feeds that AddCelebrity saved, signs in to the Twitter API as the app (bearer token) and
    /// lists the person's latest tweets.
    /// </summary>
    [Activity(Label = "Twitter")]
    public class Twitter : Activity
    {
        /// <summary>
        /// Starts empty so the adapter always gets a list, even when there is no feed row or
        /// loading fails.
        /// </summary>
        List<string> objTweetList = new List<string>();
        ListView listView;
        ProgressDialog _progressDialog;
        flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();

        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);

                RequestWindowFeature(WindowFeatures.NoTitle);
                Window.ClearFlags(WindowManagerFlags.Fullscreen);
                AppSettings.ProjectName = PackageManager.GetApplicationLabel(ApplicationInfo);

                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += Worker_DoWork;
                worker.RunWorkerCompleted += worker_RunWorkerCompleted;
                worker.RunWorkerAsync();
                // Created after RunWorkerAsync. The completion handler runs on this UI thread only
                // after OnCreate returns, so the dialog exists when it is cancelled.
                _progressDialog = ProgressDiaLog.createProgressDialog(this);
                _progressDialog.Show();
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in Twitter activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                int personId = int.Parse(Intent.GetStringExtra("PersonId"));
                // Blocks only the worker thread. FirstOrDefaultAsync gives null when the person
                // has no Twitter row, and the next check skips loading in that case.
                var feed = Task.Run(async () => await Constants.connection.Table<Phone_SocialFeed>().Where(i => i.PersonId == personId && i.FeedType == "Twitter").FirstOrDefaultAsync()).Result;
                if (feed != null && !string.IsNullOrEmpty(feed.FeedLink))
                {
                    objTweetList = LoadTweets(feed.FeedLink);
                }
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "Worker_DoWork method in Twitter activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// Application-only sign-in: the consumer key and secret buy a bearer token, which then
        /// reads the user's timeline. Returns the text of each tweet, newest first.
        /// </summary>
        List<string> LoadTweets(string screenName)
        {
            using (HttpClient client = new HttpClient())
            {
                // The key and secret are each URL-encoded, joined by a colon and Base64-encoded;
                // that string is the Basic credential for the token request.
                string credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(Uri.EscapeDataString(GetString(Resource.String.TwitterConsumerKey)) + ":" + Uri.EscapeDataString(GetString(Resource.String.TwitterConsumerSecret))));
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, AppSettings.TwitterApiUrl + "oauth2/token");
                request.Headers.Authorization = new AuthenticationHeaderValue("Basic", credentials);
                // grant_type=client_credentials asks for a token for the app itself, with no user
                // sign-in.
                request.Content = new StringContent("grant_type=client_credentials", Encoding.UTF8, "application/x-www-form-urlencoded");
                // EnsureSuccessStatusCode throws on any non-2xx reply, and GetProperty throws if
                // token_type or access_token is absent. In either case the exception reaches the
                // catch in Worker_DoWork.
                JsonElement reply = JsonDocument.Parse(client.SendAsync(request).Result.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result).RootElement;
                TwitterAuthenticationResponse auth = new TwitterAuthenticationResponse
                {
                    TokenType = reply.GetProperty("token_type").GetString(),
                    AccessToken = reply.GetProperty("access_token").GetString()
                };

                // Every later request on this client carries the reply's token_type as the scheme
                // and its access_token as the parameter.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(auth.TokenType, auth.AccessToken);
                // count=20 caps the reply at 20 tweets. The screen name is escaped so characters
                // such as & or spaces stay inside the parameter.
                string timeline = client.GetStringAsync(AppSettings.TwitterApiUrl + "1.1/statuses/user_timeline.json?count=20&screen_name=" + Uri.EscapeDataString(screenName)).Result;
                // The timeline is a JSON array, and each element's text property becomes one list
                // entry, kept in the reply's order.
                return JsonDocument.Parse(timeline).RootElement.EnumerateArray().Select(t => t.GetProperty("text").GetString()).ToList();
            }
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                SetContentView(Resource.Layout.TwitterListView);
                listView = FindViewById<ListView>(Resource.Id.Toprated);
                listView.Adapter = new TwitterListAdapter(this, objTweetList);
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in Twitter activity:Device Name:" + Android.OS.Build.Model);
            }
            // Sits outside the try so the dialog closes even if setting the layout or adapter
            // fails.
            _progressDialog.Cancel();
        }

        protected override void OnStart()
        {
            base.OnStart();
            // OnStartActivity here and OnStopActivity in OnStop bracket the visible period as one
            // analytics session.
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
        }

        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }
    }
}
