/*
 * Binds a collection of ShowLinks to list rows, each showing the item's title in the font and
 * colour from string resources, plus a thumbnail downloaded in the background. Rows are recycled,
 * so each row's image view is tagged with its thumbnail URL. A download only lands in a row whose
 * tag still matches that URL.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using System.Net;
using System.Collections.ObjectModel;
using OnlineVideos.Entities;
using System.Threading.Tasks;
using OnlineVideos.Library;



namespace OnlineVideos.Control
{
	public class ShowVideoListAdapter : BaseAdapter<ShowLinks>
	{
		ObservableCollection<ShowLinks> items;
		Activity context;
		int k;
		public ShowVideoListAdapter(Activity context, ObservableCollection<ShowLinks> items)
		{
			this.context = context;
			this.items = items;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override ShowLinks this[int position]
		{
			get { return items[position]; }
		}

		public override int Count
		{
			get { return items.Count; }
		}

		/// <summary>
		/// Builds or reuses a row, then starts the thumbnail download. Any failure while building
		/// the request or downloading is swallowed, so the row keeps its title with no image
		/// instead of failing the list.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			string textFont = context.GetString(Resource.String.TextFont);
			var TextfontType = Typeface.CreateFromAsset(Application.Context.Assets, textFont);
			var textcolor = context.GetString(Resource.String.TextFontColor);
			var media = items[position];
			// convertView is a recycled row from the same layout when the list supplies one, so
			// inflation only happens for new rows.
			RelativeLayout view = (convertView ?? this.context.LayoutInflater.Inflate(Resource.Layout.ShowVideoAdapter, parent, false)) as RelativeLayout;
			TextView text = view.FindViewById(Resource.Id.Title) as TextView;
			//Image Setup
			ImageView imageview = view.FindViewById(Resource.Id.imageview) as ImageView;
			text.SetText(media.Title, TextView.BufferType.Normal);
			text.SetTypeface(TextfontType, TypefaceStyle.Normal);
			text.SetTextColor(Color.ParseColor(textcolor));

			try
			{
				// If ThumbnailImage can't form a request, the outer catch skips the tag and bitmap
				// reset below, and the image view is left as it was.
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(media.ThumbnailImage);
				request.Method = HttpMethod.Get;

				// The request's URI string is used as both the tag and the later comparison key,
				// so both sides see the same normalised form.
				var thumbnailUrl = request.RequestUri.ToString();
				imageview.Tag = thumbnailUrl;
				// Clearing the bitmap stops a recycled row from briefly showing the previous
				// item's thumbnail while the new one downloads.
				imageview.SetImageBitmap(null);

				// Downloads and decodes the thumbnail off the UI thread, then sets it only if
				// the row still shows the same thumbnail.
				Task.Run(async () =>
				{
					try
					{
						using (var response = (HttpWebResponse)await request.GetResponseAsync())
						using (var stream = response.GetResponseStream())
						{
							Bitmap bitmap = BitmapFactory.DecodeStream(stream);
							context.RunOnUiThread(() =>
							{
								// By the time the download finishes, the row may have been
								// recycled for another item with a different tag. In that case the
								// bitmap is dropped, not shown in the wrong row.
								if (imageview.Tag != null && imageview.Tag.ToString() == thumbnailUrl)
									imageview.SetImageBitmap(bitmap);
							});
						}
					}
					catch (System.Exception)
					{
					}
				});
			}
			catch (System.Exception)
			{
			}
			return view;
		}
	}
}
