/*
 * Adapts a list of GameCheats to list rows, showing each cheat's CheatDescription as white text in
 * a font loaded from the app's assets. GetView reuses a recycled row when one is passed in and
 * inflates ShowPersonDescription otherwise.
 */
namespace OnlineVideos.Control{
	using System;
	using System.Collections.Generic;
	using System.Xml.Serialization;
	using Android;
	using Android.App;
	using Android.Content;
	using Android.Graphics;
	using Android.Graphics.Drawables;
	using Android.Net;
	using Android.OS;
	using Android.Runtime;
	using Android.Widget;
	using Android.Views;
	using Java.Lang;
	using OnlineVideos.Library;
	using System.Net.Http.Headers;
	using Android.Locations;
	using OnlineVideos.UI;
	using OnlineVideos.Entities;
	using OnlineVideos.Data;
	using Uri = Android.Net.Uri;
	using Android.Text;
	using Android.Util;
    using Common.Library;
	using System.Text;

  
	[Activity (Label = "ShowCheatAdapter")]                     
	public class ShowCheatAdapter : BaseAdapter<GameCheats>{
		/// <summary>
		/// The caller's own list is kept, so Count and the indexer reflect later changes to it.
		/// </summary>
		private List<GameCheats> items;
		private Activity context;

		public ShowCheatAdapter(Activity context, List<GameCheats> items) : base(){
			this.context = context;
			this.items = items;
		}
		/// <summary>
		/// Ids are plain positions, so an id does not follow its item if the list is reordered.
		/// </summary>
		public override long GetItemId(int position){
			return position;
		}
		public override GameCheats this[int position]{  
			get { return items[position]; }
		}
		public override int Count{
			get { return items.Count; }
		}
		public override View GetView(int position, View convertView, ViewGroup parent){
			// The typeface is created from assets on every GetView call.
			string description_font_name=this.context.GetString(Resource.String.TextFontType);
			Typeface description_font_typeface= Typeface.CreateFromAsset(Android.App.Application.Context.Assets,description_font_name);

			var item = items[position];        
			// A recycled row must be a RelativeLayout; anything else casts to null and the next
			// lookup throws.
			var view = (convertView ?? this.context.LayoutInflater.Inflate(Resource.Layout.ShowPersonDescription, parent, false)) as RelativeLayout;

			TextView desc = view.FindViewById(Resource.Id.displaydescription) as TextView;
          
			desc.SetText (item.CheatDescription, TextView.BufferType.Normal);
			desc.SetTypeface (description_font_typeface,Android.Graphics.TypefaceStyle.Normal);
			desc.SetTextColor (Color.ParseColor ("#ffffff"));
			return view; 
	     } 
   }
}
