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
		/// Font, color and thumbnail are reloaded on every call, including for recycled
		/// convertViews.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			string textFont = context.GetString(Resource.String.TextFont);
			var TextfontType = Typeface.CreateFromAsset(Application.Context.Assets, textFont);
			var textcolor = context.GetString(Resource.String.TextFontColor);
			var media = items[position];
			RelativeLayout view = (convertView ?? this.context.LayoutInflater.Inflate(Resource.Layout.ShowVideoAdapter, parent, false)) as RelativeLayout;
			TextView text = view.FindViewById(Resource.Id.Title) as TextView;
			//Image Setup
			ImageView imageview = view.FindViewById(Resource.Id.imageview) as ImageView;
			text.SetText(media.Title, TextView.BufferType.Normal);
			text.SetTypeface(TextfontType, TypefaceStyle.Normal);
			text.SetTextColor(Color.ParseColor(textcolor));

			try
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(media.ThumbnailImage);
				request.Method = HttpMethod.Get;

				// Blocks the calling thread, which is the UI thread during layout, until the
				// thumbnail response arrives.
				var response = (HttpWebResponse)(Task.Run(async () =>
				{
					var response1 = await request.GetResponseAsync();
					return response1;
				}).Result);
				var stream = response.GetResponseStream();
				Bitmap bitmap = BitmapFactory.DecodeStream(stream);
				imageview.SetImageBitmap(bitmap);
			}
			catch (System.Exception)
			{
			}
			return view;
		}
	}
}
