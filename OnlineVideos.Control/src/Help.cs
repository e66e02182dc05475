/*
 * Shows a list of help items for the parent id passed in the launching intent's "Id" extra. It
 * fetches the items through OnlineShow.GetHelpItem and binds them to the menu ListView through
 * HelpAdapter. Flurry analytics sessions open in OnStart and close in OnStop, and any exception in
 * OnCreate is reported to Flurry with the device model instead of being rethrown.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content.PM;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using OnlineVideos.Data;
using OnlineVideos.Entities;

using Android.Graphics;
using Android.Net;

using Com.Google.Android.Apps.Analytics;
using Common;
using Common.Library;
namespace OnlineVideos.Control
{
    [Activity(Label ="Help")]
    public class Help : Activity
    {
        ListView listView;

        List<HelpItem> objHelpList = new List<HelpItem>();
        flurry.FlurryAgent _flurryAgent = new flurry.FlurryAgent();
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            try
            {
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);

                SetContentView(Resource.Layout.ShowListView);

                // GetStringExtra gives null when the extra is absent, and that null is passed
                // unchanged to GetHelpItem.
                String PareantID = this.Intent.GetStringExtra("Id");
                objHelpList = OnlineShow.GetHelpItem(PareantID);

                listView = FindViewById<ListView>(Resource.Id.menu);
                listView.Adapter = new HelpAdapter(this, objHelpList);
                // Adds 10 px of top padding above the first row; left, right and bottom padding
                // stay 0.
                listView.SetPadding(0, 10, 0, 0);
                _flurryAgent.LogEvent("OnCreate method completed in MainActivity activity");
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method MainActivity activity: Device Name:" + Build.Model);

            }



        }
        protected override void OnStart()
        {
            base.OnStart();
            // Starting the session here and stopping it in OnStop keeps the two calls paired for
            // each visible period of the activity.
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
