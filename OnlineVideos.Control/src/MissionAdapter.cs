/*
 * Binds GameMissions records to MsnDescription rows, each showing a fixed "Walkthrough:" label,
 * the mission's walkthrough text and its description, all in white; MissionDescription uses it for
 * its list.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using OnlineVideos.Entities;
using Android.Graphics;

namespace OnlineVideos.Control
{
	[Activity(Label = "MissionAdapter")]			
	public class MissionAdapter : BaseAdapter<GameMissions>
	{
		List<GameMissions> items;
		Activity context;
		public MissionAdapter(Activity context, List<GameMissions> items) : base()
		{
			this.context = context;
			this.items = items;
		}
		

		/// <summary>
		/// The id is the position itself, so ids stay stable only while the list is unchanged.
		/// </summary>
		public override long GetItemId(int position)
		{
			return position;
		}
		public override GameMissions this[int position]
		{
			get { return items[position]; }
		}
		public override int Count
		{
			get { return items.Count; }
		}


		
		/// <summary>
		/// Builds the typeface from the TextFontType asset on every call, then fills the row's
		/// label, walkthrough and description.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent)
		{

			string textFont = context.GetString(Resource.String.TextFontType);
			Typeface arialFont = Android.Graphics.Typeface.CreateFromAsset (Android.App.Application.Context.Assets,textFont); 
		
			GameMissions item = items[position];
			
			// The as cast applies only to the freshly inflated view; a recycled convertView is
			// reused as it is. Every text is rewritten below, so no value from an earlier item
			// stays on a reused row.
			View view = convertView ?? context.LayoutInflater.Inflate (Resource.Layout.MsnDescription, parent, false) as RelativeLayout;
			
			var item3 = view.FindViewById (Resource.Id.textview) as TextView;
			item3.Text = "Walkthrough:";
			item3.SetTypeface (arialFont, Android.Graphics.TypefaceStyle.Normal);
			item3.SetTextColor (Android.Graphics.Color.White);


			var item4 = view.FindViewById (Resource.Id.displaydescription) as TextView;
			item4.SetText (item.Walkthrough, TextView.BufferType.Normal);
			item4.SetTypeface (arialFont, Android.Graphics.TypefaceStyle.Normal);
			item4.SetTextColor (Android.Graphics.Color.ParseColor("#ffffff"));


			var item2 = view.FindViewById (Resource.Id.textView2) as TextView;



			var item5 = view.FindViewById (Resource.Id.textview3) as TextView;
			item5.SetText (item.Missiondescription, TextView.BufferType.Normal);
			item5.SetTypeface (arialFont, Android.Graphics.TypefaceStyle.Normal);
			item5.SetTextColor (Android.Graphics.Color.ParseColor("#ffffff"));
			
			
			
			return view;
		}	
		
		
		
		
	}
}
