/*
 * Lets the user attach a cast member to the current show, or store a new person with a show-cast
 * link. OnCreate loads every CastProfile row into CastList, feeds the names to the autocomplete
 * box and wires the click handlers. Typing a name that exactly matches a stored one fills the
 * description, records that PersonID in AppSettings.MinPersonID and loads the person's image. Save
 * runs SaveCast, which writes a ShowCast row for the matched person and role and then closes the
 * activity. Shared state moves through Common.Library.Constants and AppSettings, which other
 * activities read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.IO;
using Android.App;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Provider;
using Android.Content.PM;
using Android.Graphics;
using OnlineVideos.UI;
using OnlineVideos.Entities;
using OnlineVideos.Data;

namespace OnlineVideos.Control
{
	[Activity(Label = "Add Cast")]			
	public class AddCast : Activity
	{
		AutoCompleteTextView _autotxvPersonName;
		/// <summary>
		/// Starts empty and is set only when InsertCast receives a matched person, so a new
		/// person's profile gets whatever value was left here.
		/// </summary>
		public string ImageUrl=string.Empty;
		ImageButton _imgbPersonOnlineDescription;
		ImageButton _imgbPersonLocalDescription;
		Spinner _sprPersonRole;
		ImageView _imgvPersonOnlineImage;
		ImageView _imgvPersonLocalImage;
		Button _btnSave;
		EditText _editPersonDescription;
		/// <summary>
		/// In-memory copy of the cast profiles; name lookups against it are exact and
		/// case-sensitive, and on duplicate names FirstOrDefault takes the first.
		/// </summary>
		List<values> CastList=new List<values>();
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.AddingCast);

			_autotxvPersonName=this.FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextView1);
			// Restores the name that OnStop saved, so the typed text survives leaving and
			// returning to the activity.
			_autotxvPersonName.Text=Common.Library.Constants.AddCastPersonName;
			_imgbPersonOnlineDescription=this.FindViewById<ImageButton>(Resource.Id.Browse);
			_imgbPersonLocalDescription=this.FindViewById<ImageButton>(Resource.Id.Type);
			_sprPersonRole=this.FindViewById<Spinner>(Resource.Id.ChooseRole);
			_imgvPersonOnlineImage=this.FindViewById<ImageView>(Resource.Id.imageView2);
			_imgvPersonLocalImage=this.FindViewById<ImageView>(Resource.Id.imageView1);
			_btnSave=this.FindViewById<Button>(Resource.Id.button1);
			_editPersonDescription=this.FindViewById<EditText>(Resource.Id.editText2);		
			_imgbPersonOnlineDescription.Click+= delegate(object a, EventArgs b) {
								// The description text becomes the search query, stored in a
								// shared constant for the next activity to read.
								Common.Library.Constants.ImgbPersonOnlineDescription="http://www.bing.com/search?q="+_editPersonDescription.Text;
				StartActivity(typeof(AddingOnlineVideosWebSearch));
			};

			// Blocks on the async query until every CastProfile row is loaded.
			CastList=(from i in Common.Library.Constants.connection.Table<OnlineVideos.Entities.CastProfile>().ToListAsync().Result
				select new values()
				{ PersonID=i.PersonID,Name=i.Name,FlickrPersonImageUrl=i.FlickrPersonImageUrl,
					Description=i.Description
				}
				).ToList();

			ArrayAdapter<string> adaptr=new ArrayAdapter<string>(
				this,Android.Resource.Layout.SimpleDropDownItem1Line, CastList.Select(i=>i.Name).ToArray());
			_autotxvPersonName.Adapter=adaptr;

			// Runs on every edit; a partial name such as the first few letters matches nothing, so
			// the fields only change once the full stored name is present.
			_autotxvPersonName.AfterTextChanged+=(a,b)=>
			{
				values SelectedItem=CastList.Where(l=>l.Name==_autotxvPersonName.Text).FirstOrDefault();
				if(SelectedItem!=null)
				{
					_editPersonDescription.Text=SelectedItem.Description;
					// Later read by InsertCast as the upper bound when it picks a PersonID for a
					// new person.
					Common.Library.AppSettings.MinPersonID=SelectedItem.PersonID;
					try
					{
						var request=(HttpWebRequest)WebRequest.Create(SelectedItem.FlickrPersonImageUrl);
						request.Method="Get";

						// The download waits on a thread-pool task; any exception, including a
						// missing URL, is dropped and the image stays as it was.
						var stream=((HttpWebResponse)Task<WebResponse>.Run(async () => await request.GetResponseAsync()).Result).GetResponseStream();

						_imgvPersonOnlineImage.SetImageBitmap(Android.Graphics.BitmapFactory.DecodeStream(stream));			
					}						
					catch(Exception ex)
					{
						
					}
				}				
			};		

			// Index 0 is a placeholder with no matching CastRoles name, while the other entries
			// are looked up by text when saving.
			List<string> _ListPersonRole=new List<string>() { "-----Choose Role-----", "Actor", "Director","Producer","Music Director" };
			ArrayAdapter<string> adapter=new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, _ListPersonRole);
			_sprPersonRole.Adapter=adapter;
			// The starting index comes from a shared constant set elsewhere.
			_sprPersonRole.SetSelection(Common.Library.Constants.SaveOnlineShowCategory);
			adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);

			_imgvPersonOnlineImage.Click+= delegate(object a, EventArgs b) {
				Common.Library.Constants.ImgvPersonOnlineImage="http://www.bing.com/images/search?q="+_editPersonDescription.Text;				
				StartActivity(typeof(DisplayOnlineImages));
			};

			try
			{
				_imgvPersonLocalImage.Click+= delegate(object a, EventArgs b) {
					
					Intent upIntent =new Intent();
					upIntent.SetType("image/*");
					upIntent.SetAction(Intent.ActionGetContent);
					// Request code 1 is the value OnActivityResult checks for.
					StartActivityForResult(Intent.CreateChooser(upIntent,"Select Picture"), 1);
					
				};
			}
			catch(Exception ex)
			{				
			}

			_btnSave.Click+=  delegate(object a, EventArgs b) {			
				// Passes null when the text does not exactly match a stored name, and SaveCast
				// then does nothing.
				SaveCast(CastList.Where(l=>l.Name==_autotxvPersonName.Text).FirstOrDefault());		
			};	
		
		}

		/// <summary>
		/// Re-reads the profile by PersonID, finds the role whose Name equals the spinner text and
		/// builds a ShowCast with CategoryID 0, then closes the activity.
		/// </summary>
		void SaveCast(values SelectedItem)
		{
			if(SelectedItem==null)
				return;

			var RoleItem=Task.Run(async () => await Common.Library.Constants.connection.Table<OnlineVideos.Entities.CastProfile>()
			                      .Where(h=>h.PersonID==SelectedItem.PersonID).FirstOrDefaultAsync()).Result;

			if(RoleItem!=null)
			{
				var rolename=_sprPersonRole.SelectedItem.ToString();
				var role=Task.Run(async () => await Common.Library.Constants.connection.Table<OnlineVideos.Data.CastRoles>()
				                  .Where(n=>n.Name==rolename).FirstOrDefaultAsync()).Result;
				Entities.ShowCast cast=new Entities.ShowCast();
				cast.PersonID=(int)SelectedItem.PersonID;
				// AppSettings.ShowID is a string here, and int.Parse throws if it is not numeric.
				cast.ShowID=int.Parse(Common.Library.AppSettings.ShowID);
				cast.CategoryID=0;
				cast.RoleID=role.RoleID;					
				// The insert is started without being awaited, so OnBackPressed can run before the
				// row is written.
				Task.Run(async () => await Common.Library.Constants.connection.InsertAsync(cast));
				OnBackPressed();
			}		
		}
		/// <summary>
		/// With a matched person, only the ShowCast link is written. Without one, a new PersonID is
		/// chosen and both a ShowCast row and a CastProfile row are written.
		/// </summary>
		void InsertCast(values SelectedItem)
		{
			if(SelectedItem!=null)
			{
				ImageUrl=SelectedItem.FlickrPersonImageUrl;
				InsertData<Entities.ShowCast> _insertdata=new InsertData<Entities.ShowCast>();
				_insertdata.ParameterList=new Entities.ShowCast();
			
				_insertdata.ParameterList.ShowID=Common.Library.AppSettings.ShowUniqueID;
				_insertdata.ParameterList.PersonID=SelectedItem.PersonID;
				// These four app names get RoleID 0 and skip the spinner. The last comparison uses
				// the enum name with "and" replaced by "&".
				if(Common.Library.ResourceHelper.AppName==Common.Library.Apps.Chotta_Bheem.ToString() || 
					Common.Library.ResourceHelper.AppName==Common.Library.Apps.Kungfu_Panda.ToString() ||
				                Common.Library.ResourceHelper.AppName==Common.Library.Apps.Oggy_and_the_Cockroaches.ToString() ||
				                Common.Library.ResourceHelper.AppName==Common.Library.Apps.Go_Diego_Go.ToString().Replace("and","&"))
				{
					_insertdata.ParameterList.RoleID=0;
				}
				else
				{
					var rolename=_sprPersonRole.SelectedItem.ToString();
					var getrolefromtable=Task.Run(async () => await Common.Library.Constants.connection.Table<OnlineVideos.Data.CastRoles>().ToListAsync()).Result;
					_insertdata.ParameterList.RoleID=getrolefromtable.Where(i=>i.Name==rolename).FirstOrDefault().RoleID;						
				}		
				_insertdata.Insert();	
			}
			else
			{
				InsertData<Entities.ShowCast> _insertdata=new InsertData<Entities.ShowCast>();
				_insertdata.ParameterList=new Entities.ShowCast();
			
				_insertdata.ParameterList.ShowID=Common.Library.AppSettings.ShowUniqueID;
				int PersonID=0;
				var minpersonid=Common.Library.AppSettings.MinPersonID;
				// The new id is the largest stored PersonID below MinPersonID plus one, for
				// example MinPersonID 50 with ids 10 and 20 gives 21; with no id below it falls
				// back to 2.
				if(Task.Run(async () => await Common.Library.Constants.connection.Table<OnlineVideos.Entities.CastProfile>()
				            .Where(i=>i.PersonID<minpersonid).OrderByDescending(i=>i.PersonID)
				            .FirstOrDefaultAsync()).Result!=null)
				{
					PersonID=Task.Run(async () => await Common.Library.Constants.connection.Table<OnlineVideos.Entities.CastProfile>()
					                  .Where(i=>i.PersonID<minpersonid).OrderByDescending(i=>i.PersonID)
					                  .FirstOrDefaultAsync()).Result.PersonID+1;
				}
				else
				{
					PersonID=2;
				}

				_insertdata.ParameterList.PersonID=PersonID;
				if(Common.Library.ResourceHelper.AppName==Common.Library.Apps.Chotta_Bheem.ToString() || 
				                Common.Library.ResourceHelper.AppName==Common.Library.Apps.Kungfu_Panda.ToString() ||
				                Common.Library.ResourceHelper.AppName==Common.Library.Apps.Oggy_and_the_Cockroaches.ToString() ||
				                Common.Library.ResourceHelper.AppName==Common.Library.Apps.Go_Diego_Go.ToString().Replace("and","&"))
				{
					_insertdata.ParameterList.RoleID=0;
				}
				else
				{
					var rolename=_sprPersonRole.SelectedItem.ToString();
					var getrolefromtable=Task.Run(async () => await Common.Library.Constants.connection.Table<OnlineVideos.Data.CastRoles>().ToListAsync()).Result;
					_insertdata.ParameterList.RoleID=getrolefromtable.Where(i=>i.Name==rolename).FirstOrDefault().RoleID;						
				}		
				_insertdata.Insert();	

				//Insert into Cast Profile 
				InsertData<CastProfile> _insertdataprofile=new InsertData<CastProfile>();
				_insertdataprofile.ParameterList=new CastProfile();
				_insertdataprofile.ParameterList.Name=_autotxvPersonName.Text;
				_insertdataprofile.ParameterList.Description=_editPersonDescription.Text;
				// The profile reuses the id just given to the ShowCast row so the two rows stay
				// linked.
				_insertdataprofile.ParameterList.PersonID=_insertdata.ParameterList.PersonID;
				_insertdataprofile.ParameterList.FlickrPersonImageUrl=ImageUrl;
				_insertdataprofile.ParameterList.FlickrPanoramaImageUrl="";
				_insertdataprofile.Insert();					
			}
			// Both branches close the activity after inserting.
			OnBackPressed();
		}

		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);
			// Reacts only to a successful return from the image chooser started with request code
			// 1.
			if (resultCode == Result.Ok && requestCode == 1)
			{
				var imgPreview= this.FindViewById<ImageView> (Resource.Id.imageView1);
				Android.Net.Uri uri= data.Data;
				// Loads the full bitmap from the content URI into imageView1, the same view held
				// in _imgvPersonLocalImage.
				Bitmap bitmap= MediaStore.Images.Media.GetBitmap(ContentResolver, uri);

				imgPreview.SetImageBitmap(bitmap);
			}
		}

		protected override void OnStop()
		{
			base.OnStop();
			// Saves the typed name so OnCreate can restore it next time.
			Common.Library.Constants.AddCastPersonName=_autotxvPersonName.Text;
		}
	}
}
