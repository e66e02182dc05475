/*
 * Lists five fixed feedback entries through FeedBackAdapter: facebook, twitter, blog, youtube and
 * sendFeedback. Tapping the sendFeedback entry opens the sendFeedback activity, and tapping any
 * other entry does nothing.
 */
using System.Collections.Generic;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using OnlineVideos.Entities;
using OnlineVideos.Data;
using System.IO;
using Common.Library;
using Android.Text;
using Android.Graphics.Drawables;
using Java.Util.Zip;
using Path = System.IO.Path;
using Android.Telephony;
using Android.Animation;
using OnlineVideos.UI;
using Android.Webkit;
using Java.Net;

namespace OnlineVideos.Control
{
    [Activity(Label = "ShowFeedback")]
    public class ShowFeedBack : Activity
    {

        private ListView listView;
        private WebView webview;
        List<FeedBack> feedbackItems = new List<FeedBack>();
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.TopratedShowList);

            listView = FindViewById<ListView>(Resource.Id.Toprated);

            // The ImageName values also pick the icons, because FeedBackAdapter strips ".png" to
            // find the drawable. That is why the sendFeedback entry reuses the blog icon.
            feedbackItems.Add(new FeedBack() { Id = "1", Name = "facebook", ImageName = "facebook.png" });
            feedbackItems.Add(new FeedBack() { Id = "2", Name = "twitter", ImageName = "twitter.png" });
            feedbackItems.Add(new FeedBack() { Id = "3", Name = "blog", ImageName = "blog.png" });
            feedbackItems.Add(new FeedBack() { Id = "4", Name = "youtube", ImageName = "youtube.png" });
            feedbackItems.Add(new FeedBack() { Id = "5", Name = "sendFeedback", ImageName = "blog.png" });

            // The adapter receives this same list, so click positions map directly onto
            // feedbackItems.
            listView.Adapter = new FeedBackAdapter(this, feedbackItems);
            listView.ItemClick += OnListItemClick;
        }

        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            FeedBack feedbackItem = feedbackItems[e.Position];
            // The match is on Name, not Id, so renaming the entry above changes which row opens
            // the feedback screen.
            if(feedbackItem.Name == "sendFeedback")
            {
                Intent intent = new Intent(this, typeof(sendFeedback));
                StartActivity(intent);
            }
        }

    }
}
