/*
 * Shows one person's gallery images in a horizontally scrolling Gallery, starting at the image the
 * caller picked. OnCreate loads the images synchronously with ShowCastManager.Loadpopupimages,
 * using the "PersonID" extra, and builds the view in code with no layout resource. OnStart opens
 * the analytics session and OnStop closes it.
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
using Xamarin;

//Flurry Namespace
using flurry;
namespace OnlineVideos.Control
{  
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class PersonGalleryFullImage : Activity
    {
        List<CastProfile> objPersonDetail = new List<CastProfile>();

        private List<OnlineVideos.Entities.GalleryImageInfo> objMovieList = new List<OnlineVideos.Entities.GalleryImageInfo>();

        private Gallery gallery;
        int count;
        int selectedImagePosition;
        private List<GalleryImageInfo> objSelectedImage = new List<GalleryImageInfo>();

        private ProgressDialog _progressDialog;
        FlurryAgent _flurryAgent = new FlurryAgent();
        private int _sessionStartTime;
        private int _sessionEndTime;

        protected override void OnCreate(Bundle bundle)
        {
            try
            {
               
        
                base.OnCreate(bundle);
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);
                // This must come before SetContentView below, because Android rejects feature
                // requests once content is set.
                RequestWindowFeature(WindowFeatures.NoTitle);
                Window.ClearFlags(WindowManagerFlags.Fullscreen);
                //Display the selected Gallery Image
                string PersonId = this.Intent.GetStringExtra("PersonID");
                // The caller passes a one-based image number; for example, "3" selects adapter
                // position 2 below.
                string ImageNumber = this.Intent.GetStringExtra("ImageNo");
                objSelectedImage = ShowCastManager.Loadpopupimages(PersonId);
                // Creates the Gallery, stores it in the field and makes it the whole content view,
                // all in one step.
                SetContentView(gallery = new Gallery(this));
                this.gallery.Adapter = new PersonFullImageAdapter(this, objSelectedImage);
                selectedImagePosition = Convert.ToInt32(ImageNumber);
                this.gallery.SetSelection(selectedImagePosition - 1);
                // Whenever an item becomes selected, the gallery is told to select that same
                // position.
                gallery.ItemSelected += (sender, index) =>
                {
                    gallery.SetSelection(index.Position);
                };
            }
            catch (Exception ex)
	        {
		            // A bad number or a failed load is logged with the device model and swallowed,
		            // and any view already set stays in place.
		            _flurryAgent.onError(ex.Message, ex.StackTrace, "OnCreate method in PersonGalleryFullImage activity: Device Name:" + Build.Model);
	      
	        }
        }

        protected override void OnStart()
        {
            base.OnStart();
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
            _flurryAgent.setLogEvents(true);
            //Flurry implementation
            // session calls
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.OnPageView();
            // Stores the time of day in whole minutes since midnight. For example, 14:30 gives
            // 870, and because Convert.ToInt32 rounds, 14:30:40 (870.67) gives 871.
            _sessionStartTime = Convert.ToInt32((System.DateTime.Now.TimeOfDay).TotalMinutes);
        }

        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }
    }
}
