/*
 * Declares an activity whose OnCreate only runs the base creation step and sets no content view.
 * Its image list and grid view fields are not read or written in the code shown.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using Java.IO;
using Java.Text;
using Java.Util;
using Android;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Uri = Android.Net.Uri;
using Android.Util;
using Android.Net;
using OnlineVideos.Entities;
using OnlineVideos.Data;

//Flurry Namespace
using flurry;

namespace OnlineVideos.Control
{
    [Activity(Label = "My Activity")]
    public class RecentShowsGallery : Activity
    {
        private List<OnlineVideos.Entities.GalleryImageInfo> objMovieList = new List<OnlineVideos.Entities.GalleryImageInfo>();
        private GridView gridview;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }

    }
}
