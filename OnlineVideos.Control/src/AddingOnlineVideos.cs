/*
 * Collects a show's name, description, rating, category and picture, then saves them. The picture
 * is written as a PNG named after the show in the app's personal folder. Fields are pre-filled
 * from shared Constants values, and OnStop writes the name, category and rating back there so they
 * are kept while the user visits the search screens. The picture comes either from the device
 * gallery, through OnActivityResult, or from the URL that DisplayOnlineImages leaves in
 * Constants.SaveOnlineImage. When a gallery picture was picked, the save handler uses it instead
 * of the URL.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Net;
using Android.OS;
using Android.App;
using Android.Widget;
using Android.Views;
using Android.Graphics;
using Android.Content;
using OnlineVideos.UI;
using Android.Net;
using Android.Provider;
using OnlineVideos.Entities;
using SQLite;
using OnlineVideos.Data;
using OnlineVideos.Library;
using Common.Library;
namespace OnlineVideos.Control
{
	public class values
	{
		public int PersonID { get; set; }
		public string Name { get; set; }
		public string FlickrPersonImageUrl { get; set; }
		public string Description { get; set; }
	}


	[Activity(Label = "MainActivity")]
	public class AddingOnlineVideos : Activity
	{
		
		Intent intent;
		ImageView online;
		Spinner spinner;
		EditText _txtName;
		RatingBar userRating;
		Button btnsave;
		Bitmap pickedPicture;

		protected override void OnCreate(Android.OS.Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.AddingOnlineVideos);
			var _db = new SQLiteAsyncConnection(System.IO.Path.Combine(
				System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "OnlineMoviesDb.sqlite").ToString());
			ImageButton Browse = FindViewById<ImageButton>(Resource.Id.Browse);
			_txtName = this.FindViewById<EditText>(Resource.Id.editText1);
			_txtName.Text = Constants.SaveOnlineShowName;
			EditText _txtDesc = this.FindViewById<EditText>(Resource.Id.editText2);
			btnsave = this.FindViewById<Button>(Resource.Id.button1);
			_txtDesc.Text = Constants.Desc;
			online = FindViewById<ImageView>(Resource.Id.imageView2);
			userRating = this.FindViewById<RatingBar>(Resource.Id.ratingBar1);
			userRating.Rating = Constants.SaveOnlineShowRating;
			spinner = FindViewById<Spinner>(Resource.Id.choose);
			var list = new List<string>();
			// Index 0 is a placeholder; the save handler treats position 0 as no category and
			// sends null.
			list.Add("-----ChooseCategory-----");
			list.Add("Telugu");
			list.Add("Hindi");
			list.Add("Tamil");

			var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, list);
			spinner.Adapter = adapter;
			// Restores the category index stored by OnStop, so the list must keep this order for a
			// stored index to mean the same language.
			spinner.SetSelection(Constants.SaveOnlineShowCategory);
			adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
			Browse.Click += (a, b) =>
			{
				// Builds a Bing web search for the name typed so far and hands it to the search
				// screen through Constants.Online.
				Constants.Online = "http://www.bing.com/search?q=" + _txtName.Text;
				StartActivity(typeof(AddingOnlineVideosWebSearch));
			};

			ImageButton Type = FindViewById<ImageButton>(Resource.Id.Type);
			Type.Click += (a, b) =>
			{
				TextView Textview = FindViewById<TextView>(Resource.Id.editText2);
			};
			ImageView Upload = FindViewById<ImageView>(Resource.Id.imageView1);
			Upload.Click += (a, b) =>
			{
				var imageIntent = new Intent();
				imageIntent.SetType("image/*");
				imageIntent.SetAction(Intent.ActionGetContent);
				// Request code 1 is the value OnActivityResult checks before taking the returned
				// image.
				StartActivityForResult(
					Intent.CreateChooser(imageIntent, "Select Picture"), 1);



			};
			online.Click += (a, b) =>
			{
				// The image search screen reads this URL, and the URL the user picks there comes
				// back in Constants.SaveOnlineImage, which the check below previews whenever
				// OnCreate runs.
				Constants.ImgvPersonOnlineImage = "http://www.bing.com/images/search?q=" + _txtName.Text;
				StartActivity(typeof(DisplayOnlineImages));
			};
			// Only previews when an online image URL has been chosen; an empty or null value skips
			// the download.
			if ((Constants.SaveOnlineImage != string.Empty) && (Constants.SaveOnlineImage != null))
			{
				try
				{
					HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Constants.SaveOnlineImage);
					request.Method = "Get";
					// Fetched off the UI thread and shown when it arrives; any failure is swallowed
					// and the preview stays empty.
					Task.Run(async () =>
					{
						try
						{
							using (var res = (HttpWebResponse)await request.GetResponseAsync())
							using (var imageStream = res.GetResponseStream())
							{
								var bitmap = BitmapFactory.DecodeStream(imageStream);
								RunOnUiThread(() => online.SetImageBitmap(bitmap));
							}
						}
						catch (Exception)
						{
						}
					});
				}
				catch(Exception ex)
				{

				}
			}
			btnsave.Click += (a, b) =>
			{
				// The show record is saved first, so it is stored even if writing the picture
				// fails below; the category goes as its text, for example "Hindi" for position 2,
				// or null for the placeholder.
				OnlineVideos.Data.DownloadManager.SaveOnlineShow(_txtName.Text,_txtDesc.Text,userRating.Rating,spinner.SelectedItemPosition > 0 ? spinner.SelectedItem.ToString() : null);
				try
				{
					string filename = System.IO.Path.Combine(
						System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), _txtName.Text + ".png");
					// A gallery picture takes priority over the online URL: it is written as PNG
					// and the screen closes without any download.
					if (pickedPicture != null)
					{
						using (var file = System.IO.File.Create(filename))
						{
							pickedPicture.Compress(Bitmap.CompressFormat.Png, 100, file);
						}
						OnBackPressed();
						return;
					}
					HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Constants.SaveOnlineImage);
					request.Method = HttpMethod.Get;
					// Waits for the response before copying; if the URL is null or the request
					// fails, the exception is swallowed and the screen stays open because
					// OnBackPressed is skipped.
					var res = (HttpWebResponse)Task.Run(async () =>
					{
						var resp = await request.GetResponseAsync();
						return resp;
					}).Result;


					using (Stream imageStream = res.GetResponseStream())
					{
						using (var file = System.IO.File.Create(filename))
						{
							// Copies the downloaded bytes unchanged, so the file gets the .png
							// name whatever format the server sent.
							imageStream.CopyTo(file);
						}
					}
					OnBackPressed();
				}
				catch (Exception ex)
				{
					
				}
			};
		}
			protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
			{
				base.OnActivityResult(requestCode, resultCode, data);

				// Ignores cancelled picks and other request codes; data is only read on a
				// successful result.
				if (resultCode == Result.Ok && requestCode == 1)
				{
					ImageView Online = FindViewById<ImageView>(Resource.Id.imageView1);
					var uri = data.Data;
					var bitmap = MediaStore.Images.Media.GetBitmap(this.ContentResolver, uri);
					Online.SetImageBitmap(bitmap);
					// Kept so the save handler writes this bitmap instead of downloading the
					// online image.
					pickedPicture = bitmap;

				}
			}



		protected override void OnStop()
		{
			base.OnStop();
			// Stores the current inputs in Constants so the next OnCreate can pre-fill them.
			Constants.SaveOnlineShowName = _txtName.Text;
			Constants.SaveOnlineShowCategory = spinner.SelectedItemPosition;
			Constants.SaveOnlineShowRating = userRating.Rating;

		}
	}    
}
