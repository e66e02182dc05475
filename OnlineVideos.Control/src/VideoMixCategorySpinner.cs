/*
 * Lists every category name in BlogCategoryTable so the user can pick one for OnlineShare. The
 * names are read from the database synchronously in OnCreate and shown in a grid on wide screens
 * or a list on narrow ones. A tap writes the choice to Constants.SpinnerSelectedItem and closes
 * this screen, and OnlineShare reads that value when it restarts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

using Android.Util;
using Android.Graphics;
using Common.Library;
using flurry;
using OnlineVideos.Entities;

namespace OnlineVideos.Control
{
    [Activity(Label = "VideoMixCategorySpinner")]
    public class VideoMixCategorySpinner : Android.App.Activity
    {
        /// <summary>
        /// Category names in the same order as the adapter rows, so an item's position indexes
        /// straight into this list.
        /// </summary>
        private List<string> list = new List<string>();
        private ListView listView;
        private GridView gridview;
        FlurryAgent _flurryAgent = new FlurryAgent();
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.NoTitle);
            Window.ClearFlags(WindowManagerFlags.Fullscreen);
            DisplayMetrics dm = Resources.DisplayMetrics;
            int screenWidth = dm.WidthPixels;
            int screenHeight = dm.HeightPixels;
            // Blocks until the category table is read, so the screen only appears once the names
            // are known.
            list = Task.Run(async () => { var _lst = await Constants.connection.Table<BlogCategoryTable>().ToListAsync(); return _lst; }).Result.Select(l => l.BlogCategory).ToList();
            // Uses the same layout rule as OnlineShare: a grid from 600 px wide, with 3 columns
            // only in landscape at 900 px or more, otherwise a single list.
            if (screenWidth >= 600)
            {
                SetContentView(Resource.Layout.TopRatedGrid);
                gridview = FindViewById<GridView>(Resource.Id.gridview);
                gridview.Adapter = new ArrayAdapter(this, Resource.Layout.CustomWedLinks, list.ToArray());
                gridview.ItemClick += OnListItemClick;
                if (this.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
                {
                    if (screenWidth >= 900)
                    {
                        gridview.SetNumColumns(3);
                    }
                    else
                    {
                        gridview.SetNumColumns(2);
                    }
                }
                else
                {
                    gridview.SetNumColumns(2);
                }
            }
            else
            {
                SetContentView(Resource.Layout.TopratedShowList);
                listView = FindViewById<ListView>(Resource.Id.Toprated);
                listView.Adapter = new ArrayAdapter(this, Resource.Layout.CustomWedLinks, list.ToArray());
                listView.ItemClick += OnListItemClick;
            }
        }
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var intent = new Intent(this, typeof(VideoMixDetails));
            intent.PutExtra("popupStatus", true);
            intent.PutExtra("SelectedValue", list[e.Position]);
            // This shared value is how the choice reaches OnlineShare. Its OnRestart looks the
            // name up in BlogCategoryTable.
            Constants.SpinnerSelectedItem = list[e.Position];
            // Closes this screen and returns to the previous activity, which then restarts.
            OnBackPressed();
        }
        protected override void OnStart()
        {
            base.OnStart();
            // Starts the analytics session and a timed event for this screen. OnStop closes the
            // session.
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.OnPageView();
            _flurryAgent.setLogEvents(true);
            _flurryAgent.LogTimedEvent("VideoMixCategorySpinner activity", true);
        }
        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }

    }
}
