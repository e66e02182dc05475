using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.Graphics;

namespace OnlineVideos.Control
{
	/// <summary>
	/// Adapter over plain strings. It reuses the feed row layout, puts the string in its title and sets
	/// the font and colour of its two text views.
	/// </summary>
	public class TwitterListAdapter : BaseAdapter<string>
	{
		List<string> items;
		Activity context;

		public TwitterListAdapter (Activity context, List<string> items)
			: base ()
		{
			this.context = context;
			this.items = items;
		}

		public override long GetItemId (int position)
		{
			// The row position doubles as the id.
			return position;
		}


		public override Android.Views.View GetView (int position, Android.Views.View convertView, ViewGroup parent)
		{
			// Throws if the resource does not name a font file in the assets.
			string fontName = context.GetString (Resource.String.TextFont);
			Typeface face = Typeface.CreateFromAsset (global::Android.App.Application.Context.Assets, fontName);

			var item = items [position];
			string fontColor = context.GetString (Resource.String.TextFontColor);
			View view = convertView; // re-use an existing view, if one is available
			if (view == null) // otherwise create a new one
				view = context.LayoutInflater.Inflate (Resource.Layout.FacebookListView, parent, false);

			TextView textView = view.FindViewById (Resource.Id.title) as TextView;
			TextView textView1 = view.FindViewById (Resource.Id.Date) as TextView;
			textView1.SetTypeface (face, TypefaceStyle.Normal);
			textView1.SetTextColor (Color.ParseColor (fontColor));
			textView.Text = item;
			textView.SetTypeface (face, TypefaceStyle.Normal);
			textView.SetTextColor (Color.ParseColor (fontColor));
			return view;
		}

		public override int Count
		{
			get { return items.Count; }
		}

        public override string this[int position]
		{
			get { return items [position]; }
		}
	}

}
