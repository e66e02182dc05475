#pragma warning disable 1591

namespace OnlineVideos.Control {
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
        
        static Resource() {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
        
        public partial class Attribute {
            
            public static int adSize;
            public static int adSizes;
            public static int adUnitId;
            public static int circleCrop;
            public static int imageAspectRatio;
            public static int imageAspectRatioAdjust;
            
            static Attribute() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Attribute() {
            }
        }
        
        public partial class Color {
            
            public static int aqua;
            public static int black;
            public static int blue;
            public static int colorPrimary;
            public static int colorPrimaryDark;
            public static int fuchsia;
            public static int gray;
            public static int green;
            public static int lime;
            public static int maroon;
            public static int menu_focused;
            public static int menu_normal;
            public static int menu_pressed;
            public static int navy;
            public static int olive;
            public static int purple;
            public static int red;
            public static int silver;
            public static int teal;
            public static int touch_effect;
            public static int white;
            public static int yellow;
            
            static Color() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Color() {
            }
        }
        
        public partial class Drawable {
            
            public static int AddVideos;
            public static int Audiopause;
            public static int Audioplay;
            public static int background;
            public static int blackbackground;
            public static int blog;
            public static int buttonpressed;
            public static int cancel;
            public static int close;
            public static int CreateCustomVideoMixPopUp;
            public static int customlistcolor;
            public static int CustomSelector;
            public static int delete;
            public static int deteleappbar;
            public static int downarrow;
            public static int download;
            public static int dwnload;
            public static int EditTextStyle;
            public static int exits;
            public static int facebook;
            public static int Fav;
            public static int favorites;
            public static int feedback;
            public static int finish;
            public static int Forward;
            public static int getstarted;
            public static int header;
            public static int headerbackground;
            public static int Helpappbar;
            public static int hindi;
            public static int hindi1;
            public static int history;
            public static int home;
            public static int ic_action_download;
            public static int Icon;
            public static int Imagebackground;
            public static int img1;
            public static int img11;
            public static int img3;
            public static int img5;
            public static int img7;
            public static int img9;
            public static int KidsTVCustomSelector;
            public static int list_divider;
            public static int listen;
            public static int logo;
            public static int looping;
            public static int next;
            public static int notfav;
            public static int offline;
            public static int online;
            public static int panoramabackground;
            public static int pause;
            public static int peoplefromlocal;
            public static int peoplefromonline;
            public static int personImage;
            public static int phonehindi;
            public static int phonetamil;
            public static int phonetelugu;
            public static int play;
            public static int playAll;
            public static int PopUpClose;
            public static int previewappbar;
            public static int previous;
            public static int radiobutton_background;
            public static int readtext;
            public static int reset;
            public static int reviewanswers;
            public static int Rewind;
            public static int Ripple;
            public static int saveappbar;
            public static int search;
            public static int search1;
            public static int searchh;
            public static int selectedhindi;
            public static int selectedtamil;
            public static int selectedtelugu;
            public static int sendbackground;
            public static int settings;
            public static int Shadoo;
            public static int share;
            public static int shuffle;
            public static int source;
            public static int start;
            public static int startappbar;
            public static int stop;
            public static int stopappbar;
            public static int strt;
            public static int tamil;
            public static int tamil1;
            public static int telugu;
            public static int telugu1;
            public static int Title;
            public static int twitter;
            public static int websearch;
            public static int youtube;
            
            static Drawable() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Drawable() {
            }
        }
        
        public partial class Id {
            
            public static int _BookMarkgridview;
            public static int _datatype;
            public static int _deleteimageButton;
            public static int _endimageButton;
            public static int _HelpimageButton;
            public static int _helpLine1;
            public static int _helpLine2;
            public static int _imagepreview1;
            public static int _imagetxt;
            public static int _imgDeleteBookMark;
            public static int _imgEndBookMark;
            public static int _imgStartBookMark;
            public static int _ListenAudioId;
            public static int _OnlineShareLinearLayout;
            public static int _PopupHorizontalLine;
            public static int _PopupRootLinearLayout;
            public static int _prviewimageButton;
            public static int _ReadTextId;
            public static int _saveimageButton;
            public static int _sitename;
            public static int _startimageButton;
            public static int _StoryTextId;
            public static int _textviewStoryPage;
            public static int _title;
            public static int _topRatedGidLinearLayout;
            public static int _tvNotify;
            public static int _txtBookMarkEndTime;
            public static int _txtBookMarkNo;
            public static int _txtBookMarkStartTime;
            public static int _txtpreview;
            public static int _txtpreview1;
            public static int _VideoMixPopuptitle;
            public static int adjust_height;
            public static int adjust_width;
            public static int adView;
            public static int autoCompleteTextView1;
            public static int BackagentErrorTextview;
            public static int Browse;
            public static int btngo;
            public static int button;
            public static int button1;
            public static int Buttons;
            public static int buttonSend;
            public static int cancelButton;
            public static int celebretyname;
            public static int checkbox;
            public static int checkedTextView5;
            public static int checkedTextView6;
            public static int chkAlarm;
            public static int chkGreaterThan;
            public static int chkLessThan;
            public static int chkReminder;
            public static int choose;
            public static int ChooseRole;
            public static int customTabLayout;
            public static int DataPlan;
            public static int Date;
            public static int detail;
            public static int detele;
            public static int displaydescription;
            public static int displaypersonname;
            public static int displayrating;
            public static int displayratingbar;
            public static int displayrolename;
            public static int displaysubtitle;
            public static int download;
            public static int Duration;
            public static int editEmail;
            public static int editimage;
            public static int editsitename;
            public static int editText;
            public static int editText1;
            public static int editText2;
            public static int editText3;
            public static int editText4;
            public static int editTextdatatype;
            public static int editTextMessage;
            public static int editTextSubject;
            public static int editTextTo;
            public static int editTitle;
            public static int editUrl;
            public static int favImageview;
            public static int ffwd;
            public static int Grade;
            public static int gridview;
            public static int gridView1;
            public static int gridView2;
            public static int gridView3;
            public static int gridView4;
            public static int header;
            public static int home;
            public static int horizontalScrollView1;
            public static int hour;
            public static int imageItem;
            public static int imageview;
            public static int imageView1;
            public static int imageview1;
            public static int imageView2;
            public static int imageview2;
            public static int imageView3;
            public static int imageView4;
            public static int imageView5;
            public static int imageView6;
            public static int imageView7;
            public static int imageviewAdpopup;
            public static int imgPlayallFavVideos;
            public static int imgSearch;
            public static int inputSearch;
            public static int intercept_suggestion_comment;
            public static int intercept_suggestion_done;
            public static int intercept_suggestion_header;
            public static int intercept_suggestion_id;
            public static int item;
            public static int item1;
            public static int item2;
            public static int item3;
            public static int L_Layout;
            public static int line;
            public static int linearLayout1;
            public static int linearLayout2;
            public static int linearlayout2;
            public static int linearLayout3;
            public static int linearLayout4;
            public static int linearLayout5;
            public static int LinearLayoutId;
            public static int linearText;
            public static int mask;
            public static int mediacontroller_progress;
            public static int menu;
            public static int menu_addCast;
            public static int menu_addCelebrity;
            public static int menu_addVideoId;
            public static int menu_hindi;
            public static int menu_playVideoMix;
            public static int menu_tamil;
            public static int menu_telugu;
            public static int menu_userShare;
            public static int minitues;
            public static int MovieTitle;
            public static int New;
            public static int nextButton;
            public static int none;
            public static int NoofQuestions;
            public static int notfavImageview;
            public static int Old;
            public static int pause;
            public static int pauseButton;
            public static int Percentage;
            public static int play;
            public static int playButton;
            public static int previousButton;
            public static int progressBar1;
            public static int QuestionID;
            public static int Questions;
            public static int QuizResult;
            public static int radio;
            public static int radiobutton1;
            public static int radiobutton2;
            public static int radiobutton3;
            public static int radiobutton4;
            public static int ratingBar1;
            public static int recent;
            public static int ReleseDate;
            public static int Result;
            public static int reviewanswers;
            public static int rew;
            public static int SampleVideoView;
            public static int search;
            public static int search_editText;
            public static int searchIcon;
            public static int startButton;
            public static int stopButton;
            public static int Submenu;
            public static int SunkVideosLinks;
            public static int tabHost1;
            public static int tabLabel;
            public static int tableLayout1;
            public static int tableRow1;
            public static int tableRow2;
            public static int textBottom;
            public static int textTop;
            public static int textview;
            public static int textView1;
            public static int textView13;
            public static int textView14;
            public static int textView2;
            public static int textview2;
            public static int textView3;
            public static int textview3;
            public static int textView4;
            public static int textView5;
            public static int textView6;
            public static int textViewMessage;
            public static int textViewSubject;
            public static int textViewTo;
            public static int Time;
            public static int time;
            public static int time_current;
            public static int timelimit;
            public static int TimerId;
            public static int Title;
            public static int title;
            public static int TitleDuration;
            public static int TitleGrade;
            public static int TitlePercentge;
            public static int TitleTotalDuration;
            public static int togglebutton;
            public static int togglebutton1;
            public static int Top;
            public static int topLayout;
            public static int Toprated;
            public static int Totalduration;
            public static int txtcorrectans;
            public static int txtmarks;
            public static int txtoption1;
            public static int txtoption2;
            public static int txtoption3;
            public static int txtoption4;
            public static int txtSearch;
            public static int txtuserans;
            public static int Type;
            public static int url;
            public static int urlContainer;
            public static int video_frame;
            public static int videoLayout;
            public static int VideoView;
            public static int websearch;
            public static int webview;
            public static int Wificonnection;
            public static int youtube_view;
            
            static Id() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Id() {
            }
        }
        
        public partial class Integer {
            
            public static int google_play_services_version;
            
            static Integer() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Integer() {
            }
        }
        
        public partial class Layout {
            
            public static int AddCelebrety;
            public static int AddCelebrity;
            public static int AddingCast;
            public static int AddingOnlineVideos;
            public static int AdPopup;
            public static int AlarmsAndReminders;
            public static int AudioNotification;
            public static int BackAgentError;
            public static int BackgroundAudio;
            public static int BloggerListView;
            public static int BollywoodDetail_title;
            public static int BollywoodFavoriteGridAdapter;
            public static int BollywoodMain;
            public static int CreateVideoMixs;
            public static int CreateWebTile;
            public static int CustomBookMarkList;
            public static int CustomLinkView;
            public static int CustomListView;
            public static int CustomListViewForWebMedia;
            public static int CustomMenuView;
            public static int CustomOnlineImages;
            public static int CustomWedLinks;
            public static int Detail;
            public static int Detail_title;
            public static int DetailTab;
            public static int FacebookListView;
            public static int GalleryFullImage;
            public static int GalleryFullImageView;
            public static int GridViewCell;
            public static int HelpMenu;
            public static int intercept_suggestion_layout;
            public static int kidsmenu;
            public static int KidsTvCustomLinkView;
            public static int KidsTVCustomListView;
            public static int KidsTVCustomMenuView;
            public static int KidsTVHelpMenu;
            public static int KidsTvRecentShowList;
            public static int KidsTVShowCastView;
            public static int KidsTvShowListView;
            public static int KidsTVTopRatedGrid;
            public static int KidzAdapter;
            public static int Main;
            public static int media_controller;
            public static int menu;
            public static int Menu_AddCast;
            public static int Menu_AddCelebrity;
            public static int MsnDescription;
            public static int OnlineShare;
            public static int personBiographyTablet;
            public static int PhoneMenu;
            public static int PlaymixVideos;
            public static int progressdialog;
            public static int QuestionsPopup;
            public static int QuizNextQuestionlist;
            public static int RecentShowList;
            public static int RecentShowListDownload;
            public static int search;
            public static int search_icon_actionview;
            public static int search_title;
            public static int Searchhh;
            public static int SearchMenuLayout;
            public static int searchTabLayout;
            public static int SendMail;
            public static int Settings;
            public static int ShowAuido;
            public static int ShowCast;
            public static int ShowCastView;
            public static int ShowDescription;
            public static int showFeedBack;
            public static int showFeedBackAdapter;
            public static int ShowListView;
            public static int ShowPersonDescription;
            public static int ShowPersonGallery;
            public static int ShowPersonImageView;
            public static int ShowQuizDetail;
            public static int ShowQuizQuestions;
            public static int ShowQuizResult;
            public static int ShowQuizResultReview;
            public static int ShowVideoAdapter;
            public static int ShowWebView;
            public static int SocialCelebrities;
            public static int StoryDetails;
            public static int StoryPage;
            public static int StoryReading;
            public static int tab_layout;
            public static int TabGrid;
            public static int TabGridEmpty;
            public static int TopRatedGrid;
            public static int TopratedShowList;
            public static int TopratedShowLists;
            public static int TwitterListView;
            public static int VideoCustomLinkView;
            public static int VideoGameDetail;
            public static int VideoMix_Detail_Menu;
            public static int videoplayer;
            public static int Web_BrowseFile_menu;
            public static int webmedia;
            public static int webmedia_edittext;
            public static int webmedia_title;
            public static int WebView;
            public static int window_title;
            public static int Windows_SearchIcon;
            public static int YoutubeAdPage;
            public static int YouTubePlayer;
            
            static Layout() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Layout() {
            }
        }
        
        public partial class Menu {
            
            public static int menu;
            public static int popup_menu;
            
            static Menu() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Menu() {
            }
        }
        
        public partial class Raw {
            
            public static int gtm_analytics;
            
            static Raw() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Raw() {
            }
        }
        
        public partial class String {
            
            public static int accept;
            public static int AdRotator;
            public static int AdVisible;
            public static int app_id;
            public static int app_name;
            public static int ApplicationName;
            public static int AudioApp;
            public static int AudioPivotTitle;
            public static int auth_google_play_services_client_facebook_display_name;
            public static int auth_google_play_services_client_google_display_name;
            public static int cancelled;
            public static int CastDetailPageName;
            public static int castpnm;
            public static int CategoryPvt;
            public static int CheckDetail;
            public static int common_google_play_services_unknown_issue;
            public static int ContextMenu;
            public static int create_calendar_message;
            public static int create_calendar_title;
            public static int CreateVideoMixClose;
            public static int CreateVideoMixDescrption;
            public static int CreateVideoMixeTitle;
            public static int CreateVideoMixHeaderTitle;
            public static int CreateVideoMixSave;
            public static int CricketDetail;
            public static int CricketDetails;
            public static int decline;
            public static int DetailHeaderTitleFont;
            public static int DetailPage;
            public static int DetailPageName;
            public static int divider;
            public static int DownloadPeople;
            public static int DownloadShow;
            public static int dtailcast;
            public static int dtailchapter;
            public static int dtailcheat;
            public static int dtailsongs;
            public static int error;
            public static int error_player;
            public static int exception;
            public static int FavoritePageName;
            public static int filmography;
            public static int HeaderTitleFont;
            public static int HeaderTitleFontColor;
            public static int Hello;
            public static int hello;
            public static int hello_user;
            public static int HistoryPageName;
            public static int library_name;
            public static int LiricsDetailPageName;
            public static int LiricsPivotTitle;
            public static int LoadAudioApp;
            public static int MessageTextColor;
            public static int misappid;
            public static int misuid;
            public static int mln;
            public static int movies;
            public static int no_friends_selected;
            public static int no_place_selected;
            public static int ok;
            public static int PeopleInsertLimit;
            public static int permission_not_granted;
            public static int PersonGalleryPopupPage;
            public static int photo_post;
            public static int pick_seattle_place;
            public static int Primarypeoplefromblog;
            public static int Primaryshowsfromblog;
            public static int prmh;
            public static int productid;
            public static int publisherId;
            public static int pvtFHStitlesFour;
            public static int pvtFHStitlesOne;
            public static int pvtFHStitlesThree;
            public static int pvtFHStitlesTwo;
            public static int pvtitmSongsTitle;
            public static int pvtTitleOne;
            public static int pvtTitleThree;
            public static int pvtTitleTwo;
            public static int ratingsongs;
            public static int readMore;
            public static int RingTonePageName;
            public static int Secondarypeoplefromblog;
            public static int Secondaryshowsfromblog;
            public static int SettingsUrl;
            public static int ShowParentalControl;
            public static int ShowsInsertLimit;
            public static int ShowUpgradePage;
            public static int songs;
            public static int status_update;
            public static int store_picture_message;
            public static int store_picture_title;
            public static int success;
            public static int successfully_posted_post;
            public static int TabColor;
            public static int TabSelectedColor;
            public static int TextColor;
            public static int TextFont;
            public static int TextFontColor;
            public static int TextFontType;
            public static int TextSelectedColor;
            public static int TitleFont;
            public static int TwitterConsumerKey;
            public static int TwitterConsumerSecret;
            public static int UpgradePageMessage;
            public static int VideoTitleName;
            public static int you_picked;
            
            static String() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private String() {
            }
        }
        
        public partial class Style {
            
            public static int intercept_suggestion_background;
            public static int intercept_suggestion_commentstyle;
            public static int intercept_suggestion_donebuttonstyle;
            public static int intercept_suggestion_headerstyle;
            public static int intercept_suggestion_idstyle;
            public static int Theme_IAPTheme;
            
            static Style() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Style() {
            }
        }
        
        public partial class Styleable {
            
            public static int[] AdsAttrs;
            public static int AdsAttrs_adSize;
            public static int AdsAttrs_adSizes;
            public static int AdsAttrs_adUnitId;
            public static int[] LoadingImageView;
            public static int LoadingImageView_circleCrop;
            public static int LoadingImageView_imageAspectRatio;
            public static int LoadingImageView_imageAspectRatioAdjust;
            
            static Styleable() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Styleable() {
            }
        }
    }
}
#pragma warning restore 1591
