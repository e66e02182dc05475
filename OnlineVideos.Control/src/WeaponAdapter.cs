/*
 * Adapts GameWeapons to rows that show only each item's Description as white text, using the
 * ShowPersonDescription layout and a font read from the app's assets. WeaponDescription uses it
 * for the entries returned by LoadCheatCode.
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

  
	[Activity (Label = "WeaponAdapter")]                     
	public class WeaponAdapter : BaseAdapter<GameWeapons>{
		/// <summary>
		/// Kept by reference, so the adapter sees later additions to the caller's list.
		/// </summary>
		private List<GameWeapons> items;
		private Activity context;

		public WeaponAdapter(Activity context, List<GameWeapons> items) : base(){
			this.context = context;
			this.items = items;
		}
		/// <summary>
		/// Uses the row position as the id.
		/// </summary>
		public override long GetItemId(int position){
			return position;
		}
		public override GameWeapons this[int position]{  
			get { return items[position]; }
		}
		public override int Count{
			get { return items.Count; }
		}
		public override View GetView(int position, View convertView, ViewGroup parent){
			// The font is loaded from assets again for each row request.
			string description_font_name=this.context.GetString(Resource.String.TextFontType);
			Typeface description_font_typeface= Typeface.CreateFromAsset(Android.App.Application.Context.Assets,description_font_name);
            var item = items[position];        
            // Reuses the recycled row when given; a row that is not a RelativeLayout becomes null
            // here and the lookup below throws.
            var view = (convertView ?? this.context.LayoutInflater.Inflate(Resource.Layout.ShowPersonDescription, parent, false)) as RelativeLayout;
  
	      TextView desc= view.FindViewById(Resource.Id.displaydescription) as TextView;
                    // Description is the only field shown; the Name that LoadCheatCode copies does
                    // not appear.
                    desc.SetText(item.Description, TextView.BufferType.Normal);
			desc.SetTypeface (description_font_typeface,Android.Graphics.TypefaceStyle.Normal);
			 desc.SetTextColor (Color.ParseColor ("#ffffff"));
			return view;
	     } 
   }
}
