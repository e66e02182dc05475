/*
 * Shows the background agent error text saved in AppSettings.BackgroundAgenError under a custom
 * title bar, styled with fonts and colours taken from string resources. When that text is null or
 * empty, the content is replaced with a message layout that says there are no errors.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Content;
using Android.Webkit;
using Android.Graphics;

using Android.Content.Res;
using Android.Provider;
using System;
using Common.Library;

using Android.Runtime;
using Android.Views;
using Android.Media;
using System.Timers;
using Rect = Android.Graphics.Rect;
using Android.Util;
using Android.Net;

    namespace OnlineVideos.Control
    {
    [Activity(Label = "BACKGROUND AGENT", Theme = "@style/TitleTheme")]
    public class BackAgentError : Activity
    {
       
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            string headerfontname, messagefontname, titlefontname, messagecolor, maintitlefontcolor;

            headerfontname = GetString(Resource.String.HeaderTitleFont);
            titlefontname = GetString(Resource.String.TitleFont);
            messagecolor = GetString(Resource.String.MessageTextColor);
            maintitlefontcolor = GetString(Resource.String.HeaderTitleFontColor);

            Typeface headerface = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, headerfontname);
            Typeface titletypeface = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, titlefontname);
            DisplayMetrics displayMetrics = Resources.DisplayMetrics;
            int _widthInDp = ConvertPixelsToDp(displayMetrics.WidthPixels);
            int _heightInDp = ConvertPixelsToDp(displayMetrics.HeightPixels);


            // The custom title feature has to be requested before SetContentView adds any content.
            RequestWindowFeature(WindowFeatures.CustomTitle);

            SetContentView(Resource.Layout.BackAgentError);

            Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);
            TextView textView = (TextView)FindViewById(Resource.Id.Title);
            textView.Text = "BACKGROUND AGENT";
            textView.SetTypeface(headerface, TypefaceStyle.Normal);
            textView.SetTextColor(Color.ParseColor(maintitlefontcolor));

          

            TextView textview = FindViewById<TextView>(Resource.Id.BackagentErrorTextview);
            string text = AppSettings.BackgroundAgenError;
            // Error text that is null or empty falls through to the "No errors" layout.
            if (!string.IsNullOrEmpty(text))
            {
                textview.Text = text;
                textview.SetTypeface(titletypeface, TypefaceStyle.Normal);

                string appname = PackageManager.GetApplicationLabel(this.ApplicationInfo);
                // One application label shows the error in white, and all other labels use the
                // message colour resource.
                if (appname == "Yoga_Health")
                {
                    textview.SetTextColor(Color.White);
                }
                else
                {
                    textview.SetTextColor(Color.ParseColor(messagecolor));
                }                
                // The scroller and the vertical scrollbar let a long error text scroll inside the
                // text view.
                textview.SetScroller(new Android.Widget.Scroller(this));
                textview.VerticalScrollBarEnabled = true;
            }
            else
            {
                // The content view is replaced with the shared message layout, whose text view is
                // hidden until set to visible here.
                SetContentView(Resource.Layout.TopratedShowLists);
                TextView tv = (TextView)FindViewById(Resource.Id.textview);
                tv.Visibility = ViewStates.Visible;
                tv.Text = "No errors in background agent.";
                tv.SetTypeface(titletypeface, TypefaceStyle.Normal);
                tv.SetTextColor(Color.ParseColor(messagecolor));
            }
        }
        /// <summary>
        /// Divides pixels by density and truncates the result to a whole dp value.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
        {
            int dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }
    }
}
