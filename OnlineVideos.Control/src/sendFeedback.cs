/*
 * Shows a feedback form with subject and message fields and passes the text to an email app the
 * user chooses. OnCreate builds a custom title bar and wires the send button. buttonSendClicked
 * builds an ACTION_SEND intent addressed to a fixed feedback mailbox, then closes the activity.
 * The Back and media-previous keys also close it.
 */
using System;
using System.Text;
using Java.IO;
using Java.Util;
using Android;
using Android.App;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using OnlineVideos.Entities;
using OnlineVideos.Data;
using Xamarin;

//Flurry Namespace
using flurry;

namespace OnlineVideos.Control
{
    [Activity(Label = "Feedback", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/TitleTheme")]
    public class sendFeedback : Activity
    {

        private EditText textTo;
        private EditText textSubject;
        private EditText textMessage;
        FlurryAgent _flurryAgent = new FlurryAgent();
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            try
            {
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
                // The dp sizes computed here are not used later in OnCreate.
                DisplayMetrics metrics = this.Resources.DisplayMetrics;
                int width = ConvertPixelsToDp(metrics.WidthPixels);
                int height = ConvertPixelsToDp(metrics.HeightPixels);

                sendFeedback ActivityRes;
                ActivityRes = this;
                string DetailHeaderTitleFont = ActivityRes.GetString(Resource.String.HeaderTitleFont);
                string TextColor = ActivityRes.GetString(Resource.String.MessageTextColor);

                Typeface fontStyle = Typeface.CreateFromAsset(Application.Context.Assets, DetailHeaderTitleFont);
                string TextHeaderColor = ActivityRes.GetString(Resource.String.HeaderTitleFontColor);
                // The custom title must be requested before SetContentView, and SetFeatureInt must
                // follow it, so these three calls keep this order.
                RequestWindowFeature(WindowFeatures.CustomTitle);
                SetContentView(Resource.Layout.SendMail);
                Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);
                TextView headerTitle = (TextView)FindViewById(Resource.Id.Title);
                headerTitle.Text = "Feedback";
                headerTitle.SetTypeface(fontStyle, TypefaceStyle.Normal);
                headerTitle.SetTextColor(Android.Graphics.Color.ParseColor(TextHeaderColor));

                ((TextView)FindViewById(Resource.Id.textViewSubject)).SetTextColor(Android.Graphics.Color.ParseColor(TextColor));

                ((TextView)FindViewById(Resource.Id.textViewMessage)).SetTextColor(Android.Graphics.Color.ParseColor(TextColor));

                // Only the subject and message fields are bound here; the send handler reads them
                // when the button is clicked.
                var buttonSend = (Button)FindViewById(Resource.Id.buttonSend);
                textSubject = (EditText)FindViewById(Resource.Id.editTextSubject);
                textMessage = (EditText)FindViewById(Resource.Id.editTextMessage);
                buttonSend.Click += buttonSendClicked;
                _flurryAgent.LogEvent("OnCreate method completed in sendFeedback activity");
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "sendFeedback activity: Device Name:" + Build.Model);
            }
        }
        private int ConvertPixelsToDp(float pixelValue)
        {
            float dp = pixelValue / this.Resources.DisplayMetrics.Density;
            return (int)dp;
        }
        private void buttonSendClicked(object sender, EventArgs eventArgs)
        {
            // These reads sit outside the try, so if OnCreate failed before binding the fields,
            // they throw here.
            string subject = textSubject.Text.ToString();
            string message = textMessage.Text.ToString();

            try
            {
                Intent email = new Intent(Intent.ActionSend);
                email.PutExtra(Intent.ExtraEmail, new string[] { "feedback@mail.example" });
                email.PutExtra(Intent.ExtraSubject, subject);
                email.PutExtra(Intent.ExtraText, message);
                // The "message/rfc822" type asks for apps that handle RFC 822 mail messages.
                email.SetType("message/rfc822");
                // Wrapping the intent in a chooser makes Android show the app picker each time,
                // instead of a remembered default.
                StartActivity(Intent.CreateChooser(email, "Choose an Email client :"));
            }
            catch (Exception)
            {
            }
            // This runs whether or not starting the chooser threw, so the form closes after every
            // send tap.
            Finish();
        }

        /// <summary>
        /// Opens the Flurry session; unlike the other activities, it logs no page view or timed
        /// event.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
        }
        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }

        /// <summary>
        /// The base handler runs first, but its result is ignored. Back and MediaPrevious close the
        /// activity and report the key as handled, and every other key reports false.
        /// </summary>
        public override bool OnKeyDown(Keycode keyCode1, Android.Views.KeyEvent event1)
        {
            base.OnKeyDown(keyCode1, event1);


            if (keyCode1 == Keycode.Back || keyCode1 == Keycode.MediaPrevious)
            {
                try
                {
                    Finish();
                }
                catch (Exception)
                {
                }

                return true;
            }

            return false;
        }
    }
}
