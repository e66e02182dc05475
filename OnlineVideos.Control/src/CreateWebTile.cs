/*
 * Edits a web tile's description, title, site name and URL. The fields are seeded from static
 * values in Common.Library.Constants, and the description, title and URL are written back to them
 * when the activity stops, so the next visit shows the last entries. The Go button adds a scheme
 * to the URL if needed, stores it in Constants.ImgvPersonOnlineImage and opens
 * DisplayOnlineImages.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using Android.Content;
using System;
using OnlineVideos.Data;
using OnlineVideos.Entities;
using Common.Library;
using SQLite;
using Android.Views;
using System.IO;
using Android.Views.InputMethods;
using Android.Text;
namespace OnlineVideos.Control
{
    [Activity(Label = "CreateWebTile")]
    public class CreateWebTile : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.CreateWebTile);
            FindViewById<ImageView>(Resource.Id._imagepreview1).SetImageResource(Resource.Drawable.Icon);
            string path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "OnlineMoviesDb.sqlite");
            var conn = new SQLite.SQLiteAsyncConnection(path.ToString(), false);

            Datatype = FindViewById<EditText>(Resource.Id.editTextdatatype);
            Datatype.Text = Common.Library.Constants.Desc;

            saveTitle = FindViewById<EditText>(Resource.Id.editTitle);
            saveTitle.Text = Common.Library.Constants.Title;

            // The site name is seeded from the same Title value as the title field, and OnStop
            // does not write it back.
            siteName = FindViewById<EditText>(Resource.Id.editsitename);            
            siteName.Text = Common.Library.Constants.Title;

            Link = FindViewById<EditText>(Resource.Id.editUrl);
            Link.Text = Common.Library.Constants.sUrl;

            save = FindViewById<Button>(Resource.Id._txtpreview);

            Button btnGo = FindViewById<Button>(Resource.Id.btngo);
            btnGo.Click += delegate
            {
                // Prefix is added only when the address has no scheme yet.
                if (!Link.Text.Contains("://"))
                    Link.Text = "http://" + Link.Text;
                Common.Library.Constants.ImgvPersonOnlineImage = Link.Text;
                StartActivity(typeof(DisplayOnlineImages));
            };
        }

        
        private EditText Datatype, saveTitle, siteName, Link;
        private Button save;
        private ImageView imgPreview;

        /// <summary>
        /// This runs whenever the page stops being visible, including when DisplayOnlineImages
        /// covers it, so edits are kept when the user comes back to this screen.
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();
            Common.Library.Constants.Desc = Datatype.Text;
            Common.Library.Constants.Title = saveTitle.Text;
            Common.Library.Constants.sUrl = Link.Text;
        }
    }
}
