/*
 * Shows a three-column grid of images found on the page at the URL in
 * Constants.ImgvPersonOnlineImage, and returns the tapped image's URL through
 * Constants.SaveOnlineImage. OnCreate downloads and parses the page off the UI thread and wraps
 * each image URL in an OnlineImages item. It then binds the list to OnlineImagesAdapter, which
 * fetches each picture as its cell is drawn. A tap closes the screen, so the calling screen must
 * read the shared field afterward.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net;
using System.IO;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Common.Library;
using OnlineVideos.UI;

namespace OnlineVideos.Control
{
	[Activity(Label = "DisplayOnlineImages")]
	public class DisplayOnlineImages : Activity
	{
		List<OnlineImages> list = new List<OnlineImages>();

		protected override async void OnCreate(Android.OS.Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.TopRatedGrid);

			// The page download and image-URL extraction run on a worker thread, and the grid is
			// only bound after they finish.
			var urls = await Task.Run(() => OnlineVideosHelper.GetImages(OnlineVideosHelper.GetHtmlContent(Constants.ImgvPersonOnlineImage)));
			foreach (var url in urls)
			{
				try
				{
					OnlineImages objOnlineImages = new OnlineImages();

					objOnlineImages.OnlineImageUrl = url;
					list.Add(objOnlineImages);
				}
				catch (Exception ex)
				{

				}
			}
			var gridView = FindViewById<GridView>(Resource.Id.gridview);
			gridView.SetNumColumns(3);
			gridView.ItemClick += OnListItemClick;
			// The adapter holds this same list, and the click handler indexes it by grid position,
			// so the two stay aligned.
			gridView.Adapter = new OnlineImagesAdapter(this, list);




		}
		protected void OnListItemClick(object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
		{

			OnlineImages objShow = new OnlineImages();

			// Stores the chosen URL in the shared Constants field, where the add screens read it
			// to show and save the picture, and goes back to the screen that opened the grid.
			Constants.SaveOnlineImage = list[e.Position].OnlineImageUrl;
			Finish();

        }
	}


	public class OnlineImages
	{
		private string _OnlineImageUrl;
		public string OnlineImageUrl
		{
			get { return _OnlineImageUrl; }
			set { _OnlineImageUrl = value; }
		}
	}

	public class OnlineImagesAdapter : BaseAdapter<OnlineImages>
	{
		List<OnlineImages> items;
		Activity context;
		/// <summary>
		/// Keeps the caller's list itself, so its positions match those the activity's click
		/// handler reads.
		/// </summary>
		public OnlineImagesAdapter(Activity context, List<OnlineImages> items)
		{
			this.context = context;
			this.items = items;
		}
		public override long GetItemId(int position)
		{
			return position;
		}
		public override OnlineImages this[int position]
		{
			get { return items[position]; }
		}
		public override int Count
		{
			get { return items.Count; }
		}
		/// <summary>
		/// Downloads each cell's image off the UI thread on every call, including when a recycled
		/// view is reused, and sets it if the cell still shows that position.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			View view = convertView;
			OnlineImages item = items[position];

			// Reuses a recycled cell when one is given and otherwise inflates the cell layout,
			// treating its root as a LinearLayout.
			view = (convertView ??
				context.LayoutInflater.Inflate(Resource.Layout.CustomOnlineImages, parent, false)) as LinearLayout;
			var imgv = view.FindViewById(Resource.Id.imageview) as ImageView;


			try
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(item.OnlineImageUrl);
				request.Method = "Get";
				imgv.Tag = position;
				Task.Run(async () =>
				{
					try
					{
						using (var res = (HttpWebResponse)await request.GetResponseAsync())
						using (var imageStream = res.GetResponseStream())
						{
							var bitmap = BitmapFactory.DecodeStream(imageStream);
							context.RunOnUiThread(() =>
							{
								if ((int)imgv.Tag == position)
									imgv.SetImageBitmap(bitmap);
							});
						}
					}
					catch (Exception)
					{
					}
				});
			}
			catch (Exception ex)
			{

			}
			return view;
		}
	}

}
