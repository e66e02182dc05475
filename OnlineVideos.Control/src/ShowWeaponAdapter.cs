/*
 * Adapts GameWeapons to rows of the ShowCastView layout, showing each weapon's name and loading
 * its picture from the item's Image URL. GetView fills the text at once and hands the download to
 * a thread-pool task. That task decodes the response into a bitmap and posts it back to the UI
 * thread. The URL is stored in the ImageView's Tag, so a row recycled for another item ignores a
 * picture that arrives late.
 */
namespace OnlineVideos.Control{
	using System;
	using System.Collections.Generic;
	using System.Net;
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
	using System.IO;
	using Uri = Android.Net.Uri;
	using Android.Text;
	using Android.Util;
    using Common.Library;
	using System.Threading.Tasks;
	using System.Text;

  
	[Activity (Label = "ShowWeaponAdapter")]                     
	public class ShowWeaponAdapter : BaseAdapter<GameWeapons>{
		/// <summary>
		/// The caller's list, held by reference; GetView indexes it by position.
		/// </summary>
		private List<GameWeapons> items;
		private Activity context;

		public ShowWeaponAdapter(Activity context, List<GameWeapons> items) : base(){
			this.context = context;
			this.items = items;
		}
		public override long GetItemId(int position){
			return position;
		}
		public override GameWeapons this[int position]{  
			get { return items[position]; }
		}
		public override int Count{
			get { return items.Count; }
		}
		/// <summary>
		/// Each call downloads the picture again in the background, since nothing is
		/// cached.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent){
			View view = convertView;
			// Font path and colour come from string resources. The colour must be valid for
			// Color.ParseColor, and that call sits outside the try, so a bad value makes GetView
			// throw.
			string fontPath =this.context.GetString(Resource.String.TextFont);
			Typeface font=Typeface.CreateFromAsset(Android.App.Application.Context.Assets,fontPath);
							string fontColor=this.context.GetString(Resource.String.TextFontColor);
			var item = items[position];                          
                    // A recycled row is used as is; otherwise ShowCastView is inflated, and the
                    // cast expects its root to be a LinearLayout.
                    view = (convertView ?? this.context.LayoutInflater.Inflate(Resource.Layout.ShowCastView, parent, false)) as LinearLayout;
  
	       TextView personname= view.FindViewById(Resource.Id.displaypersonname) as TextView;
			TextView rolename= view.FindViewById(Resource.Id.displayrolename) as TextView;
           ImageView image= view.FindViewById(Resource.Id.imageview) as ImageView;

                    personname.SetText(item.Name, TextView.BufferType.Normal);
			personname.SetTypeface (font,Android.Graphics.TypefaceStyle.Normal);
			 personname.SetTextColor (Color.ParseColor (fontColor));
			try{
			// A null or malformed Image URL makes Create throw. The outer catch swallows it and
			// the row returns with only the name filled.
			HttpWebRequest request= (HttpWebRequest)HttpWebRequest.Create(item.Image);
			request.Method = OnlineVideos.Library.HttpMethod.Get;             
		               // The download runs off the UI thread and the picture is set once it arrives.
		               string imageUrl = item.Image;
		               // The Tag records which URL this row is waiting for. If the row is rebound
		               // to another weapon before the download ends, the Tag changes and this
		               // bitmap is dropped.
		               image.Tag = imageUrl;
		               Task.Run(async () =>
		              {
		                   // Network and decode errors end here silently, leaving the ImageView as
		                   // it was.
		                   try{
		                   using (HttpWebResponse response=(HttpWebResponse)await request.GetResponseAsync())
		                   using (Stream stream=response.GetResponseStream())
		                   {
		                   // DecodeStream yields null for data it cannot decode, and that null is
		                   // still posted to the UI thread.
		                   Bitmap bitmap= BitmapFactory.DecodeStream(stream);
		                   context.RunOnUiThread(() =>
		                   {
		                       // A row first bound to URL A and then rebound to URL B now holds B
		                       // in its Tag, so A's late bitmap fails this check and is not shown.
		                       if (image.Tag != null && image.Tag.ToString() == imageUrl)
		                           image.SetImageBitmap(bitmap);
		                   });
		                   }
		                   }catch(System.Exception)
		                   {
		                   }
		               });
			}catch(System.Exception ex)
			{
				
			}	  
			return view;
	     } 
   }
}
