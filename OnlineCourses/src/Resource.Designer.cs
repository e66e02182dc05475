#pragma warning disable 1591

namespace OnlineCourses {
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {

        static Resource() {
            Android.Runtime.ResourceIdManager.UpdateIdValues();
        }

        public static void UpdateIdValues() {
            global::Common.Libary.Resource.String.AdRotator = global::OnlineCourses.Resource.String.AdRotator;
            global::Common.Libary.Resource.String.AdVisible = global::OnlineCourses.Resource.String.AdVisible;
            global::Common.Libary.Resource.String.ApplicationName = global::OnlineCourses.Resource.String.ApplicationName;
            global::Common.Libary.Resource.String.AudioApp = global::OnlineCourses.Resource.String.AudioApp;
            global::Common.Libary.Resource.String.AudioPivotTitle = global::OnlineCourses.Resource.String.AudioPivotTitle;
            global::Common.Libary.Resource.String.CastDetailPageName = global::OnlineCourses.Resource.String.CastDetailPageName;
            global::Common.Libary.Resource.String.CategoryPvt = global::OnlineCourses.Resource.String.CategoryPvt;
            global::Common.Libary.Resource.String.CheckDetail = global::OnlineCourses.Resource.String.CheckDetail;
            global::Common.Libary.Resource.String.ContextMenu = global::OnlineCourses.Resource.String.ContextMenu;
            global::Common.Libary.Resource.String.CricketDetail = global::OnlineCourses.Resource.String.CricketDetail;
            global::Common.Libary.Resource.String.CricketDetails = global::OnlineCourses.Resource.String.CricketDetails;
            global::Common.Libary.Resource.String.DetailPage = global::OnlineCourses.Resource.String.DetailPage;
            global::Common.Libary.Resource.String.DetailPageName = global::OnlineCourses.Resource.String.DetailPageName;
            global::Common.Libary.Resource.String.DownloadPeople = global::OnlineCourses.Resource.String.DownloadPeople;
            global::Common.Libary.Resource.String.DownloadShow = global::OnlineCourses.Resource.String.DownloadShow;
            global::Common.Libary.Resource.String.FavoritePageName = global::OnlineCourses.Resource.String.FavoritePageName;
            global::Common.Libary.Resource.String.Hello = global::OnlineCourses.Resource.String.Hello;
            global::Common.Libary.Resource.String.HistoryPageName = global::OnlineCourses.Resource.String.HistoryPageName;
            global::Common.Libary.Resource.String.LiricsDetailPageName = global::OnlineCourses.Resource.String.LiricsDetailPageName;
            global::Common.Libary.Resource.String.LiricsPivotTitle = global::OnlineCourses.Resource.String.LiricsPivotTitle;
            global::Common.Libary.Resource.String.LoadAudioApp = global::OnlineCourses.Resource.String.LoadAudioApp;
            global::Common.Libary.Resource.String.PeopleInsertLimit = global::OnlineCourses.Resource.String.PeopleInsertLimit;
            global::Common.Libary.Resource.String.PersonGalleryPopupPage = global::OnlineCourses.Resource.String.PersonGalleryPopupPage;
            global::Common.Libary.Resource.String.Primarypeoplefromblog = global::OnlineCourses.Resource.String.Primarypeoplefromblog;
            global::Common.Libary.Resource.String.Primaryshowsfromblog = global::OnlineCourses.Resource.String.Primaryshowsfromblog;
            global::Common.Libary.Resource.String.RingTonePageName = global::OnlineCourses.Resource.String.RingTonePageName;
            global::Common.Libary.Resource.String.Secondarypeoplefromblog = global::OnlineCourses.Resource.String.Secondarypeoplefromblog;
            global::Common.Libary.Resource.String.Secondaryshowsfromblog = global::OnlineCourses.Resource.String.Secondaryshowsfromblog;
            global::Common.Libary.Resource.String.SettingsUrl = global::OnlineCourses.Resource.String.SettingsUrl;
            global::Common.Libary.Resource.String.ShowParentalControl = global::OnlineCourses.Resource.String.ShowParentalControl;
            global::Common.Libary.Resource.String.ShowUpgradePage = global::OnlineCourses.Resource.String.ShowUpgradePage;
            global::Common.Libary.Resource.String.ShowsInsertLimit = global::OnlineCourses.Resource.String.ShowsInsertLimit;
            global::Common.Libary.Resource.String.UpgradePageMessage = global::OnlineCourses.Resource.String.UpgradePageMessage;
            global::Common.Libary.Resource.String.VideoTitleName = global::OnlineCourses.Resource.String.VideoTitleName;
            global::Common.Libary.Resource.String.castpnm = global::OnlineCourses.Resource.String.castpnm;
            global::Common.Libary.Resource.String.dtailcast = global::OnlineCourses.Resource.String.dtailcast;
            global::Common.Libary.Resource.String.dtailchapter = global::OnlineCourses.Resource.String.dtailchapter;
            global::Common.Libary.Resource.String.dtailcheat = global::OnlineCourses.Resource.String.dtailcheat;
            global::Common.Libary.Resource.String.dtailsongs = global::OnlineCourses.Resource.String.dtailsongs;
            global::Common.Libary.Resource.String.filmography = global::OnlineCourses.Resource.String.filmography;
            global::Common.Libary.Resource.String.hello = global::OnlineCourses.Resource.String.hello;
            global::Common.Libary.Resource.String.misappid = global::OnlineCourses.Resource.String.misappid;
            global::Common.Libary.Resource.String.misuid = global::OnlineCourses.Resource.String.misuid;
            global::Common.Libary.Resource.String.mln = global::OnlineCourses.Resource.String.mln;
            global::Common.Libary.Resource.String.movies = global::OnlineCourses.Resource.String.movies;
            global::Common.Libary.Resource.String.prmh = global::OnlineCourses.Resource.String.prmh;
            global::Common.Libary.Resource.String.productid = global::OnlineCourses.Resource.String.productid;
            global::Common.Libary.Resource.String.pvtFHStitlesFour = global::OnlineCourses.Resource.String.pvtFHStitlesFour;
            global::Common.Libary.Resource.String.pvtFHStitlesOne = global::OnlineCourses.Resource.String.pvtFHStitlesOne;
            global::Common.Libary.Resource.String.pvtFHStitlesThree = global::OnlineCourses.Resource.String.pvtFHStitlesThree;
            global::Common.Libary.Resource.String.pvtFHStitlesTwo = global::OnlineCourses.Resource.String.pvtFHStitlesTwo;
            global::Common.Libary.Resource.String.pvtTitleOne = global::OnlineCourses.Resource.String.pvtTitleOne;
            global::Common.Libary.Resource.String.pvtTitleThree = global::OnlineCourses.Resource.String.pvtTitleThree;
            global::Common.Libary.Resource.String.pvtTitleTwo = global::OnlineCourses.Resource.String.pvtTitleTwo;
            global::Common.Libary.Resource.String.pvtitmSongsTitle = global::OnlineCourses.Resource.String.pvtitmSongsTitle;
            global::Common.Libary.Resource.String.ratingsongs = global::OnlineCourses.Resource.String.ratingsongs;
            global::Common.Libary.Resource.String.readMore = global::OnlineCourses.Resource.String.readMore;
            global::Common.Libary.Resource.String.songs = global::OnlineCourses.Resource.String.songs;
            global::OnlineVideos.Control.Resource.Attribute.adSize = global::OnlineCourses.Resource.Attribute.adSize;
            global::OnlineVideos.Control.Resource.Attribute.adSizes = global::OnlineCourses.Resource.Attribute.adSizes;
            global::OnlineVideos.Control.Resource.Attribute.adUnitId = global::OnlineCourses.Resource.Attribute.adUnitId;
            global::OnlineVideos.Control.Resource.Attribute.circleCrop = global::OnlineCourses.Resource.Attribute.circleCrop;
            global::OnlineVideos.Control.Resource.Attribute.imageAspectRatio = global::OnlineCourses.Resource.Attribute.imageAspectRatio;
            global::OnlineVideos.Control.Resource.Attribute.imageAspectRatioAdjust = global::OnlineCourses.Resource.Attribute.imageAspectRatioAdjust;
            global::OnlineVideos.Control.Resource.Color.aqua = global::OnlineCourses.Resource.Color.aqua;
            global::OnlineVideos.Control.Resource.Color.black = global::OnlineCourses.Resource.Color.black;
            global::OnlineVideos.Control.Resource.Color.blue = global::OnlineCourses.Resource.Color.blue;
            global::OnlineVideos.Control.Resource.Color.colorPrimary = global::OnlineCourses.Resource.Color.colorPrimary;
            global::OnlineVideos.Control.Resource.Color.colorPrimaryDark = global::OnlineCourses.Resource.Color.colorPrimaryDark;
            global::OnlineVideos.Control.Resource.Color.fuchsia = global::OnlineCourses.Resource.Color.fuchsia;
            global::OnlineVideos.Control.Resource.Color.gray = global::OnlineCourses.Resource.Color.gray;
            global::OnlineVideos.Control.Resource.Color.green = global::OnlineCourses.Resource.Color.green;
            global::OnlineVideos.Control.Resource.Color.lime = global::OnlineCourses.Resource.Color.lime;
            global::OnlineVideos.Control.Resource.Color.maroon = global::OnlineCourses.Resource.Color.maroon;
            global::OnlineVideos.Control.Resource.Color.menu_focused = global::OnlineCourses.Resource.Color.menu_focused;
            global::OnlineVideos.Control.Resource.Color.menu_normal = global::OnlineCourses.Resource.Color.menu_normal;
            global::OnlineVideos.Control.Resource.Color.menu_pressed = global::OnlineCourses.Resource.Color.menu_pressed;
            global::OnlineVideos.Control.Resource.Color.navy = global::OnlineCourses.Resource.Color.navy;
            global::OnlineVideos.Control.Resource.Color.olive = global::OnlineCourses.Resource.Color.olive;
            global::OnlineVideos.Control.Resource.Color.purple = global::OnlineCourses.Resource.Color.purple;
            global::OnlineVideos.Control.Resource.Color.red = global::OnlineCourses.Resource.Color.red;
            global::OnlineVideos.Control.Resource.Color.silver = global::OnlineCourses.Resource.Color.silver;
            global::OnlineVideos.Control.Resource.Color.teal = global::OnlineCourses.Resource.Color.teal;
            global::OnlineVideos.Control.Resource.Color.touch_effect = global::OnlineCourses.Resource.Color.touch_effect;
            global::OnlineVideos.Control.Resource.Color.white = global::OnlineCourses.Resource.Color.white;
            global::OnlineVideos.Control.Resource.Color.yellow = global::OnlineCourses.Resource.Color.yellow;
            global::OnlineVideos.Control.Resource.Drawable.AddVideos = global::OnlineCourses.Resource.Drawable.AddVideos;
            global::OnlineVideos.Control.Resource.Drawable.Audiopause = global::OnlineCourses.Resource.Drawable.Audiopause;
            global::OnlineVideos.Control.Resource.Drawable.Audioplay = global::OnlineCourses.Resource.Drawable.Audioplay;
            global::OnlineVideos.Control.Resource.Drawable.background = global::OnlineCourses.Resource.Drawable.background;
            global::OnlineVideos.Control.Resource.Drawable.blackbackground = global::OnlineCourses.Resource.Drawable.blackbackground;
            global::OnlineVideos.Control.Resource.Drawable.blog = global::OnlineCourses.Resource.Drawable.blog;
            global::OnlineVideos.Control.Resource.Drawable.buttonpressed = global::OnlineCourses.Resource.Drawable.buttonpressed;
            global::OnlineVideos.Control.Resource.Drawable.cancel = global::OnlineCourses.Resource.Drawable.cancel;
            global::OnlineVideos.Control.Resource.Drawable.close = global::OnlineCourses.Resource.Drawable.close;
            global::OnlineVideos.Control.Resource.Drawable.CreateCustomVideoMixPopUp = global::OnlineCourses.Resource.Drawable.CreateCustomVideoMixPopUp;
            global::OnlineVideos.Control.Resource.Drawable.customlistcolor = global::OnlineCourses.Resource.Drawable.customlistcolor;
            global::OnlineVideos.Control.Resource.Drawable.CustomSelector = global::OnlineCourses.Resource.Drawable.CustomSelector;
            global::OnlineVideos.Control.Resource.Drawable.delete = global::OnlineCourses.Resource.Drawable.delete;
            global::OnlineVideos.Control.Resource.Drawable.deteleappbar = global::OnlineCourses.Resource.Drawable.deteleappbar;
            global::OnlineVideos.Control.Resource.Drawable.downarrow = global::OnlineCourses.Resource.Drawable.downarrow;
            global::OnlineVideos.Control.Resource.Drawable.download = global::OnlineCourses.Resource.Drawable.download;
            global::OnlineVideos.Control.Resource.Drawable.dwnload = global::OnlineCourses.Resource.Drawable.dwnload;
            global::OnlineVideos.Control.Resource.Drawable.EditTextStyle = global::OnlineCourses.Resource.Drawable.EditTextStyle;
            global::OnlineVideos.Control.Resource.Drawable.exits = global::OnlineCourses.Resource.Drawable.exits;
            global::OnlineVideos.Control.Resource.Drawable.facebook = global::OnlineCourses.Resource.Drawable.facebook;
            global::OnlineVideos.Control.Resource.Drawable.Fav = global::OnlineCourses.Resource.Drawable.Fav;
            global::OnlineVideos.Control.Resource.Drawable.favorites = global::OnlineCourses.Resource.Drawable.favorites;
            global::OnlineVideos.Control.Resource.Drawable.feedback = global::OnlineCourses.Resource.Drawable.feedback;
            global::OnlineVideos.Control.Resource.Drawable.finish = global::OnlineCourses.Resource.Drawable.finish;
            global::OnlineVideos.Control.Resource.Drawable.Forward = global::OnlineCourses.Resource.Drawable.Forward;
            global::OnlineVideos.Control.Resource.Drawable.getstarted = global::OnlineCourses.Resource.Drawable.getstarted;
            global::OnlineVideos.Control.Resource.Drawable.header = global::OnlineCourses.Resource.Drawable.header;
            global::OnlineVideos.Control.Resource.Drawable.headerbackground = global::OnlineCourses.Resource.Drawable.headerbackground;
            global::OnlineVideos.Control.Resource.Drawable.Helpappbar = global::OnlineCourses.Resource.Drawable.Helpappbar;
            global::OnlineVideos.Control.Resource.Drawable.hindi = global::OnlineCourses.Resource.Drawable.hindi;
            global::OnlineVideos.Control.Resource.Drawable.hindi1 = global::OnlineCourses.Resource.Drawable.hindi1;
            global::OnlineVideos.Control.Resource.Drawable.history = global::OnlineCourses.Resource.Drawable.history;
            global::OnlineVideos.Control.Resource.Drawable.home = global::OnlineCourses.Resource.Drawable.home;
            global::OnlineVideos.Control.Resource.Drawable.ic_action_download = global::OnlineCourses.Resource.Drawable.ic_action_download;
            global::OnlineVideos.Control.Resource.Drawable.Icon = global::OnlineCourses.Resource.Drawable.Icon;
            global::OnlineVideos.Control.Resource.Drawable.Imagebackground = global::OnlineCourses.Resource.Drawable.Imagebackground;
            global::OnlineVideos.Control.Resource.Drawable.img1 = global::OnlineCourses.Resource.Drawable.img1;
            global::OnlineVideos.Control.Resource.Drawable.img11 = global::OnlineCourses.Resource.Drawable.img11;
            global::OnlineVideos.Control.Resource.Drawable.img3 = global::OnlineCourses.Resource.Drawable.img3;
            global::OnlineVideos.Control.Resource.Drawable.img5 = global::OnlineCourses.Resource.Drawable.img5;
            global::OnlineVideos.Control.Resource.Drawable.img7 = global::OnlineCourses.Resource.Drawable.img7;
            global::OnlineVideos.Control.Resource.Drawable.img9 = global::OnlineCourses.Resource.Drawable.img9;
            global::OnlineVideos.Control.Resource.Drawable.KidsTVCustomSelector = global::OnlineCourses.Resource.Drawable.KidsTVCustomSelector;
            global::OnlineVideos.Control.Resource.Drawable.list_divider = global::OnlineCourses.Resource.Drawable.list_divider;
            global::OnlineVideos.Control.Resource.Drawable.listen = global::OnlineCourses.Resource.Drawable.listen;
            global::OnlineVideos.Control.Resource.Drawable.logo = global::OnlineCourses.Resource.Drawable.logo;
            global::OnlineVideos.Control.Resource.Drawable.looping = global::OnlineCourses.Resource.Drawable.looping;
            global::OnlineVideos.Control.Resource.Drawable.next = global::OnlineCourses.Resource.Drawable.next;
            global::OnlineVideos.Control.Resource.Drawable.notfav = global::OnlineCourses.Resource.Drawable.notfav;
            global::OnlineVideos.Control.Resource.Drawable.offline = global::OnlineCourses.Resource.Drawable.offline;
            global::OnlineVideos.Control.Resource.Drawable.online = global::OnlineCourses.Resource.Drawable.online;
            global::OnlineVideos.Control.Resource.Drawable.panoramabackground = global::OnlineCourses.Resource.Drawable.panoramabackground;
            global::OnlineVideos.Control.Resource.Drawable.pause = global::OnlineCourses.Resource.Drawable.pause;
            global::OnlineVideos.Control.Resource.Drawable.peoplefromlocal = global::OnlineCourses.Resource.Drawable.peoplefromlocal;
            global::OnlineVideos.Control.Resource.Drawable.peoplefromonline = global::OnlineCourses.Resource.Drawable.peoplefromonline;
            global::OnlineVideos.Control.Resource.Drawable.personImage = global::OnlineCourses.Resource.Drawable.personImage;
            global::OnlineVideos.Control.Resource.Drawable.phonehindi = global::OnlineCourses.Resource.Drawable.phonehindi;
            global::OnlineVideos.Control.Resource.Drawable.phonetamil = global::OnlineCourses.Resource.Drawable.phonetamil;
            global::OnlineVideos.Control.Resource.Drawable.phonetelugu = global::OnlineCourses.Resource.Drawable.phonetelugu;
            global::OnlineVideos.Control.Resource.Drawable.play = global::OnlineCourses.Resource.Drawable.play;
            global::OnlineVideos.Control.Resource.Drawable.playAll = global::OnlineCourses.Resource.Drawable.playAll;
            global::OnlineVideos.Control.Resource.Drawable.PopUpClose = global::OnlineCourses.Resource.Drawable.PopUpClose;
            global::OnlineVideos.Control.Resource.Drawable.previewappbar = global::OnlineCourses.Resource.Drawable.previewappbar;
            global::OnlineVideos.Control.Resource.Drawable.previous = global::OnlineCourses.Resource.Drawable.previous;
            global::OnlineVideos.Control.Resource.Drawable.radiobutton_background = global::OnlineCourses.Resource.Drawable.radiobutton_background;
            global::OnlineVideos.Control.Resource.Drawable.readtext = global::OnlineCourses.Resource.Drawable.readtext;
            global::OnlineVideos.Control.Resource.Drawable.reset = global::OnlineCourses.Resource.Drawable.reset;
            global::OnlineVideos.Control.Resource.Drawable.reviewanswers = global::OnlineCourses.Resource.Drawable.reviewanswers;
            global::OnlineVideos.Control.Resource.Drawable.Rewind = global::OnlineCourses.Resource.Drawable.Rewind;
            global::OnlineVideos.Control.Resource.Drawable.Ripple = global::OnlineCourses.Resource.Drawable.Ripple;
            global::OnlineVideos.Control.Resource.Drawable.saveappbar = global::OnlineCourses.Resource.Drawable.saveappbar;
            global::OnlineVideos.Control.Resource.Drawable.search = global::OnlineCourses.Resource.Drawable.search;
            global::OnlineVideos.Control.Resource.Drawable.search1 = global::OnlineCourses.Resource.Drawable.search1;
            global::OnlineVideos.Control.Resource.Drawable.searchh = global::OnlineCourses.Resource.Drawable.searchh;
            global::OnlineVideos.Control.Resource.Drawable.selectedhindi = global::OnlineCourses.Resource.Drawable.selectedhindi;
            global::OnlineVideos.Control.Resource.Drawable.selectedtamil = global::OnlineCourses.Resource.Drawable.selectedtamil;
            global::OnlineVideos.Control.Resource.Drawable.selectedtelugu = global::OnlineCourses.Resource.Drawable.selectedtelugu;
            global::OnlineVideos.Control.Resource.Drawable.sendbackground = global::OnlineCourses.Resource.Drawable.sendbackground;
            global::OnlineVideos.Control.Resource.Drawable.settings = global::OnlineCourses.Resource.Drawable.settings;
            global::OnlineVideos.Control.Resource.Drawable.Shadoo = global::OnlineCourses.Resource.Drawable.Shadoo;
            global::OnlineVideos.Control.Resource.Drawable.share = global::OnlineCourses.Resource.Drawable.share;
            global::OnlineVideos.Control.Resource.Drawable.shuffle = global::OnlineCourses.Resource.Drawable.shuffle;
            global::OnlineVideos.Control.Resource.Drawable.source = global::OnlineCourses.Resource.Drawable.source;
            global::OnlineVideos.Control.Resource.Drawable.start = global::OnlineCourses.Resource.Drawable.start;
            global::OnlineVideos.Control.Resource.Drawable.startappbar = global::OnlineCourses.Resource.Drawable.startappbar;
            global::OnlineVideos.Control.Resource.Drawable.stop = global::OnlineCourses.Resource.Drawable.stop;
            global::OnlineVideos.Control.Resource.Drawable.stopappbar = global::OnlineCourses.Resource.Drawable.stopappbar;
            global::OnlineVideos.Control.Resource.Drawable.strt = global::OnlineCourses.Resource.Drawable.strt;
            global::OnlineVideos.Control.Resource.Drawable.tamil = global::OnlineCourses.Resource.Drawable.tamil;
            global::OnlineVideos.Control.Resource.Drawable.tamil1 = global::OnlineCourses.Resource.Drawable.tamil1;
            global::OnlineVideos.Control.Resource.Drawable.telugu = global::OnlineCourses.Resource.Drawable.telugu;
            global::OnlineVideos.Control.Resource.Drawable.telugu1 = global::OnlineCourses.Resource.Drawable.telugu1;
            global::OnlineVideos.Control.Resource.Drawable.Title = global::OnlineCourses.Resource.Drawable.Title;
            global::OnlineVideos.Control.Resource.Drawable.twitter = global::OnlineCourses.Resource.Drawable.twitter;
            global::OnlineVideos.Control.Resource.Drawable.websearch = global::OnlineCourses.Resource.Drawable.websearch;
            global::OnlineVideos.Control.Resource.Drawable.youtube = global::OnlineCourses.Resource.Drawable.youtube;
            global::OnlineVideos.Control.Resource.Id.BackagentErrorTextview = global::OnlineCourses.Resource.Id.BackagentErrorTextview;
            global::OnlineVideos.Control.Resource.Id.Browse = global::OnlineCourses.Resource.Id.Browse;
            global::OnlineVideos.Control.Resource.Id.Buttons = global::OnlineCourses.Resource.Id.Buttons;
            global::OnlineVideos.Control.Resource.Id.ChooseRole = global::OnlineCourses.Resource.Id.ChooseRole;
            global::OnlineVideos.Control.Resource.Id.DataPlan = global::OnlineCourses.Resource.Id.DataPlan;
            global::OnlineVideos.Control.Resource.Id.Date = global::OnlineCourses.Resource.Id.Date;
            global::OnlineVideos.Control.Resource.Id.Duration = global::OnlineCourses.Resource.Id.Duration;
            global::OnlineVideos.Control.Resource.Id.Grade = global::OnlineCourses.Resource.Id.Grade;
            global::OnlineVideos.Control.Resource.Id.L_Layout = global::OnlineCourses.Resource.Id.L_Layout;
            global::OnlineVideos.Control.Resource.Id.LinearLayoutId = global::OnlineCourses.Resource.Id.LinearLayoutId;
            global::OnlineVideos.Control.Resource.Id.MovieTitle = global::OnlineCourses.Resource.Id.MovieTitle;
            global::OnlineVideos.Control.Resource.Id.New = global::OnlineCourses.Resource.Id.New;
            global::OnlineVideos.Control.Resource.Id.NoofQuestions = global::OnlineCourses.Resource.Id.NoofQuestions;
            global::OnlineVideos.Control.Resource.Id.Old = global::OnlineCourses.Resource.Id.Old;
            global::OnlineVideos.Control.Resource.Id.Percentage = global::OnlineCourses.Resource.Id.Percentage;
            global::OnlineVideos.Control.Resource.Id.QuestionID = global::OnlineCourses.Resource.Id.QuestionID;
            global::OnlineVideos.Control.Resource.Id.Questions = global::OnlineCourses.Resource.Id.Questions;
            global::OnlineVideos.Control.Resource.Id.QuizResult = global::OnlineCourses.Resource.Id.QuizResult;
            global::OnlineVideos.Control.Resource.Id.ReleseDate = global::OnlineCourses.Resource.Id.ReleseDate;
            global::OnlineVideos.Control.Resource.Id.Result = global::OnlineCourses.Resource.Id.Result;
            global::OnlineVideos.Control.Resource.Id.SampleVideoView = global::OnlineCourses.Resource.Id.SampleVideoView;
            global::OnlineVideos.Control.Resource.Id.Submenu = global::OnlineCourses.Resource.Id.Submenu;
            global::OnlineVideos.Control.Resource.Id.SunkVideosLinks = global::OnlineCourses.Resource.Id.SunkVideosLinks;
            global::OnlineVideos.Control.Resource.Id.Time = global::OnlineCourses.Resource.Id.Time;
            global::OnlineVideos.Control.Resource.Id.TimerId = global::OnlineCourses.Resource.Id.TimerId;
            global::OnlineVideos.Control.Resource.Id.Title = global::OnlineCourses.Resource.Id.Title;
            global::OnlineVideos.Control.Resource.Id.TitleDuration = global::OnlineCourses.Resource.Id.TitleDuration;
            global::OnlineVideos.Control.Resource.Id.TitleGrade = global::OnlineCourses.Resource.Id.TitleGrade;
            global::OnlineVideos.Control.Resource.Id.TitlePercentge = global::OnlineCourses.Resource.Id.TitlePercentge;
            global::OnlineVideos.Control.Resource.Id.TitleTotalDuration = global::OnlineCourses.Resource.Id.TitleTotalDuration;
            global::OnlineVideos.Control.Resource.Id.Top = global::OnlineCourses.Resource.Id.Top;
            global::OnlineVideos.Control.Resource.Id.Toprated = global::OnlineCourses.Resource.Id.Toprated;
            global::OnlineVideos.Control.Resource.Id.Totalduration = global::OnlineCourses.Resource.Id.Totalduration;
            global::OnlineVideos.Control.Resource.Id.Type = global::OnlineCourses.Resource.Id.Type;
            global::OnlineVideos.Control.Resource.Id.VideoView = global::OnlineCourses.Resource.Id.VideoView;
            global::OnlineVideos.Control.Resource.Id.Wificonnection = global::OnlineCourses.Resource.Id.Wificonnection;
            global::OnlineVideos.Control.Resource.Id._BookMarkgridview = global::OnlineCourses.Resource.Id._BookMarkgridview;
            global::OnlineVideos.Control.Resource.Id._HelpimageButton = global::OnlineCourses.Resource.Id._HelpimageButton;
            global::OnlineVideos.Control.Resource.Id._ListenAudioId = global::OnlineCourses.Resource.Id._ListenAudioId;
            global::OnlineVideos.Control.Resource.Id._OnlineShareLinearLayout = global::OnlineCourses.Resource.Id._OnlineShareLinearLayout;
            global::OnlineVideos.Control.Resource.Id._PopupHorizontalLine = global::OnlineCourses.Resource.Id._PopupHorizontalLine;
            global::OnlineVideos.Control.Resource.Id._PopupRootLinearLayout = global::OnlineCourses.Resource.Id._PopupRootLinearLayout;
            global::OnlineVideos.Control.Resource.Id._ReadTextId = global::OnlineCourses.Resource.Id._ReadTextId;
            global::OnlineVideos.Control.Resource.Id._StoryTextId = global::OnlineCourses.Resource.Id._StoryTextId;
            global::OnlineVideos.Control.Resource.Id._VideoMixPopuptitle = global::OnlineCourses.Resource.Id._VideoMixPopuptitle;
            global::OnlineVideos.Control.Resource.Id._datatype = global::OnlineCourses.Resource.Id._datatype;
            global::OnlineVideos.Control.Resource.Id._deleteimageButton = global::OnlineCourses.Resource.Id._deleteimageButton;
            global::OnlineVideos.Control.Resource.Id._endimageButton = global::OnlineCourses.Resource.Id._endimageButton;
            global::OnlineVideos.Control.Resource.Id._helpLine1 = global::OnlineCourses.Resource.Id._helpLine1;
            global::OnlineVideos.Control.Resource.Id._helpLine2 = global::OnlineCourses.Resource.Id._helpLine2;
            global::OnlineVideos.Control.Resource.Id._imagepreview1 = global::OnlineCourses.Resource.Id._imagepreview1;
            global::OnlineVideos.Control.Resource.Id._imagetxt = global::OnlineCourses.Resource.Id._imagetxt;
            global::OnlineVideos.Control.Resource.Id._imgDeleteBookMark = global::OnlineCourses.Resource.Id._imgDeleteBookMark;
            global::OnlineVideos.Control.Resource.Id._imgEndBookMark = global::OnlineCourses.Resource.Id._imgEndBookMark;
            global::OnlineVideos.Control.Resource.Id._imgStartBookMark = global::OnlineCourses.Resource.Id._imgStartBookMark;
            global::OnlineVideos.Control.Resource.Id._prviewimageButton = global::OnlineCourses.Resource.Id._prviewimageButton;
            global::OnlineVideos.Control.Resource.Id._saveimageButton = global::OnlineCourses.Resource.Id._saveimageButton;
            global::OnlineVideos.Control.Resource.Id._sitename = global::OnlineCourses.Resource.Id._sitename;
            global::OnlineVideos.Control.Resource.Id._startimageButton = global::OnlineCourses.Resource.Id._startimageButton;
            global::OnlineVideos.Control.Resource.Id._textviewStoryPage = global::OnlineCourses.Resource.Id._textviewStoryPage;
            global::OnlineVideos.Control.Resource.Id._title = global::OnlineCourses.Resource.Id._title;
            global::OnlineVideos.Control.Resource.Id._topRatedGidLinearLayout = global::OnlineCourses.Resource.Id._topRatedGidLinearLayout;
            global::OnlineVideos.Control.Resource.Id._tvNotify = global::OnlineCourses.Resource.Id._tvNotify;
            global::OnlineVideos.Control.Resource.Id._txtBookMarkEndTime = global::OnlineCourses.Resource.Id._txtBookMarkEndTime;
            global::OnlineVideos.Control.Resource.Id._txtBookMarkNo = global::OnlineCourses.Resource.Id._txtBookMarkNo;
            global::OnlineVideos.Control.Resource.Id._txtBookMarkStartTime = global::OnlineCourses.Resource.Id._txtBookMarkStartTime;
            global::OnlineVideos.Control.Resource.Id._txtpreview = global::OnlineCourses.Resource.Id._txtpreview;
            global::OnlineVideos.Control.Resource.Id._txtpreview1 = global::OnlineCourses.Resource.Id._txtpreview1;
            global::OnlineVideos.Control.Resource.Id.adView = global::OnlineCourses.Resource.Id.adView;
            global::OnlineVideos.Control.Resource.Id.adjust_height = global::OnlineCourses.Resource.Id.adjust_height;
            global::OnlineVideos.Control.Resource.Id.adjust_width = global::OnlineCourses.Resource.Id.adjust_width;
            global::OnlineVideos.Control.Resource.Id.autoCompleteTextView1 = global::OnlineCourses.Resource.Id.autoCompleteTextView1;
            global::OnlineVideos.Control.Resource.Id.btngo = global::OnlineCourses.Resource.Id.btngo;
            global::OnlineVideos.Control.Resource.Id.button = global::OnlineCourses.Resource.Id.button;
            global::OnlineVideos.Control.Resource.Id.button1 = global::OnlineCourses.Resource.Id.button1;
            global::OnlineVideos.Control.Resource.Id.buttonSend = global::OnlineCourses.Resource.Id.buttonSend;
            global::OnlineVideos.Control.Resource.Id.cancelButton = global::OnlineCourses.Resource.Id.cancelButton;
            global::OnlineVideos.Control.Resource.Id.celebretyname = global::OnlineCourses.Resource.Id.celebretyname;
            global::OnlineVideos.Control.Resource.Id.checkbox = global::OnlineCourses.Resource.Id.checkbox;
            global::OnlineVideos.Control.Resource.Id.checkedTextView5 = global::OnlineCourses.Resource.Id.checkedTextView5;
            global::OnlineVideos.Control.Resource.Id.checkedTextView6 = global::OnlineCourses.Resource.Id.checkedTextView6;
            global::OnlineVideos.Control.Resource.Id.chkAlarm = global::OnlineCourses.Resource.Id.chkAlarm;
            global::OnlineVideos.Control.Resource.Id.chkGreaterThan = global::OnlineCourses.Resource.Id.chkGreaterThan;
            global::OnlineVideos.Control.Resource.Id.chkLessThan = global::OnlineCourses.Resource.Id.chkLessThan;
            global::OnlineVideos.Control.Resource.Id.chkReminder = global::OnlineCourses.Resource.Id.chkReminder;
            global::OnlineVideos.Control.Resource.Id.choose = global::OnlineCourses.Resource.Id.choose;
            global::OnlineVideos.Control.Resource.Id.customTabLayout = global::OnlineCourses.Resource.Id.customTabLayout;
            global::OnlineVideos.Control.Resource.Id.detail = global::OnlineCourses.Resource.Id.detail;
            global::OnlineVideos.Control.Resource.Id.detele = global::OnlineCourses.Resource.Id.detele;
            global::OnlineVideos.Control.Resource.Id.displaydescription = global::OnlineCourses.Resource.Id.displaydescription;
            global::OnlineVideos.Control.Resource.Id.displaypersonname = global::OnlineCourses.Resource.Id.displaypersonname;
            global::OnlineVideos.Control.Resource.Id.displayrating = global::OnlineCourses.Resource.Id.displayrating;
            global::OnlineVideos.Control.Resource.Id.displayratingbar = global::OnlineCourses.Resource.Id.displayratingbar;
            global::OnlineVideos.Control.Resource.Id.displayrolename = global::OnlineCourses.Resource.Id.displayrolename;
            global::OnlineVideos.Control.Resource.Id.displaysubtitle = global::OnlineCourses.Resource.Id.displaysubtitle;
            global::OnlineVideos.Control.Resource.Id.download = global::OnlineCourses.Resource.Id.download;
            global::OnlineVideos.Control.Resource.Id.editEmail = global::OnlineCourses.Resource.Id.editEmail;
            global::OnlineVideos.Control.Resource.Id.editText = global::OnlineCourses.Resource.Id.editText;
            global::OnlineVideos.Control.Resource.Id.editText1 = global::OnlineCourses.Resource.Id.editText1;
            global::OnlineVideos.Control.Resource.Id.editText2 = global::OnlineCourses.Resource.Id.editText2;
            global::OnlineVideos.Control.Resource.Id.editText3 = global::OnlineCourses.Resource.Id.editText3;
            global::OnlineVideos.Control.Resource.Id.editText4 = global::OnlineCourses.Resource.Id.editText4;
            global::OnlineVideos.Control.Resource.Id.editTextMessage = global::OnlineCourses.Resource.Id.editTextMessage;
            global::OnlineVideos.Control.Resource.Id.editTextSubject = global::OnlineCourses.Resource.Id.editTextSubject;
            global::OnlineVideos.Control.Resource.Id.editTextTo = global::OnlineCourses.Resource.Id.editTextTo;
            global::OnlineVideos.Control.Resource.Id.editTextdatatype = global::OnlineCourses.Resource.Id.editTextdatatype;
            global::OnlineVideos.Control.Resource.Id.editTitle = global::OnlineCourses.Resource.Id.editTitle;
            global::OnlineVideos.Control.Resource.Id.editUrl = global::OnlineCourses.Resource.Id.editUrl;
            global::OnlineVideos.Control.Resource.Id.editimage = global::OnlineCourses.Resource.Id.editimage;
            global::OnlineVideos.Control.Resource.Id.editsitename = global::OnlineCourses.Resource.Id.editsitename;
            global::OnlineVideos.Control.Resource.Id.favImageview = global::OnlineCourses.Resource.Id.favImageview;
            global::OnlineVideos.Control.Resource.Id.ffwd = global::OnlineCourses.Resource.Id.ffwd;
            global::OnlineVideos.Control.Resource.Id.gridView1 = global::OnlineCourses.Resource.Id.gridView1;
            global::OnlineVideos.Control.Resource.Id.gridView2 = global::OnlineCourses.Resource.Id.gridView2;
            global::OnlineVideos.Control.Resource.Id.gridView3 = global::OnlineCourses.Resource.Id.gridView3;
            global::OnlineVideos.Control.Resource.Id.gridView4 = global::OnlineCourses.Resource.Id.gridView4;
            global::OnlineVideos.Control.Resource.Id.gridview = global::OnlineCourses.Resource.Id.gridview;
            global::OnlineVideos.Control.Resource.Id.header = global::OnlineCourses.Resource.Id.header;
            global::OnlineVideos.Control.Resource.Id.home = global::OnlineCourses.Resource.Id.home;
            global::OnlineVideos.Control.Resource.Id.horizontalScrollView1 = global::OnlineCourses.Resource.Id.horizontalScrollView1;
            global::OnlineVideos.Control.Resource.Id.hour = global::OnlineCourses.Resource.Id.hour;
            global::OnlineVideos.Control.Resource.Id.imageItem = global::OnlineCourses.Resource.Id.imageItem;
            global::OnlineVideos.Control.Resource.Id.imageView1 = global::OnlineCourses.Resource.Id.imageView1;
            global::OnlineVideos.Control.Resource.Id.imageView2 = global::OnlineCourses.Resource.Id.imageView2;
            global::OnlineVideos.Control.Resource.Id.imageView3 = global::OnlineCourses.Resource.Id.imageView3;
            global::OnlineVideos.Control.Resource.Id.imageView4 = global::OnlineCourses.Resource.Id.imageView4;
            global::OnlineVideos.Control.Resource.Id.imageView5 = global::OnlineCourses.Resource.Id.imageView5;
            global::OnlineVideos.Control.Resource.Id.imageView6 = global::OnlineCourses.Resource.Id.imageView6;
            global::OnlineVideos.Control.Resource.Id.imageView7 = global::OnlineCourses.Resource.Id.imageView7;
            global::OnlineVideos.Control.Resource.Id.imageview = global::OnlineCourses.Resource.Id.imageview;
            global::OnlineVideos.Control.Resource.Id.imageview1 = global::OnlineCourses.Resource.Id.imageview1;
            global::OnlineVideos.Control.Resource.Id.imageview2 = global::OnlineCourses.Resource.Id.imageview2;
            global::OnlineVideos.Control.Resource.Id.imageviewAdpopup = global::OnlineCourses.Resource.Id.imageviewAdpopup;
            global::OnlineVideos.Control.Resource.Id.imgPlayallFavVideos = global::OnlineCourses.Resource.Id.imgPlayallFavVideos;
            global::OnlineVideos.Control.Resource.Id.imgSearch = global::OnlineCourses.Resource.Id.imgSearch;
            global::OnlineVideos.Control.Resource.Id.inputSearch = global::OnlineCourses.Resource.Id.inputSearch;
            global::OnlineVideos.Control.Resource.Id.intercept_suggestion_comment = global::OnlineCourses.Resource.Id.intercept_suggestion_comment;
            global::OnlineVideos.Control.Resource.Id.intercept_suggestion_done = global::OnlineCourses.Resource.Id.intercept_suggestion_done;
            global::OnlineVideos.Control.Resource.Id.intercept_suggestion_header = global::OnlineCourses.Resource.Id.intercept_suggestion_header;
            global::OnlineVideos.Control.Resource.Id.intercept_suggestion_id = global::OnlineCourses.Resource.Id.intercept_suggestion_id;
            global::OnlineVideos.Control.Resource.Id.item = global::OnlineCourses.Resource.Id.item;
            global::OnlineVideos.Control.Resource.Id.item1 = global::OnlineCourses.Resource.Id.item1;
            global::OnlineVideos.Control.Resource.Id.item2 = global::OnlineCourses.Resource.Id.item2;
            global::OnlineVideos.Control.Resource.Id.item3 = global::OnlineCourses.Resource.Id.item3;
            global::OnlineVideos.Control.Resource.Id.line = global::OnlineCourses.Resource.Id.line;
            global::OnlineVideos.Control.Resource.Id.linearLayout1 = global::OnlineCourses.Resource.Id.linearLayout1;
            global::OnlineVideos.Control.Resource.Id.linearLayout2 = global::OnlineCourses.Resource.Id.linearLayout2;
            global::OnlineVideos.Control.Resource.Id.linearLayout3 = global::OnlineCourses.Resource.Id.linearLayout3;
            global::OnlineVideos.Control.Resource.Id.linearLayout4 = global::OnlineCourses.Resource.Id.linearLayout4;
            global::OnlineVideos.Control.Resource.Id.linearLayout5 = global::OnlineCourses.Resource.Id.linearLayout5;
            global::OnlineVideos.Control.Resource.Id.linearText = global::OnlineCourses.Resource.Id.linearText;
            global::OnlineVideos.Control.Resource.Id.linearlayout2 = global::OnlineCourses.Resource.Id.linearlayout2;
            global::OnlineVideos.Control.Resource.Id.mask = global::OnlineCourses.Resource.Id.mask;
            global::OnlineVideos.Control.Resource.Id.mediacontroller_progress = global::OnlineCourses.Resource.Id.mediacontroller_progress;
            global::OnlineVideos.Control.Resource.Id.menu = global::OnlineCourses.Resource.Id.menu;
            global::OnlineVideos.Control.Resource.Id.menu_addCast = global::OnlineCourses.Resource.Id.menu_addCast;
            global::OnlineVideos.Control.Resource.Id.menu_addCelebrity = global::OnlineCourses.Resource.Id.menu_addCelebrity;
            global::OnlineVideos.Control.Resource.Id.menu_addVideoId = global::OnlineCourses.Resource.Id.menu_addVideoId;
            global::OnlineVideos.Control.Resource.Id.menu_hindi = global::OnlineCourses.Resource.Id.menu_hindi;
            global::OnlineVideos.Control.Resource.Id.menu_playVideoMix = global::OnlineCourses.Resource.Id.menu_playVideoMix;
            global::OnlineVideos.Control.Resource.Id.menu_tamil = global::OnlineCourses.Resource.Id.menu_tamil;
            global::OnlineVideos.Control.Resource.Id.menu_telugu = global::OnlineCourses.Resource.Id.menu_telugu;
            global::OnlineVideos.Control.Resource.Id.menu_userShare = global::OnlineCourses.Resource.Id.menu_userShare;
            global::OnlineVideos.Control.Resource.Id.minitues = global::OnlineCourses.Resource.Id.minitues;
            global::OnlineVideos.Control.Resource.Id.nextButton = global::OnlineCourses.Resource.Id.nextButton;
            global::OnlineVideos.Control.Resource.Id.none = global::OnlineCourses.Resource.Id.none;
            global::OnlineVideos.Control.Resource.Id.notfavImageview = global::OnlineCourses.Resource.Id.notfavImageview;
            global::OnlineVideos.Control.Resource.Id.pause = global::OnlineCourses.Resource.Id.pause;
            global::OnlineVideos.Control.Resource.Id.pauseButton = global::OnlineCourses.Resource.Id.pauseButton;
            global::OnlineVideos.Control.Resource.Id.play = global::OnlineCourses.Resource.Id.play;
            global::OnlineVideos.Control.Resource.Id.playButton = global::OnlineCourses.Resource.Id.playButton;
            global::OnlineVideos.Control.Resource.Id.previousButton = global::OnlineCourses.Resource.Id.previousButton;
            global::OnlineVideos.Control.Resource.Id.progressBar1 = global::OnlineCourses.Resource.Id.progressBar1;
            global::OnlineVideos.Control.Resource.Id.radio = global::OnlineCourses.Resource.Id.radio;
            global::OnlineVideos.Control.Resource.Id.radiobutton1 = global::OnlineCourses.Resource.Id.radiobutton1;
            global::OnlineVideos.Control.Resource.Id.radiobutton2 = global::OnlineCourses.Resource.Id.radiobutton2;
            global::OnlineVideos.Control.Resource.Id.radiobutton3 = global::OnlineCourses.Resource.Id.radiobutton3;
            global::OnlineVideos.Control.Resource.Id.radiobutton4 = global::OnlineCourses.Resource.Id.radiobutton4;
            global::OnlineVideos.Control.Resource.Id.ratingBar1 = global::OnlineCourses.Resource.Id.ratingBar1;
            global::OnlineVideos.Control.Resource.Id.recent = global::OnlineCourses.Resource.Id.recent;
            global::OnlineVideos.Control.Resource.Id.reviewanswers = global::OnlineCourses.Resource.Id.reviewanswers;
            global::OnlineVideos.Control.Resource.Id.rew = global::OnlineCourses.Resource.Id.rew;
            global::OnlineVideos.Control.Resource.Id.search = global::OnlineCourses.Resource.Id.search;
            global::OnlineVideos.Control.Resource.Id.searchIcon = global::OnlineCourses.Resource.Id.searchIcon;
            global::OnlineVideos.Control.Resource.Id.search_editText = global::OnlineCourses.Resource.Id.search_editText;
            global::OnlineVideos.Control.Resource.Id.startButton = global::OnlineCourses.Resource.Id.startButton;
            global::OnlineVideos.Control.Resource.Id.stopButton = global::OnlineCourses.Resource.Id.stopButton;
            global::OnlineVideos.Control.Resource.Id.tabHost1 = global::OnlineCourses.Resource.Id.tabHost1;
            global::OnlineVideos.Control.Resource.Id.tabLabel = global::OnlineCourses.Resource.Id.tabLabel;
            global::OnlineVideos.Control.Resource.Id.tableLayout1 = global::OnlineCourses.Resource.Id.tableLayout1;
            global::OnlineVideos.Control.Resource.Id.tableRow1 = global::OnlineCourses.Resource.Id.tableRow1;
            global::OnlineVideos.Control.Resource.Id.tableRow2 = global::OnlineCourses.Resource.Id.tableRow2;
            global::OnlineVideos.Control.Resource.Id.textBottom = global::OnlineCourses.Resource.Id.textBottom;
            global::OnlineVideos.Control.Resource.Id.textTop = global::OnlineCourses.Resource.Id.textTop;
            global::OnlineVideos.Control.Resource.Id.textView1 = global::OnlineCourses.Resource.Id.textView1;
            global::OnlineVideos.Control.Resource.Id.textView13 = global::OnlineCourses.Resource.Id.textView13;
            global::OnlineVideos.Control.Resource.Id.textView14 = global::OnlineCourses.Resource.Id.textView14;
            global::OnlineVideos.Control.Resource.Id.textView2 = global::OnlineCourses.Resource.Id.textView2;
            global::OnlineVideos.Control.Resource.Id.textView3 = global::OnlineCourses.Resource.Id.textView3;
            global::OnlineVideos.Control.Resource.Id.textView4 = global::OnlineCourses.Resource.Id.textView4;
            global::OnlineVideos.Control.Resource.Id.textView5 = global::OnlineCourses.Resource.Id.textView5;
            global::OnlineVideos.Control.Resource.Id.textView6 = global::OnlineCourses.Resource.Id.textView6;
            global::OnlineVideos.Control.Resource.Id.textViewMessage = global::OnlineCourses.Resource.Id.textViewMessage;
            global::OnlineVideos.Control.Resource.Id.textViewSubject = global::OnlineCourses.Resource.Id.textViewSubject;
            global::OnlineVideos.Control.Resource.Id.textViewTo = global::OnlineCourses.Resource.Id.textViewTo;
            global::OnlineVideos.Control.Resource.Id.textview = global::OnlineCourses.Resource.Id.textview;
            global::OnlineVideos.Control.Resource.Id.textview2 = global::OnlineCourses.Resource.Id.textview2;
            global::OnlineVideos.Control.Resource.Id.textview3 = global::OnlineCourses.Resource.Id.textview3;
            global::OnlineVideos.Control.Resource.Id.time = global::OnlineCourses.Resource.Id.time;
            global::OnlineVideos.Control.Resource.Id.time_current = global::OnlineCourses.Resource.Id.time_current;
            global::OnlineVideos.Control.Resource.Id.timelimit = global::OnlineCourses.Resource.Id.timelimit;
            global::OnlineVideos.Control.Resource.Id.title = global::OnlineCourses.Resource.Id.title;
            global::OnlineVideos.Control.Resource.Id.togglebutton = global::OnlineCourses.Resource.Id.togglebutton;
            global::OnlineVideos.Control.Resource.Id.togglebutton1 = global::OnlineCourses.Resource.Id.togglebutton1;
            global::OnlineVideos.Control.Resource.Id.topLayout = global::OnlineCourses.Resource.Id.topLayout;
            global::OnlineVideos.Control.Resource.Id.txtSearch = global::OnlineCourses.Resource.Id.txtSearch;
            global::OnlineVideos.Control.Resource.Id.txtcorrectans = global::OnlineCourses.Resource.Id.txtcorrectans;
            global::OnlineVideos.Control.Resource.Id.txtmarks = global::OnlineCourses.Resource.Id.txtmarks;
            global::OnlineVideos.Control.Resource.Id.txtoption1 = global::OnlineCourses.Resource.Id.txtoption1;
            global::OnlineVideos.Control.Resource.Id.txtoption2 = global::OnlineCourses.Resource.Id.txtoption2;
            global::OnlineVideos.Control.Resource.Id.txtoption3 = global::OnlineCourses.Resource.Id.txtoption3;
            global::OnlineVideos.Control.Resource.Id.txtoption4 = global::OnlineCourses.Resource.Id.txtoption4;
            global::OnlineVideos.Control.Resource.Id.txtuserans = global::OnlineCourses.Resource.Id.txtuserans;
            global::OnlineVideos.Control.Resource.Id.url = global::OnlineCourses.Resource.Id.url;
            global::OnlineVideos.Control.Resource.Id.urlContainer = global::OnlineCourses.Resource.Id.urlContainer;
            global::OnlineVideos.Control.Resource.Id.videoLayout = global::OnlineCourses.Resource.Id.videoLayout;
            global::OnlineVideos.Control.Resource.Id.video_frame = global::OnlineCourses.Resource.Id.video_frame;
            global::OnlineVideos.Control.Resource.Id.websearch = global::OnlineCourses.Resource.Id.websearch;
            global::OnlineVideos.Control.Resource.Id.webview = global::OnlineCourses.Resource.Id.webview;
            global::OnlineVideos.Control.Resource.Id.youtube_view = global::OnlineCourses.Resource.Id.youtube_view;
            global::OnlineVideos.Control.Resource.Integer.google_play_services_version = global::OnlineCourses.Resource.Integer.google_play_services_version;
            global::OnlineVideos.Control.Resource.Layout.AddCelebrety = global::OnlineCourses.Resource.Layout.AddCelebrety;
            global::OnlineVideos.Control.Resource.Layout.AddCelebrity = global::OnlineCourses.Resource.Layout.AddCelebrity;
            global::OnlineVideos.Control.Resource.Layout.AddingCast = global::OnlineCourses.Resource.Layout.AddingCast;
            global::OnlineVideos.Control.Resource.Layout.AddingOnlineVideos = global::OnlineCourses.Resource.Layout.AddingOnlineVideos;
            global::OnlineVideos.Control.Resource.Layout.AdPopup = global::OnlineCourses.Resource.Layout.AdPopup;
            global::OnlineVideos.Control.Resource.Layout.AlarmsAndReminders = global::OnlineCourses.Resource.Layout.AlarmsAndReminders;
            global::OnlineVideos.Control.Resource.Layout.AudioNotification = global::OnlineCourses.Resource.Layout.AudioNotification;
            global::OnlineVideos.Control.Resource.Layout.BackAgentError = global::OnlineCourses.Resource.Layout.BackAgentError;
            global::OnlineVideos.Control.Resource.Layout.BackgroundAudio = global::OnlineCourses.Resource.Layout.BackgroundAudio;
            global::OnlineVideos.Control.Resource.Layout.BloggerListView = global::OnlineCourses.Resource.Layout.BloggerListView;
            global::OnlineVideos.Control.Resource.Layout.BollywoodDetail_title = global::OnlineCourses.Resource.Layout.BollywoodDetail_title;
            global::OnlineVideos.Control.Resource.Layout.BollywoodFavoriteGridAdapter = global::OnlineCourses.Resource.Layout.BollywoodFavoriteGridAdapter;
            global::OnlineVideos.Control.Resource.Layout.BollywoodMain = global::OnlineCourses.Resource.Layout.BollywoodMain;
            global::OnlineVideos.Control.Resource.Layout.CreateVideoMixs = global::OnlineCourses.Resource.Layout.CreateVideoMixs;
            global::OnlineVideos.Control.Resource.Layout.CreateWebTile = global::OnlineCourses.Resource.Layout.CreateWebTile;
            global::OnlineVideos.Control.Resource.Layout.CustomBookMarkList = global::OnlineCourses.Resource.Layout.CustomBookMarkList;
            global::OnlineVideos.Control.Resource.Layout.CustomLinkView = global::OnlineCourses.Resource.Layout.CustomLinkView;
            global::OnlineVideos.Control.Resource.Layout.CustomListView = global::OnlineCourses.Resource.Layout.CustomListView;
            global::OnlineVideos.Control.Resource.Layout.CustomListViewForWebMedia = global::OnlineCourses.Resource.Layout.CustomListViewForWebMedia;
            global::OnlineVideos.Control.Resource.Layout.CustomMenuView = global::OnlineCourses.Resource.Layout.CustomMenuView;
            global::OnlineVideos.Control.Resource.Layout.CustomOnlineImages = global::OnlineCourses.Resource.Layout.CustomOnlineImages;
            global::OnlineVideos.Control.Resource.Layout.CustomWedLinks = global::OnlineCourses.Resource.Layout.CustomWedLinks;
            global::OnlineVideos.Control.Resource.Layout.Detail = global::OnlineCourses.Resource.Layout.Detail;
            global::OnlineVideos.Control.Resource.Layout.Detail_title = global::OnlineCourses.Resource.Layout.Detail_title;
            global::OnlineVideos.Control.Resource.Layout.DetailTab = global::OnlineCourses.Resource.Layout.DetailTab;
            global::OnlineVideos.Control.Resource.Layout.FacebookListView = global::OnlineCourses.Resource.Layout.FacebookListView;
            global::OnlineVideos.Control.Resource.Layout.GalleryFullImage = global::OnlineCourses.Resource.Layout.GalleryFullImage;
            global::OnlineVideos.Control.Resource.Layout.GalleryFullImageView = global::OnlineCourses.Resource.Layout.GalleryFullImageView;
            global::OnlineVideos.Control.Resource.Layout.GridViewCell = global::OnlineCourses.Resource.Layout.GridViewCell;
            global::OnlineVideos.Control.Resource.Layout.HelpMenu = global::OnlineCourses.Resource.Layout.HelpMenu;
            global::OnlineVideos.Control.Resource.Layout.intercept_suggestion_layout = global::OnlineCourses.Resource.Layout.intercept_suggestion_layout;
            global::OnlineVideos.Control.Resource.Layout.kidsmenu = global::OnlineCourses.Resource.Layout.kidsmenu;
            global::OnlineVideos.Control.Resource.Layout.KidsTvCustomLinkView = global::OnlineCourses.Resource.Layout.KidsTvCustomLinkView;
            global::OnlineVideos.Control.Resource.Layout.KidsTVCustomListView = global::OnlineCourses.Resource.Layout.KidsTVCustomListView;
            global::OnlineVideos.Control.Resource.Layout.KidsTVCustomMenuView = global::OnlineCourses.Resource.Layout.KidsTVCustomMenuView;
            global::OnlineVideos.Control.Resource.Layout.KidsTVHelpMenu = global::OnlineCourses.Resource.Layout.KidsTVHelpMenu;
            global::OnlineVideos.Control.Resource.Layout.KidsTvRecentShowList = global::OnlineCourses.Resource.Layout.KidsTvRecentShowList;
            global::OnlineVideos.Control.Resource.Layout.KidsTVShowCastView = global::OnlineCourses.Resource.Layout.KidsTVShowCastView;
            global::OnlineVideos.Control.Resource.Layout.KidsTvShowListView = global::OnlineCourses.Resource.Layout.KidsTvShowListView;
            global::OnlineVideos.Control.Resource.Layout.KidsTVTopRatedGrid = global::OnlineCourses.Resource.Layout.KidsTVTopRatedGrid;
            global::OnlineVideos.Control.Resource.Layout.KidzAdapter = global::OnlineCourses.Resource.Layout.KidzAdapter;
            global::OnlineVideos.Control.Resource.Layout.Main = global::OnlineCourses.Resource.Layout.Main;
            global::OnlineVideos.Control.Resource.Layout.media_controller = global::OnlineCourses.Resource.Layout.media_controller;
            global::OnlineVideos.Control.Resource.Layout.menu = global::OnlineCourses.Resource.Layout.menu;
            global::OnlineVideos.Control.Resource.Layout.Menu_AddCast = global::OnlineCourses.Resource.Layout.Menu_AddCast;
            global::OnlineVideos.Control.Resource.Layout.Menu_AddCelebrity = global::OnlineCourses.Resource.Layout.Menu_AddCelebrity;
            global::OnlineVideos.Control.Resource.Layout.MsnDescription = global::OnlineCourses.Resource.Layout.MsnDescription;
            global::OnlineVideos.Control.Resource.Layout.OnlineShare = global::OnlineCourses.Resource.Layout.OnlineShare;
            global::OnlineVideos.Control.Resource.Layout.personBiographyTablet = global::OnlineCourses.Resource.Layout.personBiographyTablet;
            global::OnlineVideos.Control.Resource.Layout.PhoneMenu = global::OnlineCourses.Resource.Layout.PhoneMenu;
            global::OnlineVideos.Control.Resource.Layout.PlaymixVideos = global::OnlineCourses.Resource.Layout.PlaymixVideos;
            global::OnlineVideos.Control.Resource.Layout.progressdialog = global::OnlineCourses.Resource.Layout.progressdialog;
            global::OnlineVideos.Control.Resource.Layout.QuestionsPopup = global::OnlineCourses.Resource.Layout.QuestionsPopup;
            global::OnlineVideos.Control.Resource.Layout.QuizNextQuestionlist = global::OnlineCourses.Resource.Layout.QuizNextQuestionlist;
            global::OnlineVideos.Control.Resource.Layout.RecentShowList = global::OnlineCourses.Resource.Layout.RecentShowList;
            global::OnlineVideos.Control.Resource.Layout.RecentShowListDownload = global::OnlineCourses.Resource.Layout.RecentShowListDownload;
            global::OnlineVideos.Control.Resource.Layout.search = global::OnlineCourses.Resource.Layout.search;
            global::OnlineVideos.Control.Resource.Layout.search_icon_actionview = global::OnlineCourses.Resource.Layout.search_icon_actionview;
            global::OnlineVideos.Control.Resource.Layout.search_title = global::OnlineCourses.Resource.Layout.search_title;
            global::OnlineVideos.Control.Resource.Layout.Searchhh = global::OnlineCourses.Resource.Layout.Searchhh;
            global::OnlineVideos.Control.Resource.Layout.SearchMenuLayout = global::OnlineCourses.Resource.Layout.SearchMenuLayout;
            global::OnlineVideos.Control.Resource.Layout.searchTabLayout = global::OnlineCourses.Resource.Layout.searchTabLayout;
            global::OnlineVideos.Control.Resource.Layout.SendMail = global::OnlineCourses.Resource.Layout.SendMail;
            global::OnlineVideos.Control.Resource.Layout.Settings = global::OnlineCourses.Resource.Layout.Settings;
            global::OnlineVideos.Control.Resource.Layout.ShowAuido = global::OnlineCourses.Resource.Layout.ShowAuido;
            global::OnlineVideos.Control.Resource.Layout.ShowCast = global::OnlineCourses.Resource.Layout.ShowCast;
            global::OnlineVideos.Control.Resource.Layout.ShowCastView = global::OnlineCourses.Resource.Layout.ShowCastView;
            global::OnlineVideos.Control.Resource.Layout.ShowDescription = global::OnlineCourses.Resource.Layout.ShowDescription;
            global::OnlineVideos.Control.Resource.Layout.showFeedBack = global::OnlineCourses.Resource.Layout.showFeedBack;
            global::OnlineVideos.Control.Resource.Layout.showFeedBackAdapter = global::OnlineCourses.Resource.Layout.showFeedBackAdapter;
            global::OnlineVideos.Control.Resource.Layout.ShowListView = global::OnlineCourses.Resource.Layout.ShowListView;
            global::OnlineVideos.Control.Resource.Layout.ShowPersonDescription = global::OnlineCourses.Resource.Layout.ShowPersonDescription;
            global::OnlineVideos.Control.Resource.Layout.ShowPersonGallery = global::OnlineCourses.Resource.Layout.ShowPersonGallery;
            global::OnlineVideos.Control.Resource.Layout.ShowPersonImageView = global::OnlineCourses.Resource.Layout.ShowPersonImageView;
            global::OnlineVideos.Control.Resource.Layout.ShowQuizDetail = global::OnlineCourses.Resource.Layout.ShowQuizDetail;
            global::OnlineVideos.Control.Resource.Layout.ShowQuizQuestions = global::OnlineCourses.Resource.Layout.ShowQuizQuestions;
            global::OnlineVideos.Control.Resource.Layout.ShowQuizResult = global::OnlineCourses.Resource.Layout.ShowQuizResult;
            global::OnlineVideos.Control.Resource.Layout.ShowQuizResultReview = global::OnlineCourses.Resource.Layout.ShowQuizResultReview;
            global::OnlineVideos.Control.Resource.Layout.ShowVideoAdapter = global::OnlineCourses.Resource.Layout.ShowVideoAdapter;
            global::OnlineVideos.Control.Resource.Layout.ShowWebView = global::OnlineCourses.Resource.Layout.ShowWebView;
            global::OnlineVideos.Control.Resource.Layout.SocialCelebrities = global::OnlineCourses.Resource.Layout.SocialCelebrities;
            global::OnlineVideos.Control.Resource.Layout.StoryDetails = global::OnlineCourses.Resource.Layout.StoryDetails;
            global::OnlineVideos.Control.Resource.Layout.StoryPage = global::OnlineCourses.Resource.Layout.StoryPage;
            global::OnlineVideos.Control.Resource.Layout.StoryReading = global::OnlineCourses.Resource.Layout.StoryReading;
            global::OnlineVideos.Control.Resource.Layout.tab_layout = global::OnlineCourses.Resource.Layout.tab_layout;
            global::OnlineVideos.Control.Resource.Layout.TabGrid = global::OnlineCourses.Resource.Layout.TabGrid;
            global::OnlineVideos.Control.Resource.Layout.TabGridEmpty = global::OnlineCourses.Resource.Layout.TabGridEmpty;
            global::OnlineVideos.Control.Resource.Layout.TopRatedGrid = global::OnlineCourses.Resource.Layout.TopRatedGrid;
            global::OnlineVideos.Control.Resource.Layout.TopratedShowList = global::OnlineCourses.Resource.Layout.TopratedShowList;
            global::OnlineVideos.Control.Resource.Layout.TopratedShowLists = global::OnlineCourses.Resource.Layout.TopratedShowLists;
            global::OnlineVideos.Control.Resource.Layout.TwitterListView = global::OnlineCourses.Resource.Layout.TwitterListView;
            global::OnlineVideos.Control.Resource.Layout.VideoCustomLinkView = global::OnlineCourses.Resource.Layout.VideoCustomLinkView;
            global::OnlineVideos.Control.Resource.Layout.VideoGameDetail = global::OnlineCourses.Resource.Layout.VideoGameDetail;
            global::OnlineVideos.Control.Resource.Layout.VideoMix_Detail_Menu = global::OnlineCourses.Resource.Layout.VideoMix_Detail_Menu;
            global::OnlineVideos.Control.Resource.Layout.videoplayer = global::OnlineCourses.Resource.Layout.videoplayer;
            global::OnlineVideos.Control.Resource.Layout.Web_BrowseFile_menu = global::OnlineCourses.Resource.Layout.Web_BrowseFile_menu;
            global::OnlineVideos.Control.Resource.Layout.webmedia = global::OnlineCourses.Resource.Layout.webmedia;
            global::OnlineVideos.Control.Resource.Layout.webmedia_edittext = global::OnlineCourses.Resource.Layout.webmedia_edittext;
            global::OnlineVideos.Control.Resource.Layout.webmedia_title = global::OnlineCourses.Resource.Layout.webmedia_title;
            global::OnlineVideos.Control.Resource.Layout.WebView = global::OnlineCourses.Resource.Layout.WebView;
            global::OnlineVideos.Control.Resource.Layout.window_title = global::OnlineCourses.Resource.Layout.window_title;
            global::OnlineVideos.Control.Resource.Layout.Windows_SearchIcon = global::OnlineCourses.Resource.Layout.Windows_SearchIcon;
            global::OnlineVideos.Control.Resource.Layout.YoutubeAdPage = global::OnlineCourses.Resource.Layout.YoutubeAdPage;
            global::OnlineVideos.Control.Resource.Layout.YouTubePlayer = global::OnlineCourses.Resource.Layout.YouTubePlayer;
            global::OnlineVideos.Control.Resource.Menu.menu = global::OnlineCourses.Resource.Menu.menu;
            global::OnlineVideos.Control.Resource.Menu.popup_menu = global::OnlineCourses.Resource.Menu.popup_menu;
            global::OnlineVideos.Control.Resource.Raw.gtm_analytics = global::OnlineCourses.Resource.Raw.gtm_analytics;
            global::OnlineVideos.Control.Resource.String.AdRotator = global::OnlineCourses.Resource.String.AdRotator;
            global::OnlineVideos.Control.Resource.String.AdVisible = global::OnlineCourses.Resource.String.AdVisible;
            global::OnlineVideos.Control.Resource.String.ApplicationName = global::OnlineCourses.Resource.String.ApplicationName;
            global::OnlineVideos.Control.Resource.String.AudioApp = global::OnlineCourses.Resource.String.AudioApp;
            global::OnlineVideos.Control.Resource.String.AudioPivotTitle = global::OnlineCourses.Resource.String.AudioPivotTitle;
            global::OnlineVideos.Control.Resource.String.CastDetailPageName = global::OnlineCourses.Resource.String.CastDetailPageName;
            global::OnlineVideos.Control.Resource.String.CategoryPvt = global::OnlineCourses.Resource.String.CategoryPvt;
            global::OnlineVideos.Control.Resource.String.CheckDetail = global::OnlineCourses.Resource.String.CheckDetail;
            global::OnlineVideos.Control.Resource.String.ContextMenu = global::OnlineCourses.Resource.String.ContextMenu;
            global::OnlineVideos.Control.Resource.String.CreateVideoMixClose = global::OnlineCourses.Resource.String.CreateVideoMixClose;
            global::OnlineVideos.Control.Resource.String.CreateVideoMixDescrption = global::OnlineCourses.Resource.String.CreateVideoMixDescrption;
            global::OnlineVideos.Control.Resource.String.CreateVideoMixHeaderTitle = global::OnlineCourses.Resource.String.CreateVideoMixHeaderTitle;
            global::OnlineVideos.Control.Resource.String.CreateVideoMixSave = global::OnlineCourses.Resource.String.CreateVideoMixSave;
            global::OnlineVideos.Control.Resource.String.CreateVideoMixeTitle = global::OnlineCourses.Resource.String.CreateVideoMixeTitle;
            global::OnlineVideos.Control.Resource.String.CricketDetail = global::OnlineCourses.Resource.String.CricketDetail;
            global::OnlineVideos.Control.Resource.String.CricketDetails = global::OnlineCourses.Resource.String.CricketDetails;
            global::OnlineVideos.Control.Resource.String.DetailHeaderTitleFont = global::OnlineCourses.Resource.String.DetailHeaderTitleFont;
            global::OnlineVideos.Control.Resource.String.DetailPage = global::OnlineCourses.Resource.String.DetailPage;
            global::OnlineVideos.Control.Resource.String.DetailPageName = global::OnlineCourses.Resource.String.DetailPageName;
            global::OnlineVideos.Control.Resource.String.DownloadPeople = global::OnlineCourses.Resource.String.DownloadPeople;
            global::OnlineVideos.Control.Resource.String.DownloadShow = global::OnlineCourses.Resource.String.DownloadShow;
            global::OnlineVideos.Control.Resource.String.FavoritePageName = global::OnlineCourses.Resource.String.FavoritePageName;
            global::OnlineVideos.Control.Resource.String.HeaderTitleFont = global::OnlineCourses.Resource.String.HeaderTitleFont;
            global::OnlineVideos.Control.Resource.String.HeaderTitleFontColor = global::OnlineCourses.Resource.String.HeaderTitleFontColor;
            global::OnlineVideos.Control.Resource.String.Hello = global::OnlineCourses.Resource.String.Hello;
            global::OnlineVideos.Control.Resource.String.HistoryPageName = global::OnlineCourses.Resource.String.HistoryPageName;
            global::OnlineVideos.Control.Resource.String.LiricsDetailPageName = global::OnlineCourses.Resource.String.LiricsDetailPageName;
            global::OnlineVideos.Control.Resource.String.LiricsPivotTitle = global::OnlineCourses.Resource.String.LiricsPivotTitle;
            global::OnlineVideos.Control.Resource.String.LoadAudioApp = global::OnlineCourses.Resource.String.LoadAudioApp;
            global::OnlineVideos.Control.Resource.String.MessageTextColor = global::OnlineCourses.Resource.String.MessageTextColor;
            global::OnlineVideos.Control.Resource.String.PeopleInsertLimit = global::OnlineCourses.Resource.String.PeopleInsertLimit;
            global::OnlineVideos.Control.Resource.String.PersonGalleryPopupPage = global::OnlineCourses.Resource.String.PersonGalleryPopupPage;
            global::OnlineVideos.Control.Resource.String.Primarypeoplefromblog = global::OnlineCourses.Resource.String.Primarypeoplefromblog;
            global::OnlineVideos.Control.Resource.String.Primaryshowsfromblog = global::OnlineCourses.Resource.String.Primaryshowsfromblog;
            global::OnlineVideos.Control.Resource.String.RingTonePageName = global::OnlineCourses.Resource.String.RingTonePageName;
            global::OnlineVideos.Control.Resource.String.Secondarypeoplefromblog = global::OnlineCourses.Resource.String.Secondarypeoplefromblog;
            global::OnlineVideos.Control.Resource.String.Secondaryshowsfromblog = global::OnlineCourses.Resource.String.Secondaryshowsfromblog;
            global::OnlineVideos.Control.Resource.String.SettingsUrl = global::OnlineCourses.Resource.String.SettingsUrl;
            global::OnlineVideos.Control.Resource.String.ShowParentalControl = global::OnlineCourses.Resource.String.ShowParentalControl;
            global::OnlineVideos.Control.Resource.String.ShowUpgradePage = global::OnlineCourses.Resource.String.ShowUpgradePage;
            global::OnlineVideos.Control.Resource.String.ShowsInsertLimit = global::OnlineCourses.Resource.String.ShowsInsertLimit;
            global::OnlineVideos.Control.Resource.String.TabColor = global::OnlineCourses.Resource.String.TabColor;
            global::OnlineVideos.Control.Resource.String.TabSelectedColor = global::OnlineCourses.Resource.String.TabSelectedColor;
            global::OnlineVideos.Control.Resource.String.TextColor = global::OnlineCourses.Resource.String.TextColor;
            global::OnlineVideos.Control.Resource.String.TextFont = global::OnlineCourses.Resource.String.TextFont;
            global::OnlineVideos.Control.Resource.String.TextFontColor = global::OnlineCourses.Resource.String.TextFontColor;
            global::OnlineVideos.Control.Resource.String.TextFontType = global::OnlineCourses.Resource.String.TextFontType;
            global::OnlineVideos.Control.Resource.String.TextSelectedColor = global::OnlineCourses.Resource.String.TextSelectedColor;
            global::OnlineVideos.Control.Resource.String.TitleFont = global::OnlineCourses.Resource.String.TitleFont;
            global::OnlineVideos.Control.Resource.String.TwitterConsumerKey = global::OnlineCourses.Resource.String.TwitterConsumerKey;
            global::OnlineVideos.Control.Resource.String.TwitterConsumerSecret = global::OnlineCourses.Resource.String.TwitterConsumerSecret;
            global::OnlineVideos.Control.Resource.String.UpgradePageMessage = global::OnlineCourses.Resource.String.UpgradePageMessage;
            global::OnlineVideos.Control.Resource.String.VideoTitleName = global::OnlineCourses.Resource.String.VideoTitleName;
            global::OnlineVideos.Control.Resource.String.accept = global::OnlineCourses.Resource.String.accept;
            global::OnlineVideos.Control.Resource.String.app_id = global::OnlineCourses.Resource.String.app_id;
            global::OnlineVideos.Control.Resource.String.app_name = global::OnlineCourses.Resource.String.app_name;
            global::OnlineVideos.Control.Resource.String.auth_google_play_services_client_facebook_display_name = global::OnlineCourses.Resource.String.auth_google_play_services_client_facebook_display_name;
            global::OnlineVideos.Control.Resource.String.auth_google_play_services_client_google_display_name = global::OnlineCourses.Resource.String.auth_google_play_services_client_google_display_name;
            global::OnlineVideos.Control.Resource.String.cancelled = global::OnlineCourses.Resource.String.cancelled;
            global::OnlineVideos.Control.Resource.String.castpnm = global::OnlineCourses.Resource.String.castpnm;
            global::OnlineVideos.Control.Resource.String.common_google_play_services_unknown_issue = global::OnlineCourses.Resource.String.common_google_play_services_unknown_issue;
            global::OnlineVideos.Control.Resource.String.create_calendar_message = global::OnlineCourses.Resource.String.create_calendar_message;
            global::OnlineVideos.Control.Resource.String.create_calendar_title = global::OnlineCourses.Resource.String.create_calendar_title;
            global::OnlineVideos.Control.Resource.String.decline = global::OnlineCourses.Resource.String.decline;
            global::OnlineVideos.Control.Resource.String.divider = global::OnlineCourses.Resource.String.divider;
            global::OnlineVideos.Control.Resource.String.dtailcast = global::OnlineCourses.Resource.String.dtailcast;
            global::OnlineVideos.Control.Resource.String.dtailchapter = global::OnlineCourses.Resource.String.dtailchapter;
            global::OnlineVideos.Control.Resource.String.dtailcheat = global::OnlineCourses.Resource.String.dtailcheat;
            global::OnlineVideos.Control.Resource.String.dtailsongs = global::OnlineCourses.Resource.String.dtailsongs;
            global::OnlineVideos.Control.Resource.String.error = global::OnlineCourses.Resource.String.error;
            global::OnlineVideos.Control.Resource.String.error_player = global::OnlineCourses.Resource.String.error_player;
            global::OnlineVideos.Control.Resource.String.exception = global::OnlineCourses.Resource.String.exception;
            global::OnlineVideos.Control.Resource.String.filmography = global::OnlineCourses.Resource.String.filmography;
            global::OnlineVideos.Control.Resource.String.hello = global::OnlineCourses.Resource.String.hello;
            global::OnlineVideos.Control.Resource.String.hello_user = global::OnlineCourses.Resource.String.hello_user;
            global::OnlineVideos.Control.Resource.String.library_name = global::OnlineCourses.Resource.String.library_name;
            global::OnlineVideos.Control.Resource.String.misappid = global::OnlineCourses.Resource.String.misappid;
            global::OnlineVideos.Control.Resource.String.misuid = global::OnlineCourses.Resource.String.misuid;
            global::OnlineVideos.Control.Resource.String.mln = global::OnlineCourses.Resource.String.mln;
            global::OnlineVideos.Control.Resource.String.movies = global::OnlineCourses.Resource.String.movies;
            global::OnlineVideos.Control.Resource.String.no_friends_selected = global::OnlineCourses.Resource.String.no_friends_selected;
            global::OnlineVideos.Control.Resource.String.no_place_selected = global::OnlineCourses.Resource.String.no_place_selected;
            global::OnlineVideos.Control.Resource.String.ok = global::OnlineCourses.Resource.String.ok;
            global::OnlineVideos.Control.Resource.String.permission_not_granted = global::OnlineCourses.Resource.String.permission_not_granted;
            global::OnlineVideos.Control.Resource.String.photo_post = global::OnlineCourses.Resource.String.photo_post;
            global::OnlineVideos.Control.Resource.String.pick_seattle_place = global::OnlineCourses.Resource.String.pick_seattle_place;
            global::OnlineVideos.Control.Resource.String.prmh = global::OnlineCourses.Resource.String.prmh;
            global::OnlineVideos.Control.Resource.String.productid = global::OnlineCourses.Resource.String.productid;
            global::OnlineVideos.Control.Resource.String.publisherId = global::OnlineCourses.Resource.String.publisherId;
            global::OnlineVideos.Control.Resource.String.pvtFHStitlesFour = global::OnlineCourses.Resource.String.pvtFHStitlesFour;
            global::OnlineVideos.Control.Resource.String.pvtFHStitlesOne = global::OnlineCourses.Resource.String.pvtFHStitlesOne;
            global::OnlineVideos.Control.Resource.String.pvtFHStitlesThree = global::OnlineCourses.Resource.String.pvtFHStitlesThree;
            global::OnlineVideos.Control.Resource.String.pvtFHStitlesTwo = global::OnlineCourses.Resource.String.pvtFHStitlesTwo;
            global::OnlineVideos.Control.Resource.String.pvtTitleOne = global::OnlineCourses.Resource.String.pvtTitleOne;
            global::OnlineVideos.Control.Resource.String.pvtTitleThree = global::OnlineCourses.Resource.String.pvtTitleThree;
            global::OnlineVideos.Control.Resource.String.pvtTitleTwo = global::OnlineCourses.Resource.String.pvtTitleTwo;
            global::OnlineVideos.Control.Resource.String.pvtitmSongsTitle = global::OnlineCourses.Resource.String.pvtitmSongsTitle;
            global::OnlineVideos.Control.Resource.String.ratingsongs = global::OnlineCourses.Resource.String.ratingsongs;
            global::OnlineVideos.Control.Resource.String.readMore = global::OnlineCourses.Resource.String.readMore;
            global::OnlineVideos.Control.Resource.String.songs = global::OnlineCourses.Resource.String.songs;
            global::OnlineVideos.Control.Resource.String.status_update = global::OnlineCourses.Resource.String.status_update;
            global::OnlineVideos.Control.Resource.String.store_picture_message = global::OnlineCourses.Resource.String.store_picture_message;
            global::OnlineVideos.Control.Resource.String.store_picture_title = global::OnlineCourses.Resource.String.store_picture_title;
            global::OnlineVideos.Control.Resource.String.success = global::OnlineCourses.Resource.String.success;
            global::OnlineVideos.Control.Resource.String.successfully_posted_post = global::OnlineCourses.Resource.String.successfully_posted_post;
            global::OnlineVideos.Control.Resource.String.you_picked = global::OnlineCourses.Resource.String.you_picked;
            global::OnlineVideos.Control.Resource.Style.Theme_IAPTheme = global::OnlineCourses.Resource.Style.Theme_IAPTheme;
            global::OnlineVideos.Control.Resource.Style.intercept_suggestion_background = global::OnlineCourses.Resource.Style.intercept_suggestion_background;
            global::OnlineVideos.Control.Resource.Style.intercept_suggestion_commentstyle = global::OnlineCourses.Resource.Style.intercept_suggestion_commentstyle;
            global::OnlineVideos.Control.Resource.Style.intercept_suggestion_donebuttonstyle = global::OnlineCourses.Resource.Style.intercept_suggestion_donebuttonstyle;
            global::OnlineVideos.Control.Resource.Style.intercept_suggestion_headerstyle = global::OnlineCourses.Resource.Style.intercept_suggestion_headerstyle;
            global::OnlineVideos.Control.Resource.Style.intercept_suggestion_idstyle = global::OnlineCourses.Resource.Style.intercept_suggestion_idstyle;
            global::OnlineVideos.Control.Resource.Styleable.AdsAttrs = global::OnlineCourses.Resource.Styleable.AdsAttrs;
            global::OnlineVideos.Control.Resource.Styleable.AdsAttrs_adSize = global::OnlineCourses.Resource.Styleable.AdsAttrs_adSize;
            global::OnlineVideos.Control.Resource.Styleable.AdsAttrs_adSizes = global::OnlineCourses.Resource.Styleable.AdsAttrs_adSizes;
            global::OnlineVideos.Control.Resource.Styleable.AdsAttrs_adUnitId = global::OnlineCourses.Resource.Styleable.AdsAttrs_adUnitId;
            global::OnlineVideos.Control.Resource.Styleable.LoadingImageView = global::OnlineCourses.Resource.Styleable.LoadingImageView;
            global::OnlineVideos.Control.Resource.Styleable.LoadingImageView_circleCrop = global::OnlineCourses.Resource.Styleable.LoadingImageView_circleCrop;
            global::OnlineVideos.Control.Resource.Styleable.LoadingImageView_imageAspectRatio = global::OnlineCourses.Resource.Styleable.LoadingImageView_imageAspectRatio;
            global::OnlineVideos.Control.Resource.Styleable.LoadingImageView_imageAspectRatioAdjust = global::OnlineCourses.Resource.Styleable.LoadingImageView_imageAspectRatioAdjust;
            global::OnlineVideos.Library.Resource.String.AdRotator = global::OnlineCourses.Resource.String.AdRotator;
            global::OnlineVideos.Library.Resource.String.AdVisible = global::OnlineCourses.Resource.String.AdVisible;
            global::OnlineVideos.Library.Resource.String.ApplicationName = global::OnlineCourses.Resource.String.ApplicationName;
            global::OnlineVideos.Library.Resource.String.AudioApp = global::OnlineCourses.Resource.String.AudioApp;
            global::OnlineVideos.Library.Resource.String.AudioPivotTitle = global::OnlineCourses.Resource.String.AudioPivotTitle;
            global::OnlineVideos.Library.Resource.String.CastDetailPageName = global::OnlineCourses.Resource.String.CastDetailPageName;
            global::OnlineVideos.Library.Resource.String.CategoryPvt = global::OnlineCourses.Resource.String.CategoryPvt;
            global::OnlineVideos.Library.Resource.String.CheckDetail = global::OnlineCourses.Resource.String.CheckDetail;
            global::OnlineVideos.Library.Resource.String.ContextMenu = global::OnlineCourses.Resource.String.ContextMenu;
            global::OnlineVideos.Library.Resource.String.CricketDetail = global::OnlineCourses.Resource.String.CricketDetail;
            global::OnlineVideos.Library.Resource.String.CricketDetails = global::OnlineCourses.Resource.String.CricketDetails;
            global::OnlineVideos.Library.Resource.String.DetailPage = global::OnlineCourses.Resource.String.DetailPage;
            global::OnlineVideos.Library.Resource.String.DetailPageName = global::OnlineCourses.Resource.String.DetailPageName;
            global::OnlineVideos.Library.Resource.String.DownloadPeople = global::OnlineCourses.Resource.String.DownloadPeople;
            global::OnlineVideos.Library.Resource.String.DownloadShow = global::OnlineCourses.Resource.String.DownloadShow;
            global::OnlineVideos.Library.Resource.String.FavoritePageName = global::OnlineCourses.Resource.String.FavoritePageName;
            global::OnlineVideos.Library.Resource.String.Hello = global::OnlineCourses.Resource.String.Hello;
            global::OnlineVideos.Library.Resource.String.HistoryPageName = global::OnlineCourses.Resource.String.HistoryPageName;
            global::OnlineVideos.Library.Resource.String.LiricsDetailPageName = global::OnlineCourses.Resource.String.LiricsDetailPageName;
            global::OnlineVideos.Library.Resource.String.LiricsPivotTitle = global::OnlineCourses.Resource.String.LiricsPivotTitle;
            global::OnlineVideos.Library.Resource.String.LoadAudioApp = global::OnlineCourses.Resource.String.LoadAudioApp;
            global::OnlineVideos.Library.Resource.String.PeopleInsertLimit = global::OnlineCourses.Resource.String.PeopleInsertLimit;
            global::OnlineVideos.Library.Resource.String.PersonGalleryPopupPage = global::OnlineCourses.Resource.String.PersonGalleryPopupPage;
            global::OnlineVideos.Library.Resource.String.Primarypeoplefromblog = global::OnlineCourses.Resource.String.Primarypeoplefromblog;
            global::OnlineVideos.Library.Resource.String.Primaryshowsfromblog = global::OnlineCourses.Resource.String.Primaryshowsfromblog;
            global::OnlineVideos.Library.Resource.String.RingTonePageName = global::OnlineCourses.Resource.String.RingTonePageName;
            global::OnlineVideos.Library.Resource.String.Secondarypeoplefromblog = global::OnlineCourses.Resource.String.Secondarypeoplefromblog;
            global::OnlineVideos.Library.Resource.String.Secondaryshowsfromblog = global::OnlineCourses.Resource.String.Secondaryshowsfromblog;
            global::OnlineVideos.Library.Resource.String.SettingsUrl = global::OnlineCourses.Resource.String.SettingsUrl;
            global::OnlineVideos.Library.Resource.String.ShowParentalControl = global::OnlineCourses.Resource.String.ShowParentalControl;
            global::OnlineVideos.Library.Resource.String.ShowUpgradePage = global::OnlineCourses.Resource.String.ShowUpgradePage;
            global::OnlineVideos.Library.Resource.String.ShowsInsertLimit = global::OnlineCourses.Resource.String.ShowsInsertLimit;
            global::OnlineVideos.Library.Resource.String.UpgradePageMessage = global::OnlineCourses.Resource.String.UpgradePageMessage;
            global::OnlineVideos.Library.Resource.String.VideoTitleName = global::OnlineCourses.Resource.String.VideoTitleName;
            global::OnlineVideos.Library.Resource.String.castpnm = global::OnlineCourses.Resource.String.castpnm;
            global::OnlineVideos.Library.Resource.String.dtailcast = global::OnlineCourses.Resource.String.dtailcast;
            global::OnlineVideos.Library.Resource.String.dtailchapter = global::OnlineCourses.Resource.String.dtailchapter;
            global::OnlineVideos.Library.Resource.String.dtailcheat = global::OnlineCourses.Resource.String.dtailcheat;
            global::OnlineVideos.Library.Resource.String.dtailsongs = global::OnlineCourses.Resource.String.dtailsongs;
            global::OnlineVideos.Library.Resource.String.filmography = global::OnlineCourses.Resource.String.filmography;
            global::OnlineVideos.Library.Resource.String.hello = global::OnlineCourses.Resource.String.hello;
            global::OnlineVideos.Library.Resource.String.misappid = global::OnlineCourses.Resource.String.misappid;
            global::OnlineVideos.Library.Resource.String.misuid = global::OnlineCourses.Resource.String.misuid;
            global::OnlineVideos.Library.Resource.String.mln = global::OnlineCourses.Resource.String.mln;
            global::OnlineVideos.Library.Resource.String.movies = global::OnlineCourses.Resource.String.movies;
            global::OnlineVideos.Library.Resource.String.prmh = global::OnlineCourses.Resource.String.prmh;
            global::OnlineVideos.Library.Resource.String.productid = global::OnlineCourses.Resource.String.productid;
            global::OnlineVideos.Library.Resource.String.pvtFHStitlesFour = global::OnlineCourses.Resource.String.pvtFHStitlesFour;
            global::OnlineVideos.Library.Resource.String.pvtFHStitlesOne = global::OnlineCourses.Resource.String.pvtFHStitlesOne;
            global::OnlineVideos.Library.Resource.String.pvtFHStitlesThree = global::OnlineCourses.Resource.String.pvtFHStitlesThree;
            global::OnlineVideos.Library.Resource.String.pvtFHStitlesTwo = global::OnlineCourses.Resource.String.pvtFHStitlesTwo;
            global::OnlineVideos.Library.Resource.String.pvtTitleOne = global::OnlineCourses.Resource.String.pvtTitleOne;
            global::OnlineVideos.Library.Resource.String.pvtTitleThree = global::OnlineCourses.Resource.String.pvtTitleThree;
            global::OnlineVideos.Library.Resource.String.pvtTitleTwo = global::OnlineCourses.Resource.String.pvtTitleTwo;
            global::OnlineVideos.Library.Resource.String.pvtitmSongsTitle = global::OnlineCourses.Resource.String.pvtitmSongsTitle;
            global::OnlineVideos.Library.Resource.String.ratingsongs = global::OnlineCourses.Resource.String.ratingsongs;
            global::OnlineVideos.Library.Resource.String.readMore = global::OnlineCourses.Resource.String.readMore;
            global::OnlineVideos.Library.Resource.String.songs = global::OnlineCourses.Resource.String.songs;
        }
        
        public class Attribute {
            
            // aapt resource value: 0x7f010000
            public const int adSize = 2130771968;
            
            // aapt resource value: 0x7f010001
            public const int adSizes = 2130771969;
            
            // aapt resource value: 0x7f010002
            public const int adUnitId = 2130771970;
            
            // aapt resource value: 0x7f010005
            public const int circleCrop = 2130771973;
            
            // aapt resource value: 0x7f010004
            public const int imageAspectRatio = 2130771972;
            
            // aapt resource value: 0x7f010003
            public const int imageAspectRatioAdjust = 2130771971;
            
            static Attribute() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Attribute() {
            }
        }
        
        public class Color {
            
            // aapt resource value: 0x7f080009
            public const int aqua = 2131230729;
            
            // aapt resource value: 0x7f08000f
            public const int black = 2131230735;
            
            // aapt resource value: 0x7f08000d
            public const int blue = 2131230733;
            
            // aapt resource value: 0x7f080013
            public const int colorPrimary = 2131230739;
            
            // aapt resource value: 0x7f080014
            public const int colorPrimaryDark = 2131230740;
            
            // aapt resource value: 0x7f080002
            public const int fuchsia = 2131230722;
            
            // aapt resource value: 0x7f080005
            public const int gray = 2131230725;
            
            // aapt resource value: 0x7f08000c
            public const int green = 2131230732;
            
            // aapt resource value: 0x7f08000a
            public const int lime = 2131230730;
            
            // aapt resource value: 0x7f080008
            public const int maroon = 2131230728;
            
            // aapt resource value: 0x7f080011
            public const int menu_focused = 2131230737;
            
            // aapt resource value: 0x7f080010
            public const int menu_normal = 2131230736;
            
            // aapt resource value: 0x7f080012
            public const int menu_pressed = 2131230738;
            
            // aapt resource value: 0x7f08000e
            public const int navy = 2131230734;
            
            // aapt resource value: 0x7f080006
            public const int olive = 2131230726;
            
            // aapt resource value: 0x7f080007
            public const int purple = 2131230727;
            
            // aapt resource value: 0x7f080003
            public const int red = 2131230723;
            
            // aapt resource value: 0x7f080004
            public const int silver = 2131230724;
            
            // aapt resource value: 0x7f08000b
            public const int teal = 2131230731;
            
            // aapt resource value: 0x7f080015
            public const int touch_effect = 2131230741;
            
            // aapt resource value: 0x7f080000
            public const int white = 2131230720;
            
            // aapt resource value: 0x7f080001
            public const int yellow = 2131230721;
            
            static Color() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Color() {
            }
        }
        
        public class Drawable {
            
            // aapt resource value: 0x7f020000
            public const int Abinitio = 2130837504;
            
            // aapt resource value: 0x7f020001
            public const int AddVideos = 2130837505;
            
            // aapt resource value: 0x7f020002
            public const int aftereffectscssix = 2130837506;
            
            // aapt resource value: 0x7f020003
            public const int ajax = 2130837507;
            
            // aapt resource value: 0x7f020004
            public const int AJS = 2130837508;
            
            // aapt resource value: 0x7f020005
            public const int algebra = 2130837509;
            
            // aapt resource value: 0x7f020006
            public const int AnalyticalChemistry = 2130837510;
            
            // aapt resource value: 0x7f020007
            public const int android = 2130837511;
            
            // aapt resource value: 0x7f020008
            public const int AppsforOfficeandSharePoint = 2130837512;
            
            // aapt resource value: 0x7f020009
            public const int appswithJavaScript = 2130837513;
            
            // aapt resource value: 0x7f02000a
            public const int arrow_left_disabled = 2130837514;
            
            // aapt resource value: 0x7f02000b
            public const int arrow_left_enabled = 2130837515;
            
            // aapt resource value: 0x7f02000c
            public const int arrow_right_disabled = 2130837516;
            
            // aapt resource value: 0x7f02000d
            public const int arrow_right_enabled = 2130837517;
            
            // aapt resource value: 0x7f02000e
            public const int aspdotnet = 2130837518;
            
            // aapt resource value: 0x7f02000f
            public const int Audiopause = 2130837519;
            
            // aapt resource value: 0x7f020010
            public const int Audioplay = 2130837520;
            
            // aapt resource value: 0x7f020011
            public const int autoc = 2130837521;
            
            // aapt resource value: 0x7f020012
            public const int azureactive = 2130837522;
            
            // aapt resource value: 0x7f020013
            public const int back = 2130837523;
            
            // aapt resource value: 0x7f020014
            public const int background = 2130837524;
            
            // aapt resource value: 0x7f020015
            public const int biology = 2130837525;
            
            // aapt resource value: 0x7f020016
            public const int blackbackground = 2130837526;
            
            // aapt resource value: 0x7f020017
            public const int blog = 2130837527;
            
            // aapt resource value: 0x7f020018
            public const int bootstrap = 2130837528;
            
            // aapt resource value: 0x7f020019
            public const int brainteasers = 2130837529;
            
            // aapt resource value: 0x7f02001a
            public const int buttonpressed = 2130837530;
            
            // aapt resource value: 0x7f02001b
            public const int calculus = 2130837531;
            
            // aapt resource value: 0x7f02001c
            public const int cancel = 2130837532;
            
            // aapt resource value: 0x7f02001d
            public const int CEHacker = 2130837533;
            
            // aapt resource value: 0x7f02001e
            public const int chemistry = 2130837534;
            
            // aapt resource value: 0x7f02001f
            public const int close = 2130837535;
            
            // aapt resource value: 0x7f020020
            public const int cn = 2130837536;
            
            // aapt resource value: 0x7f020021
            public const int computerscience = 2130837537;
            
            // aapt resource value: 0x7f020022
            public const int cosmologyandastronomy = 2130837538;
            
            // aapt resource value: 0x7f020023
            public const int cplusplus = 2130837539;
            
            // aapt resource value: 0x7f020024
            public const int cprogramming = 2130837540;
            
            // aapt resource value: 0x7f020025
            public const int CreateCustomVideoMixPopUp = 2130837541;
            
            // aapt resource value: 0x7f020026
            public const int csharp = 2130837542;
            
            // aapt resource value: 0x7f020027
            public const int cstb = 2130837543;
            
            // aapt resource value: 0x7f020028
            public const int CSTBtwo = 2130837544;
            
            // aapt resource value: 0x7f020029
            public const int cstc = 2130837545;
            
            // aapt resource value: 0x7f02002a
            public const int cstg = 2130837546;
            
            // aapt resource value: 0x7f02002b
            public const int cstone = 2130837547;
            
            // aapt resource value: 0x7f02002c
            public const int cstp = 2130837548;
            
            // aapt resource value: 0x7f02002d
            public const int csttwo = 2130837549;
            
            // aapt resource value: 0x7f02002e
            public const int cstz = 2130837550;
            
            // aapt resource value: 0x7f02002f
            public const int currenteconomics = 2130837551;
            
            // aapt resource value: 0x7f020030
            public const int customlistcolor = 2130837552;
            
            // aapt resource value: 0x7f020031
            public const int CustomSelector = 2130837553;
            
            // aapt resource value: 0x7f020032
            public const int dbms = 2130837554;
            
            // aapt resource value: 0x7f020033
            public const int delete = 2130837555;
            
            // aapt resource value: 0x7f020034
            public const int deteleappbar = 2130837556;
            
            // aapt resource value: 0x7f020035
            public const int differentialequations = 2130837557;
            
            // aapt resource value: 0x7f020036
            public const int downarrow = 2130837558;
            
            // aapt resource value: 0x7f020037
            public const int download = 2130837559;
            
            // aapt resource value: 0x7f020038
            public const int dwnload = 2130837560;
            
            // aapt resource value: 0x7f020039
            public const int EditTextStyle = 2130837561;
            
            // aapt resource value: 0x7f02003a
            public const int eight = 2130837562;
            
            // aapt resource value: 0x7f02003b
            public const int excel = 2130837563;
            
            // aapt resource value: 0x7f02003c
            public const int exits = 2130837564;
            
            // aapt resource value: 0x7f02003d
            public const int FA = 2130837565;
            
            // aapt resource value: 0x7f02003e
            public const int facebook = 2130837566;
            
            // aapt resource value: 0x7f02003f
            public const int Fav = 2130837567;
            
            // aapt resource value: 0x7f020040
            public const int favorite = 2130837568;
            
            // aapt resource value: 0x7f020041
            public const int favorites = 2130837569;
            
            // aapt resource value: 0x7f020042
            public const int feedback = 2130837570;
            
            // aapt resource value: 0x7f020043
            public const int fico = 2130837571;
            
            // aapt resource value: 0x7f020044
            public const int finance = 2130837572;
            
            // aapt resource value: 0x7f020045
            public const int finish = 2130837573;
            
            // aapt resource value: 0x7f020046
            public const int Forward = 2130837574;
            
            // aapt resource value: 0x7f020047
            public const int four = 2130837575;
            
            // aapt resource value: 0x7f020048
            public const int fsta = 2130837576;
            
            // aapt resource value: 0x7f020049
            public const int fstg = 2130837577;
            
            // aapt resource value: 0x7f02004a
            public const int fstp = 2130837578;
            
            // aapt resource value: 0x7f02004b
            public const int geometry = 2130837579;
            
            // aapt resource value: 0x7f02004c
            public const int getstarted = 2130837580;
            
            // aapt resource value: 0x7f02004d
            public const int gmat = 2130837581;
            
            // aapt resource value: 0x7f02004e
            public const int gre = 2130837582;
            
            // aapt resource value: 0x7f02004f
            public const int hadoop = 2130837583;
            
            // aapt resource value: 0x7f020050
            public const int header = 2130837584;
            
            // aapt resource value: 0x7f020051
            public const int headerbackground = 2130837585;
            
            // aapt resource value: 0x7f020052
            public const int Helpappbar = 2130837586;
            
            // aapt resource value: 0x7f020053
            public const int Hibernate = 2130837587;
            
            // aapt resource value: 0x7f020054
            public const int hindi = 2130837588;
            
            // aapt resource value: 0x7f020055
            public const int hindi1 = 2130837589;
            
            // aapt resource value: 0x7f020056
            public const int history = 2130837590;
            
            // aapt resource value: 0x7f020057
            public const int histry = 2130837591;
            
            // aapt resource value: 0x7f020058
            public const int home = 2130837592;
            
            // aapt resource value: 0x7f020059
            public const int htmlfive = 2130837593;
            
            // aapt resource value: 0x7f02005a
            public const int HTMLfiveJumpStart = 2130837594;
            
            // aapt resource value: 0x7f02005b
            public const int ic_action_download = 2130837595;
            
            // aapt resource value: 0x7f02005c
            public const int Icon = 2130837596;
            
            // aapt resource value: 0x7f02005d
            public const int IELTS = 2130837597;
            
            // aapt resource value: 0x7f02005e
            public const int iit = 2130837598;
            
            // aapt resource value: 0x7f02005f
            public const int Imagebackground = 2130837599;
            
            // aapt resource value: 0x7f020060
            public const int img1 = 2130837600;
            
            // aapt resource value: 0x7f020061
            public const int img11 = 2130837601;
            
            // aapt resource value: 0x7f020062
            public const int img3 = 2130837602;
            
            // aapt resource value: 0x7f020063
            public const int img5 = 2130837603;
            
            // aapt resource value: 0x7f020064
            public const int img7 = 2130837604;
            
            // aapt resource value: 0x7f020065
            public const int img9 = 2130837605;
            
            // aapt resource value: 0x7f020066
            public const int iphone = 2130837606;
            
            // aapt resource value: 0x7f020067
            public const int iqtest = 2130837607;
            
            // aapt resource value: 0x7f020068
            public const int java = 2130837608;
            
            // aapt resource value: 0x7f020069
            public const int jquery = 2130837609;
            
            // aapt resource value: 0x7f02006a
            public const int JS = 2130837610;
            
            // aapt resource value: 0x7f02006b
            public const int KidsTVCustomSelector = 2130837611;
            
            // aapt resource value: 0x7f02006c
            public const int linearalgebra = 2130837612;
            
            // aapt resource value: 0x7f02006d
            public const int linqtosql = 2130837613;
            
            // aapt resource value: 0x7f02006e
            public const int linuxone = 2130837614;
            
            // aapt resource value: 0x7f02006f
            public const int list_divider = 2130837615;
            
            // aapt resource value: 0x7f020070
            public const int listdivider = 2130837616;
            
            // aapt resource value: 0x7f020071
            public const int listen = 2130837617;
            
            // aapt resource value: 0x7f020072
            public const int logicalreasoning = 2130837618;
            
            // aapt resource value: 0x7f020073
            public const int logo = 2130837619;
            
            // aapt resource value: 0x7f020074
            public const int looping = 2130837620;
            
            // aapt resource value: 0x7f020075
            public const int magento = 2130837621;
            
            // aapt resource value: 0x7f020076
            public const int management = 2130837622;
            
            // aapt resource value: 0x7f020077
            public const int Manual = 2130837623;
            
            // aapt resource value: 0x7f020116
            public const int menu_full_bg = 2130837782;
            
            // aapt resource value: 0x7f020078
            public const int modelviewcontroller = 2130837624;
            
            // aapt resource value: 0x7f020079
            public const int msdynamics = 2130837625;
            
            // aapt resource value: 0x7f02007a
            public const int MTVMM = 2130837626;
            
            // aapt resource value: 0x7f02007b
            public const int next = 2130837627;
            
            // aapt resource value: 0x7f02007c
            public const int nine = 2130837628;
            
            // aapt resource value: 0x7f02007d
            public const int no = 2130837629;
            
            // aapt resource value: 0x7f02007e
            public const int notfav = 2130837630;
            
            // aapt resource value: 0x7f02007f
            public const int nystat = 2130837631;
            
            // aapt resource value: 0x7f020080
            public const int nystes = 2130837632;
            
            // aapt resource value: 0x7f020081
            public const int nystg = 2130837633;
            
            // aapt resource value: 0x7f020082
            public const int nystp = 2130837634;
            
            // aapt resource value: 0x7f020083
            public const int offline = 2130837635;
            
            // aapt resource value: 0x7f020084
            public const int one = 2130837636;
            
            // aapt resource value: 0x7f020085
            public const int onefour = 2130837637;
            
            // aapt resource value: 0x7f020086
            public const int oneone = 2130837638;
            
            // aapt resource value: 0x7f020087
            public const int oneseven = 2130837639;
            
            // aapt resource value: 0x7f020088
            public const int onesix = 2130837640;
            
            // aapt resource value: 0x7f020089
            public const int onethree = 2130837641;
            
            // aapt resource value: 0x7f02008a
            public const int online = 2130837642;
            
            // aapt resource value: 0x7f02008b
            public const int opmanagement = 2130837643;
            
            // aapt resource value: 0x7f02008c
            public const int opratingsystems = 2130837644;
            
            // aapt resource value: 0x7f02008d
            public const int oracleerp = 2130837645;
            
            // aapt resource value: 0x7f02008e
            public const int organicchemistry = 2130837646;
            
            // aapt resource value: 0x7f02008f
            public const int outlook = 2130837647;
            
            // aapt resource value: 0x7f020090
            public const int panoramabackground = 2130837648;
            
            // aapt resource value: 0x7f020091
            public const int pause = 2130837649;
            
            // aapt resource value: 0x7f020092
            public const int pega = 2130837650;
            
            // aapt resource value: 0x7f020093
            public const int peoplefromlocal = 2130837651;
            
            // aapt resource value: 0x7f020094
            public const int peoplefromonline = 2130837652;
            
            // aapt resource value: 0x7f020095
            public const int personImage = 2130837653;
            
            // aapt resource value: 0x7f020096
            public const int phonegap = 2130837654;
            
            // aapt resource value: 0x7f020097
            public const int phonehindi = 2130837655;
            
            // aapt resource value: 0x7f020098
            public const int phonetamil = 2130837656;
            
            // aapt resource value: 0x7f020099
            public const int phonetelugu = 2130837657;
            
            // aapt resource value: 0x7f02009a
            public const int php = 2130837658;
            
            // aapt resource value: 0x7f02009b
            public const int physics = 2130837659;
            
            // aapt resource value: 0x7f02009c
            public const int play = 2130837660;
            
            // aapt resource value: 0x7f02009d
            public const int playAll = 2130837661;
            
            // aapt resource value: 0x7f02009e
            public const int PopUpClose = 2130837662;
            
            // aapt resource value: 0x7f02009f
            public const int powerpoint = 2130837663;
            
            // aapt resource value: 0x7f0200a0
            public const int previewappbar = 2130837664;
            
            // aapt resource value: 0x7f0200a1
            public const int previous = 2130837665;
            
            // aapt resource value: 0x7f0200a2
            public const int principlesofeconomics = 2130837666;
            
            // aapt resource value: 0x7f0200a3
            public const int probStat = 2130837667;
            
            // aapt resource value: 0x7f0200a4
            public const int pssix = 2130837668;
            
            // aapt resource value: 0x7f0200a5
            public const int Psychology = 2130837669;
            
            // aapt resource value: 0x7f0200a6
            public const int python = 2130837670;
            
            // aapt resource value: 0x7f0200a7
            public const int radiobutton_background = 2130837671;
            
            // aapt resource value: 0x7f0200a8
            public const int rate0 = 2130837672;
            
            // aapt resource value: 0x7f0200a9
            public const int rate1 = 2130837673;
            
            // aapt resource value: 0x7f0200aa
            public const int rate2 = 2130837674;
            
            // aapt resource value: 0x7f0200ab
            public const int rate3 = 2130837675;
            
            // aapt resource value: 0x7f0200ac
            public const int rate4 = 2130837676;
            
            // aapt resource value: 0x7f0200ad
            public const int rate5 = 2130837677;
            
            // aapt resource value: 0x7f0200ae
            public const int readtext = 2130837678;
            
            // aapt resource value: 0x7f0200af
            public const int RebeccaESL = 2130837679;
            
            // aapt resource value: 0x7f0200b0
            public const int ReimaginingWindows = 2130837680;
            
            // aapt resource value: 0x7f0200b1
            public const int reset = 2130837681;
            
            // aapt resource value: 0x7f0200b2
            public const int reviewanswers = 2130837682;
            
            // aapt resource value: 0x7f0200b3
            public const int Rewind = 2130837683;
            
            // aapt resource value: 0x7f0200b4
            public const int Ripple = 2130837684;
            
            // aapt resource value: 0x7f0200b5
            public const int sap = 2130837685;
            
            // aapt resource value: 0x7f0200b6
            public const int sat = 2130837686;
            
            // aapt resource value: 0x7f0200b7
            public const int saveappbar = 2130837687;
            
            // aapt resource value: 0x7f0200b8
            public const int search = 2130837688;
            
            // aapt resource value: 0x7f0200b9
            public const int search1 = 2130837689;
            
            // aapt resource value: 0x7f0200ba
            public const int searchh = 2130837690;
            
            // aapt resource value: 0x7f0200bb
            public const int selectedhindi = 2130837691;
            
            // aapt resource value: 0x7f0200bc
            public const int selectedtamil = 2130837692;
            
            // aapt resource value: 0x7f0200bd
            public const int selectedtelugu = 2130837693;
            
            // aapt resource value: 0x7f0200be
            public const int sendbackground = 2130837694;
            
            // aapt resource value: 0x7f0200bf
            public const int sendfeedback = 2130837695;
            
            // aapt resource value: 0x7f0200c0
            public const int senorjordan = 2130837696;
            
            // aapt resource value: 0x7f0200c1
            public const int settin = 2130837697;
            
            // aapt resource value: 0x7f0200c2
            public const int setting = 2130837698;
            
            // aapt resource value: 0x7f0200c3
            public const int settings = 2130837699;
            
            // aapt resource value: 0x7f0200c4
            public const int seven = 2130837700;
            
            // aapt resource value: 0x7f0200c5
            public const int Shadoo = 2130837701;
            
            // aapt resource value: 0x7f0200c6
            public const int share = 2130837702;
            
            // aapt resource value: 0x7f0200c7
            public const int shuffle = 2130837703;
            
            // aapt resource value: 0x7f0200c8
            public const int sitecore = 2130837704;
            
            // aapt resource value: 0x7f0200c9
            public const int softwaretesting = 2130837705;
            
            // aapt resource value: 0x7f0200ca
            public const int source = 2130837706;
            
            // aapt resource value: 0x7f0200cb
            public const int spalsh = 2130837707;
            
            // aapt resource value: 0x7f0200cc
            public const int splash = 2130837708;
            
            // aapt resource value: 0x7f0200cd
            public const int ssas = 2130837709;
            
            // aapt resource value: 0x7f0200ce
            public const int ssis = 2130837710;
            
            // aapt resource value: 0x7f0200cf
            public const int ssrs = 2130837711;
            
            // aapt resource value: 0x7f0200d0
            public const int star = 2130837712;
            
            // aapt resource value: 0x7f0200d1
            public const int start = 2130837713;
            
            // aapt resource value: 0x7f0200d2
            public const int startappbar = 2130837714;
            
            // aapt resource value: 0x7f0200d3
            public const int statistics = 2130837715;
            
            // aapt resource value: 0x7f0200d4
            public const int stop = 2130837716;
            
            // aapt resource value: 0x7f0200d5
            public const int stopappbar = 2130837717;
            
            // aapt resource value: 0x7f0200d6
            public const int strt = 2130837718;
            
            // aapt resource value: 0x7f0200d7
            public const int Struts = 2130837719;
            
            // aapt resource value: 0x7f0200d8
            public const int TallyERP = 2130837720;
            
            // aapt resource value: 0x7f0200d9
            public const int tamil = 2130837721;
            
            // aapt resource value: 0x7f0200da
            public const int tamil1 = 2130837722;
            
            // aapt resource value: 0x7f0200db
            public const int telugu = 2130837723;
            
            // aapt resource value: 0x7f0200dc
            public const int telugu1 = 2130837724;
            
            // aapt resource value: 0x7f0200dd
            public const int Texas = 2130837725;
            
            // aapt resource value: 0x7f0200de
            public const int three = 2130837726;
            
            // aapt resource value: 0x7f0200df
            public const int ThreeEssentialTipsforAsync = 2130837727;
            
            // aapt resource value: 0x7f0200e0
            public const int threefive = 2130837728;
            
            // aapt resource value: 0x7f0200e1
            public const int threefour = 2130837729;
            
            // aapt resource value: 0x7f0200e2
            public const int threeone = 2130837730;
            
            // aapt resource value: 0x7f0200e3
            public const int threesix = 2130837731;
            
            // aapt resource value: 0x7f0200e4
            public const int threethree = 2130837732;
            
            // aapt resource value: 0x7f0200e5
            public const int threetwo = 2130837733;
            
            // aapt resource value: 0x7f0200e6
            public const int threezero = 2130837734;
            
            // aapt resource value: 0x7f0200e7
            public const int Title = 2130837735;
            
            // aapt resource value: 0x7f0200e8
            public const int toefl = 2130837736;
            
            // aapt resource value: 0x7f0200e9
            public const int trignometry = 2130837737;
            
            // aapt resource value: 0x7f0200ea
            public const int tstm = 2130837738;
            
            // aapt resource value: 0x7f0200eb
            public const int tsts = 2130837739;
            
            // aapt resource value: 0x7f0200ec
            public const int tstss = 2130837740;
            
            // aapt resource value: 0x7f0200ed
            public const int twitter = 2130837741;
            
            // aapt resource value: 0x7f0200ee
            public const int two = 2130837742;
            
            // aapt resource value: 0x7f0200ef
            public const int twoeight = 2130837743;
            
            // aapt resource value: 0x7f0200f0
            public const int twofive = 2130837744;
            
            // aapt resource value: 0x7f0200f1
            public const int twofour = 2130837745;
            
            // aapt resource value: 0x7f0200f2
            public const int twonine = 2130837746;
            
            // aapt resource value: 0x7f0200f3
            public const int twoone = 2130837747;
            
            // aapt resource value: 0x7f0200f4
            public const int twoseven = 2130837748;
            
            // aapt resource value: 0x7f0200f5
            public const int twosix = 2130837749;
            
            // aapt resource value: 0x7f0200f6
            public const int twothree = 2130837750;
            
            // aapt resource value: 0x7f0200f7
            public const int twotwo = 2130837751;
            
            // aapt resource value: 0x7f0200f8
            public const int twozero = 2130837752;
            
            // aapt resource value: 0x7f0200f9
            public const int untitledone = 2130837753;
            
            // aapt resource value: 0x7f0200fa
            public const int uscitizen = 2130837754;
            
            // aapt resource value: 0x7f0200fb
            public const int ValenESL = 2130837755;
            
            // aapt resource value: 0x7f0200fc
            public const int visualstudio = 2130837756;
            
            // aapt resource value: 0x7f0200fd
            public const int WCF = 2130837757;
            
            // aapt resource value: 0x7f0200fe
            public const int webdesign = 2130837758;
            
            // aapt resource value: 0x7f0200ff
            public const int websearch = 2130837759;
            
            // aapt resource value: 0x7f020100
            public const int websites = 2130837760;
            
            // aapt resource value: 0x7f020101
            public const int windowsazure = 2130837761;
            
            // aapt resource value: 0x7f020102
            public const int WindowsAzureMediaServices = 2130837762;
            
            // aapt resource value: 0x7f020103
            public const int WindowsAzureMobileServices = 2130837763;
            
            // aapt resource value: 0x7f020104
            public const int windowsphone = 2130837764;
            
            // aapt resource value: 0x7f020105
            public const int WindowsServerJumpStart = 2130837765;
            
            // aapt resource value: 0x7f020106
            public const int wineightandwwpeightjumpstart = 2130837766;
            
            // aapt resource value: 0x7f020107
            public const int word = 2130837767;
            
            // aapt resource value: 0x7f020108
            public const int wordpress = 2130837768;
            
            // aapt resource value: 0x7f020109
            public const int Wthreechtmlfive = 2130837769;
            
            // aapt resource value: 0x7f02010a
            public const int XamarinAndroid = 2130837770;
            
            // aapt resource value: 0x7f02010b
            public const int XIOS = 2130837771;
            
            // aapt resource value: 0x7f02010c
            public const int xml = 2130837772;
            
            // aapt resource value: 0x7f02010d
            public const int yes = 2130837773;
            
            // aapt resource value: 0x7f02010e
            public const int youtube = 2130837774;
            
            // aapt resource value: 0x7f02010f
            public const int zeroeight = 2130837775;
            
            // aapt resource value: 0x7f020110
            public const int zeronine = 2130837776;
            
            // aapt resource value: 0x7f020111
            public const int zeroseven = 2130837777;
            
            // aapt resource value: 0x7f020112
            public const int zerothree = 2130837778;
            
            // aapt resource value: 0x7f020113
            public const int zerotwo = 2130837779;
            
            // aapt resource value: 0x7f020114
            public const int zerotwoeight = 2130837780;
            
            // aapt resource value: 0x7f020115
            public const int zerotwoseven = 2130837781;
            
            // aapt resource value: 0x7f020117
            public const int icon = 2130837783;
            
            static Drawable() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Drawable() {
            }
        }
        
        public class Id {
            
            // aapt resource value: 0x7f0a003c
            public const int BackagentErrorTextview = 2131361852;
            
            // aapt resource value: 0x7f0a0021
            public const int Browse = 2131361825;
            
            // aapt resource value: 0x7f0a00d0
            public const int Buttons = 2131362000;
            
            // aapt resource value: 0x7f0a0023
            public const int ChooseRole = 2131361827;
            
            // aapt resource value: 0x7f0a00a4
            public const int DataPlan = 2131361956;
            
            // aapt resource value: 0x7f0a006e
            public const int Date = 2131361902;
            
            // aapt resource value: 0x7f0a00c1
            public const int Duration = 2131361985;
            
            // aapt resource value: 0x7f0a00bf
            public const int Grade = 2131361983;
            
            // aapt resource value: 0x7f0a006a
            public const int L_Layout = 2131361898;
            
            // aapt resource value: 0x7f0a0094
            public const int LinearLayoutId = 2131361940;
            
            // aapt resource value: 0x7f0a0035
            public const int MovieTitle = 2131361845;
            
            // aapt resource value: 0x7f0a0045
            public const int New = 2131361861;
            
            // aapt resource value: 0x7f0a00ac
            public const int NoofQuestions = 2131361964;
            
            // aapt resource value: 0x7f0a0047
            public const int Old = 2131361863;
            
            // aapt resource value: 0x7f0a00bd
            public const int Percentage = 2131361981;
            
            // aapt resource value: 0x7f0a00b3
            public const int QuestionID = 2131361971;
            
            // aapt resource value: 0x7f0a00ab
            public const int Questions = 2131361963;
            
            // aapt resource value: 0x7f0a00b9
            public const int QuizResult = 2131361977;
            
            // aapt resource value: 0x7f0a0069
            public const int ReleseDate = 2131361897;
            
            // aapt resource value: 0x7f0a00ba
            public const int Result = 2131361978;
            
            // aapt resource value: 0x7f0a004b
            public const int SampleVideoView = 2131361867;
            
            // aapt resource value: 0x7f0a0044
            public const int Submenu = 2131361860;
            
            // aapt resource value: 0x7f0a00a0
            public const int SunkVideosLinks = 2131361952;
            
            // aapt resource value: 0x7f0a00ad
            public const int Time = 2131361965;
            
            // aapt resource value: 0x7f0a008d
            public const int TimerId = 2131361933;
            
            // aapt resource value: 0x7f0a0042
            public const int Title = 2131361858;
            
            // aapt resource value: 0x7f0a00c0
            public const int TitleDuration = 2131361984;
            
            // aapt resource value: 0x7f0a00be
            public const int TitleGrade = 2131361982;
            
            // aapt resource value: 0x7f0a00bc
            public const int TitlePercentge = 2131361980;
            
            // aapt resource value: 0x7f0a00c2
            public const int TitleTotalDuration = 2131361986;
            
            // aapt resource value: 0x7f0a0046
            public const int Top = 2131361862;
            
            // aapt resource value: 0x7f0a006f
            public const int Toprated = 2131361903;
            
            // aapt resource value: 0x7f0a00c3
            public const int Totalduration = 2131361987;
            
            // aapt resource value: 0x7f0a0022
            public const int Type = 2131361826;
            
            // aapt resource value: 0x7f0a00da
            public const int VideoView = 2131362010;
            
            // aapt resource value: 0x7f0a00a2
            public const int Wificonnection = 2131361954;
            
            // aapt resource value: 0x7f0a0052
            public const int _BookMarkgridview = 2131361874;
            
            // aapt resource value: 0x7f0a0051
            public const int _HelpimageButton = 2131361873;
            
            // aapt resource value: 0x7f0a00ce
            public const int _ListenAudioId = 2131361998;
            
            // aapt resource value: 0x7f0a008b
            public const int _OnlineShareLinearLayout = 2131361931;
            
            // aapt resource value: 0x7f0a004a
            public const int _PopupHorizontalLine = 2131361866;
            
            // aapt resource value: 0x7f0a0048
            public const int _PopupRootLinearLayout = 2131361864;
            
            // aapt resource value: 0x7f0a00cd
            public const int _ReadTextId = 2131361997;
            
            // aapt resource value: 0x7f0a00cc
            public const int _StoryTextId = 2131361996;
            
            // aapt resource value: 0x7f0a0049
            public const int _VideoMixPopuptitle = 2131361865;
            
            // aapt resource value: 0x7f0a0055
            public const int _datatype = 2131361877;
            
            // aapt resource value: 0x7f0a0050
            public const int _deleteimageButton = 2131361872;
            
            // aapt resource value: 0x7f0a004d
            public const int _endimageButton = 2131361869;
            
            // aapt resource value: 0x7f0a0053
            public const int _helpLine1 = 2131361875;
            
            // aapt resource value: 0x7f0a0054
            public const int _helpLine2 = 2131361876;
            
            // aapt resource value: 0x7f0a0060
            public const int _imagepreview1 = 2131361888;
            
            // aapt resource value: 0x7f0a005d
            public const int _imagetxt = 2131361885;
            
            // aapt resource value: 0x7f0a0067
            public const int _imgDeleteBookMark = 2131361895;
            
            // aapt resource value: 0x7f0a0065
            public const int _imgEndBookMark = 2131361893;
            
            // aapt resource value: 0x7f0a0063
            public const int _imgStartBookMark = 2131361891;
            
            // aapt resource value: 0x7f0a004f
            public const int _prviewimageButton = 2131361871;
            
            // aapt resource value: 0x7f0a004e
            public const int _saveimageButton = 2131361870;
            
            // aapt resource value: 0x7f0a0059
            public const int _sitename = 2131361881;
            
            // aapt resource value: 0x7f0a004c
            public const int _startimageButton = 2131361868;
            
            // aapt resource value: 0x7f0a00cf
            public const int _textviewStoryPage = 2131361999;
            
            // aapt resource value: 0x7f0a0057
            public const int _title = 2131361879;
            
            // aapt resource value: 0x7f0a0070
            public const int _topRatedGidLinearLayout = 2131361904;
            
            // aapt resource value: 0x7f0a002f
            public const int _tvNotify = 2131361839;
            
            // aapt resource value: 0x7f0a0066
            public const int _txtBookMarkEndTime = 2131361894;
            
            // aapt resource value: 0x7f0a0062
            public const int _txtBookMarkNo = 2131361890;
            
            // aapt resource value: 0x7f0a0064
            public const int _txtBookMarkStartTime = 2131361892;
            
            // aapt resource value: 0x7f0a0061
            public const int _txtpreview = 2131361889;
            
            // aapt resource value: 0x7f0a005f
            public const int _txtpreview1 = 2131361887;
            
            // aapt resource value: 0x7f0a003b
            public const int adView = 2131361851;
            
            // aapt resource value: 0x7f0a0000
            public const int adjust_height = 2131361792;
            
            // aapt resource value: 0x7f0a0001
            public const int adjust_width = 2131361793;
            
            // aapt resource value: 0x7f0a0020
            public const int autoCompleteTextView1 = 2131361824;
            
            // aapt resource value: 0x7f0a005c
            public const int btngo = 2131361884;
            
            // aapt resource value: 0x7f0a00a1
            public const int button = 2131361953;
            
            // aapt resource value: 0x7f0a0017
            public const int button1 = 2131361815;
            
            // aapt resource value: 0x7f0a009d
            public const int buttonSend = 2131361949;
            
            // aapt resource value: 0x7f0a00b2
            public const int cancelButton = 2131361970;
            
            // aapt resource value: 0x7f0a0018
            public const int celebretyname = 2131361816;
            
            // aapt resource value: 0x7f0a006b
            public const int checkbox = 2131361899;
            
            // aapt resource value: 0x7f0a0025
            public const int checkedTextView5 = 2131361829;
            
            // aapt resource value: 0x7f0a0024
            public const int checkedTextView6 = 2131361828;
            
            // aapt resource value: 0x7f0a002e
            public const int chkAlarm = 2131361838;
            
            // aapt resource value: 0x7f0a0032
            public const int chkGreaterThan = 2131361842;
            
            // aapt resource value: 0x7f0a0031
            public const int chkLessThan = 2131361841;
            
            // aapt resource value: 0x7f0a002d
            public const int chkReminder = 2131361837;
            
            // aapt resource value: 0x7f0a002b
            public const int choose = 2131361835;
            
            // aapt resource value: 0x7f0a00d1
            public const int customTabLayout = 2131362001;
            
            // aapt resource value: 0x7f0a0041
            public const int detail = 2131361857;
            
            // aapt resource value: 0x7f0a0091
            public const int detele = 2131361937;
            
            // aapt resource value: 0x7f0a0088
            public const int displaydescription = 2131361928;
            
            // aapt resource value: 0x7f0a007c
            public const int displaypersonname = 2131361916;
            
            // aapt resource value: 0x7f0a00df
            public const int displayrating = 2131362015;
            
            // aapt resource value: 0x7f0a0079
            public const int displayratingbar = 2131361913;
            
            // aapt resource value: 0x7f0a007d
            public const int displayrolename = 2131361917;
            
            // aapt resource value: 0x7f0a007a
            public const int displaysubtitle = 2131361914;
            
            // aapt resource value: 0x7f0a0090
            public const int download = 2131361936;
            
            // aapt resource value: 0x7f0a0030
            public const int editEmail = 2131361840;
            
            // aapt resource value: 0x7f0a0097
            public const int editText = 2131361943;
            
            // aapt resource value: 0x7f0a0004
            public const int editText1 = 2131361796;
            
            // aapt resource value: 0x7f0a0007
            public const int editText2 = 2131361799;
            
            // aapt resource value: 0x7f0a000b
            public const int editText3 = 2131361803;
            
            // aapt resource value: 0x7f0a000f
            public const int editText4 = 2131361807;
            
            // aapt resource value: 0x7f0a009c
            public const int editTextMessage = 2131361948;
            
            // aapt resource value: 0x7f0a009a
            public const int editTextSubject = 2131361946;
            
            // aapt resource value: 0x7f0a009f
            public const int editTextTo = 2131361951;
            
            // aapt resource value: 0x7f0a0056
            public const int editTextdatatype = 2131361878;
            
            // aapt resource value: 0x7f0a0058
            public const int editTitle = 2131361880;
            
            // aapt resource value: 0x7f0a005b
            public const int editUrl = 2131361883;
            
            // aapt resource value: 0x7f0a005e
            public const int editimage = 2131361886;
            
            // aapt resource value: 0x7f0a005a
            public const int editsitename = 2131361882;
            
            // aapt resource value: 0x7f0a003a
            public const int favImageview = 2131361850;
            
            // aapt resource value: 0x7f0a0081
            public const int ffwd = 2131361921;
            
            // aapt resource value: 0x7f0a0026
            public const int gridView1 = 2131361830;
            
            // aapt resource value: 0x7f0a0028
            public const int gridView2 = 2131361832;
            
            // aapt resource value: 0x7f0a0029
            public const int gridView3 = 2131361833;
            
            // aapt resource value: 0x7f0a0027
            public const int gridView4 = 2131361831;
            
            // aapt resource value: 0x7f0a0071
            public const int gridview = 2131361905;
            
            // aapt resource value: 0x7f0a0096
            public const int header = 2131361942;
            
            // aapt resource value: 0x7f0a0043
            public const int home = 2131361859;
            
            // aapt resource value: 0x7f0a00d3
            public const int horizontalScrollView1 = 2131362003;
            
            // aapt resource value: 0x7f0a00b0
            public const int hour = 2131361968;
            
            // aapt resource value: 0x7f0a00a7
            public const int imageItem = 2131361959;
            
            // aapt resource value: 0x7f0a0008
            public const int imageView1 = 2131361800;
            
            // aapt resource value: 0x7f0a000c
            public const int imageView2 = 2131361804;
            
            // aapt resource value: 0x7f0a0010
            public const int imageView3 = 2131361808;
            
            // aapt resource value: 0x7f0a0015
            public const int imageView4 = 2131361813;
            
            // aapt resource value: 0x7f0a0016
            public const int imageView5 = 2131361814;
            
            // aapt resource value: 0x7f0a0019
            public const int imageView6 = 2131361817;
            
            // aapt resource value: 0x7f0a001a
            public const int imageView7 = 2131361818;
            
            // aapt resource value: 0x7f0a0034
            public const int imageview = 2131361844;
            
            // aapt resource value: 0x7f0a0036
            public const int imageview1 = 2131361846;
            
            // aapt resource value: 0x7f0a0068
            public const int imageview2 = 2131361896;
            
            // aapt resource value: 0x7f0a002c
            public const int imageviewAdpopup = 2131361836;
            
            // aapt resource value: 0x7f0a006c
            public const int imgPlayallFavVideos = 2131361900;
            
            // aapt resource value: 0x7f0a0093
            public const int imgSearch = 2131361939;
            
            // aapt resource value: 0x7f0a00dd
            public const int inputSearch = 2131362013;
            
            // aapt resource value: 0x7f0a0074
            public const int intercept_suggestion_comment = 2131361908;
            
            // aapt resource value: 0x7f0a0075
            public const int intercept_suggestion_done = 2131361909;
            
            // aapt resource value: 0x7f0a0072
            public const int intercept_suggestion_header = 2131361906;
            
            // aapt resource value: 0x7f0a0073
            public const int intercept_suggestion_id = 2131361907;
            
            // aapt resource value: 0x7f0a00e2
            public const int item = 2131362018;
            
            // aapt resource value: 0x7f0a00e3
            public const int item1 = 2131362019;
            
            // aapt resource value: 0x7f0a00e4
            public const int item2 = 2131362020;
            
            // aapt resource value: 0x7f0a00e5
            public const int item3 = 2131362021;
            
            // aapt resource value: 0x7f0a0033
            public const int line = 2131361843;
            
            // aapt resource value: 0x7f0a0005
            public const int linearLayout1 = 2131361797;
            
            // aapt resource value: 0x7f0a0009
            public const int linearLayout2 = 2131361801;
            
            // aapt resource value: 0x7f0a000d
            public const int linearLayout3 = 2131361805;
            
            // aapt resource value: 0x7f0a0011
            public const int linearLayout4 = 2131361809;
            
            // aapt resource value: 0x7f0a0014
            public const int linearLayout5 = 2131361812;
            
            // aapt resource value: 0x7f0a00a8
            public const int linearText = 2131361960;
            
            // aapt resource value: 0x7f0a0040
            public const int linearlayout2 = 2131361856;
            
            // aapt resource value: 0x7f0a00e1
            public const int mask = 2131362017;
            
            // aapt resource value: 0x7f0a0083
            public const int mediacontroller_progress = 2131361923;
            
            // aapt resource value: 0x7f0a007e
            public const int menu = 2131361918;
            
            // aapt resource value: 0x7f0a0086
            public const int menu_addCast = 2131361926;
            
            // aapt resource value: 0x7f0a0087
            public const int menu_addCelebrity = 2131361927;
            
            // aapt resource value: 0x7f0a00d5
            public const int menu_addVideoId = 2131362005;
            
            // aapt resource value: 0x7f0a0076
            public const int menu_hindi = 2131361910;
            
            // aapt resource value: 0x7f0a00d6
            public const int menu_playVideoMix = 2131362006;
            
            // aapt resource value: 0x7f0a0078
            public const int menu_tamil = 2131361912;
            
            // aapt resource value: 0x7f0a0077
            public const int menu_telugu = 2131361911;
            
            // aapt resource value: 0x7f0a00d7
            public const int menu_userShare = 2131362007;
            
            // aapt resource value: 0x7f0a00af
            public const int minitues = 2131361967;
            
            // aapt resource value: 0x7f0a008f
            public const int nextButton = 2131361935;
            
            // aapt resource value: 0x7f0a0002
            public const int none = 2131361794;
            
            // aapt resource value: 0x7f0a00a6
            public const int notfavImageview = 2131361958;
            
            // aapt resource value: 0x7f0a0038
            public const int pause = 2131361848;
            
            // aapt resource value: 0x7f0a003e
            public const int pauseButton = 2131361854;
            
            // aapt resource value: 0x7f0a0039
            public const int play = 2131361849;
            
            // aapt resource value: 0x7f0a003d
            public const int playButton = 2131361853;
            
            // aapt resource value: 0x7f0a008e
            public const int previousButton = 2131361934;
            
            // aapt resource value: 0x7f0a008c
            public const int progressBar1 = 2131361932;
            
            // aapt resource value: 0x7f0a00b4
            public const int radio = 2131361972;
            
            // aapt resource value: 0x7f0a00b5
            public const int radiobutton1 = 2131361973;
            
            // aapt resource value: 0x7f0a00b6
            public const int radiobutton2 = 2131361974;
            
            // aapt resource value: 0x7f0a00b7
            public const int radiobutton3 = 2131361975;
            
            // aapt resource value: 0x7f0a00b8
            public const int radiobutton4 = 2131361976;
            
            // aapt resource value: 0x7f0a002a
            public const int ratingBar1 = 2131361834;
            
            // aapt resource value: 0x7f0a007b
            public const int recent = 2131361915;
            
            // aapt resource value: 0x7f0a00c4
            public const int reviewanswers = 2131361988;
            
            // aapt resource value: 0x7f0a0080
            public const int rew = 2131361920;
            
            // aapt resource value: 0x7f0a00d4
            public const int search = 2131362004;
            
            // aapt resource value: 0x7f0a0085
            public const int searchIcon = 2131361925;
            
            // aapt resource value: 0x7f0a0095
            public const int search_editText = 2131361941;
            
            // aapt resource value: 0x7f0a00b1
            public const int startButton = 2131361969;
            
            // aapt resource value: 0x7f0a003f
            public const int stopButton = 2131361855;
            
            // aapt resource value: 0x7f0a0098
            public const int tabHost1 = 2131361944;
            
            // aapt resource value: 0x7f0a00d2
            public const int tabLabel = 2131362002;
            
            // aapt resource value: 0x7f0a001b
            public const int tableLayout1 = 2131361819;
            
            // aapt resource value: 0x7f0a001c
            public const int tableRow1 = 2131361820;
            
            // aapt resource value: 0x7f0a001f
            public const int tableRow2 = 2131361823;
            
            // aapt resource value: 0x7f0a00aa
            public const int textBottom = 2131361962;
            
            // aapt resource value: 0x7f0a00a9
            public const int textTop = 2131361961;
            
            // aapt resource value: 0x7f0a0003
            public const int textView1 = 2131361795;
            
            // aapt resource value: 0x7f0a001d
            public const int textView13 = 2131361821;
            
            // aapt resource value: 0x7f0a001e
            public const int textView14 = 2131361822;
            
            // aapt resource value: 0x7f0a0006
            public const int textView2 = 2131361798;
            
            // aapt resource value: 0x7f0a000a
            public const int textView3 = 2131361802;
            
            // aapt resource value: 0x7f0a000e
            public const int textView4 = 2131361806;
            
            // aapt resource value: 0x7f0a0012
            public const int textView5 = 2131361810;
            
            // aapt resource value: 0x7f0a0013
            public const int textView6 = 2131361811;
            
            // aapt resource value: 0x7f0a009b
            public const int textViewMessage = 2131361947;
            
            // aapt resource value: 0x7f0a0099
            public const int textViewSubject = 2131361945;
            
            // aapt resource value: 0x7f0a009e
            public const int textViewTo = 2131361950;
            
            // aapt resource value: 0x7f0a007f
            public const int textview = 2131361919;
            
            // aapt resource value: 0x7f0a0089
            public const int textview2 = 2131361929;
            
            // aapt resource value: 0x7f0a008a
            public const int textview3 = 2131361930;
            
            // aapt resource value: 0x7f0a0084
            public const int time = 2131361924;
            
            // aapt resource value: 0x7f0a0082
            public const int time_current = 2131361922;
            
            // aapt resource value: 0x7f0a00ae
            public const int timelimit = 2131361966;
            
            // aapt resource value: 0x7f0a0037
            public const int title = 2131361847;
            
            // aapt resource value: 0x7f0a00a3
            public const int togglebutton = 2131361955;
            
            // aapt resource value: 0x7f0a00a5
            public const int togglebutton1 = 2131361957;
            
            // aapt resource value: 0x7f0a006d
            public const int topLayout = 2131361901;
            
            // aapt resource value: 0x7f0a0092
            public const int txtSearch = 2131361938;
            
            // aapt resource value: 0x7f0a00ca
            public const int txtcorrectans = 2131361994;
            
            // aapt resource value: 0x7f0a00bb
            public const int txtmarks = 2131361979;
            
            // aapt resource value: 0x7f0a00c5
            public const int txtoption1 = 2131361989;
            
            // aapt resource value: 0x7f0a00c6
            public const int txtoption2 = 2131361990;
            
            // aapt resource value: 0x7f0a00c7
            public const int txtoption3 = 2131361991;
            
            // aapt resource value: 0x7f0a00c8
            public const int txtoption4 = 2131361992;
            
            // aapt resource value: 0x7f0a00c9
            public const int txtuserans = 2131361993;
            
            // aapt resource value: 0x7f0a00db
            public const int url = 2131362011;
            
            // aapt resource value: 0x7f0a00dc
            public const int urlContainer = 2131362012;
            
            // aapt resource value: 0x7f0a00d8
            public const int videoLayout = 2131362008;
            
            // aapt resource value: 0x7f0a00d9
            public const int video_frame = 2131362009;
            
            // aapt resource value: 0x7f0a00de
            public const int websearch = 2131362014;
            
            // aapt resource value: 0x7f0a00cb
            public const int webview = 2131361995;
            
            // aapt resource value: 0x7f0a00e0
            public const int youtube_view = 2131362016;
            
            // aapt resource value: 0x7f0a00e6
            public const int label = 2131362022;
            
            // aapt resource value: 0x7f0a00e7
            public const int mnuSearchMain = 2131362023;
            
            static Id() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Id() {
            }
        }
        
        public class Integer {
            
            // aapt resource value: 0x7f070000
            public const int google_play_services_version = 2131165184;
            
            static Integer() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Integer() {
            }
        }
        
        public class Layout {
            
            // aapt resource value: 0x7f030000
            public const int AddCelebrety = 2130903040;
            
            // aapt resource value: 0x7f030001
            public const int AddCelebrity = 2130903041;
            
            // aapt resource value: 0x7f030002
            public const int AddingCast = 2130903042;
            
            // aapt resource value: 0x7f030003
            public const int AddingOnlineVideos = 2130903043;
            
            // aapt resource value: 0x7f030004
            public const int AdPopup = 2130903044;
            
            // aapt resource value: 0x7f030005
            public const int AlarmsAndReminders = 2130903045;
            
            // aapt resource value: 0x7f030006
            public const int AudioNotification = 2130903046;
            
            // aapt resource value: 0x7f030007
            public const int BackAgentError = 2130903047;
            
            // aapt resource value: 0x7f030008
            public const int BackgroundAudio = 2130903048;
            
            // aapt resource value: 0x7f030009
            public const int BloggerListView = 2130903049;
            
            // aapt resource value: 0x7f03000a
            public const int BollywoodDetail_title = 2130903050;
            
            // aapt resource value: 0x7f03000b
            public const int BollywoodFavoriteGridAdapter = 2130903051;
            
            // aapt resource value: 0x7f03000c
            public const int BollywoodMain = 2130903052;
            
            // aapt resource value: 0x7f03000d
            public const int CreateVideoMixs = 2130903053;
            
            // aapt resource value: 0x7f03000e
            public const int CreateWebTile = 2130903054;
            
            // aapt resource value: 0x7f03000f
            public const int CustomBookMarkList = 2130903055;
            
            // aapt resource value: 0x7f030010
            public const int CustomLinkView = 2130903056;
            
            // aapt resource value: 0x7f030011
            public const int CustomListView = 2130903057;
            
            // aapt resource value: 0x7f030012
            public const int CustomListViewForWebMedia = 2130903058;
            
            // aapt resource value: 0x7f030013
            public const int CustomMenuView = 2130903059;
            
            // aapt resource value: 0x7f030014
            public const int CustomOnlineImages = 2130903060;
            
            // aapt resource value: 0x7f030015
            public const int CustomWedLinks = 2130903061;
            
            // aapt resource value: 0x7f030016
            public const int Detail = 2130903062;
            
            // aapt resource value: 0x7f030017
            public const int Detail_title = 2130903063;
            
            // aapt resource value: 0x7f030018
            public const int DetailTab = 2130903064;
            
            // aapt resource value: 0x7f030019
            public const int FacebookListView = 2130903065;
            
            // aapt resource value: 0x7f03001a
            public const int GalleryFullImage = 2130903066;
            
            // aapt resource value: 0x7f03001b
            public const int GalleryFullImageView = 2130903067;
            
            // aapt resource value: 0x7f03001c
            public const int GridViewCell = 2130903068;
            
            // aapt resource value: 0x7f03001d
            public const int HelpMenu = 2130903069;
            
            // aapt resource value: 0x7f03001e
            public const int intercept_suggestion_layout = 2130903070;
            
            // aapt resource value: 0x7f03001f
            public const int kidsmenu = 2130903071;
            
            // aapt resource value: 0x7f030020
            public const int KidsTvCustomLinkView = 2130903072;
            
            // aapt resource value: 0x7f030021
            public const int KidsTVCustomListView = 2130903073;
            
            // aapt resource value: 0x7f030022
            public const int KidsTVCustomMenuView = 2130903074;
            
            // aapt resource value: 0x7f030023
            public const int KidsTVHelpMenu = 2130903075;
            
            // aapt resource value: 0x7f030024
            public const int KidsTvRecentShowList = 2130903076;
            
            // aapt resource value: 0x7f030025
            public const int KidsTVShowCastView = 2130903077;
            
            // aapt resource value: 0x7f030026
            public const int KidsTvShowListView = 2130903078;
            
            // aapt resource value: 0x7f030027
            public const int KidsTVTopRatedGrid = 2130903079;
            
            // aapt resource value: 0x7f030028
            public const int KidzAdapter = 2130903080;
            
            // aapt resource value: 0x7f030029
            public const int Main = 2130903081;
            
            // aapt resource value: 0x7f03002a
            public const int media_controller = 2130903082;
            
            // aapt resource value: 0x7f03002b
            public const int menu = 2130903083;
            
            // aapt resource value: 0x7f03002c
            public const int Menu_AddCast = 2130903084;
            
            // aapt resource value: 0x7f03002d
            public const int Menu_AddCelebrity = 2130903085;
            
            // aapt resource value: 0x7f03002e
            public const int MsnDescription = 2130903086;
            
            // aapt resource value: 0x7f03002f
            public const int OnlineShare = 2130903087;
            
            // aapt resource value: 0x7f030030
            public const int personBiographyTablet = 2130903088;
            
            // aapt resource value: 0x7f030031
            public const int PhoneMenu = 2130903089;
            
            // aapt resource value: 0x7f030032
            public const int PlaymixVideos = 2130903090;
            
            // aapt resource value: 0x7f030033
            public const int progressdialog = 2130903091;
            
            // aapt resource value: 0x7f030034
            public const int QuestionsPopup = 2130903092;
            
            // aapt resource value: 0x7f030035
            public const int QuizNextQuestionlist = 2130903093;
            
            // aapt resource value: 0x7f030036
            public const int RecentShowList = 2130903094;
            
            // aapt resource value: 0x7f030037
            public const int RecentShowListDownload = 2130903095;
            
            // aapt resource value: 0x7f030038
            public const int search = 2130903096;
            
            // aapt resource value: 0x7f030039
            public const int search_icon_actionview = 2130903097;
            
            // aapt resource value: 0x7f03003a
            public const int search_title = 2130903098;
            
            // aapt resource value: 0x7f03003b
            public const int Searchhh = 2130903099;
            
            // aapt resource value: 0x7f03003c
            public const int SearchMenuLayout = 2130903100;
            
            // aapt resource value: 0x7f03003d
            public const int searchTabLayout = 2130903101;
            
            // aapt resource value: 0x7f03003e
            public const int SendMail = 2130903102;
            
            // aapt resource value: 0x7f03003f
            public const int Settings = 2130903103;
            
            // aapt resource value: 0x7f030040
            public const int ShowAuido = 2130903104;
            
            // aapt resource value: 0x7f030041
            public const int ShowCast = 2130903105;
            
            // aapt resource value: 0x7f030042
            public const int ShowCastView = 2130903106;
            
            // aapt resource value: 0x7f030043
            public const int ShowDescription = 2130903107;
            
            // aapt resource value: 0x7f030044
            public const int showFeedBack = 2130903108;
            
            // aapt resource value: 0x7f030045
            public const int showFeedBackAdapter = 2130903109;
            
            // aapt resource value: 0x7f030046
            public const int ShowListView = 2130903110;
            
            // aapt resource value: 0x7f030047
            public const int ShowPersonDescription = 2130903111;
            
            // aapt resource value: 0x7f030048
            public const int ShowPersonGallery = 2130903112;
            
            // aapt resource value: 0x7f030049
            public const int ShowPersonImageView = 2130903113;
            
            // aapt resource value: 0x7f03004a
            public const int ShowQuizDetail = 2130903114;
            
            // aapt resource value: 0x7f03004b
            public const int ShowQuizQuestions = 2130903115;
            
            // aapt resource value: 0x7f03004c
            public const int ShowQuizResult = 2130903116;
            
            // aapt resource value: 0x7f03004d
            public const int ShowQuizResultReview = 2130903117;
            
            // aapt resource value: 0x7f03004e
            public const int ShowVideoAdapter = 2130903118;
            
            // aapt resource value: 0x7f03004f
            public const int ShowWebView = 2130903119;
            
            // aapt resource value: 0x7f030050
            public const int SocialCelebrities = 2130903120;
            
            // aapt resource value: 0x7f030051
            public const int StoryDetails = 2130903121;
            
            // aapt resource value: 0x7f030052
            public const int StoryPage = 2130903122;
            
            // aapt resource value: 0x7f030053
            public const int StoryReading = 2130903123;
            
            // aapt resource value: 0x7f030054
            public const int tab_layout = 2130903124;
            
            // aapt resource value: 0x7f030055
            public const int TabGrid = 2130903125;
            
            // aapt resource value: 0x7f030056
            public const int TabGridEmpty = 2130903126;
            
            // aapt resource value: 0x7f030057
            public const int TopRatedGrid = 2130903127;
            
            // aapt resource value: 0x7f030058
            public const int TopratedShowList = 2130903128;
            
            // aapt resource value: 0x7f030059
            public const int TopratedShowLists = 2130903129;
            
            // aapt resource value: 0x7f03005a
            public const int TwitterListView = 2130903130;
            
            // aapt resource value: 0x7f03005b
            public const int VideoCustomLinkView = 2130903131;
            
            // aapt resource value: 0x7f03005c
            public const int VideoGameDetail = 2130903132;
            
            // aapt resource value: 0x7f03005d
            public const int VideoMix_Detail_Menu = 2130903133;
            
            // aapt resource value: 0x7f03005e
            public const int videoplayer = 2130903134;
            
            // aapt resource value: 0x7f03005f
            public const int Web_BrowseFile_menu = 2130903135;
            
            // aapt resource value: 0x7f030060
            public const int webmedia = 2130903136;
            
            // aapt resource value: 0x7f030061
            public const int webmedia_edittext = 2130903137;
            
            // aapt resource value: 0x7f030062
            public const int webmedia_title = 2130903138;
            
            // aapt resource value: 0x7f030063
            public const int WebView = 2130903139;
            
            // aapt resource value: 0x7f030064
            public const int window_title = 2130903140;
            
            // aapt resource value: 0x7f030065
            public const int Windows_SearchIcon = 2130903141;
            
            // aapt resource value: 0x7f030066
            public const int YoutubeAdPage = 2130903142;
            
            // aapt resource value: 0x7f030067
            public const int YouTubePlayer = 2130903143;
            
            // aapt resource value: 0x7f030068
            public const int MovieList = 2130903144;
            
            // aapt resource value: 0x7f030069
            public const int TabCell = 2130903145;
            
            static Layout() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Layout() {
            }
        }
        
        public class Menu {
            
            // aapt resource value: 0x7f090000
            public const int menu = 2131296256;
            
            // aapt resource value: 0x7f090001
            public const int popup_menu = 2131296257;
            
            // aapt resource value: 0x7f090002
            public const int MenuChannels = 2131296258;
            
            static Menu() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Menu() {
            }
        }
        
        public class Raw {
            
            // aapt resource value: 0x7f040000
            public const int gtm_analytics = 2130968576;
            
            static Raw() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Raw() {
            }
        }
        
        public class String {
            
            // aapt resource value: 0x7f060064
            public const int AdRotator = 2131099748;
            
            // aapt resource value: 0x7f060041
            public const int AdVisible = 2131099713;
            
            // aapt resource value: 0x7f06000a
            public const int ApplicationName = 2131099658;
            
            // aapt resource value: 0x7f06005f
            public const int AudioApp = 2131099743;
            
            // aapt resource value: 0x7f060052
            public const int AudioPivotTitle = 2131099730;
            
            // aapt resource value: 0x7f060038
            public const int CastDetailPageName = 2131099704;
            
            // aapt resource value: 0x7f06003e
            public const int CategoryPvt = 2131099710;
            
            // aapt resource value: 0x7f060045
            public const int CheckDetail = 2131099717;
            
            // aapt resource value: 0x7f06005b
            public const int ContextMenu = 2131099739;
            
            // aapt resource value: 0x7f06001f
            public const int CreateVideoMixClose = 2131099679;
            
            // aapt resource value: 0x7f06001d
            public const int CreateVideoMixDescrption = 2131099677;
            
            // aapt resource value: 0x7f06001b
            public const int CreateVideoMixHeaderTitle = 2131099675;
            
            // aapt resource value: 0x7f06001e
            public const int CreateVideoMixSave = 2131099678;
            
            // aapt resource value: 0x7f06001c
            public const int CreateVideoMixeTitle = 2131099676;
            
            // aapt resource value: 0x7f060067
            public const int CricketDetail = 2131099751;
            
            // aapt resource value: 0x7f060048
            public const int CricketDetails = 2131099720;
            
            // aapt resource value: 0x7f060018
            public const int DetailHeaderTitleFont = 2131099672;
            
            // aapt resource value: 0x7f060039
            public const int DetailPage = 2131099705;
            
            // aapt resource value: 0x7f060036
            public const int DetailPageName = 2131099702;
            
            // aapt resource value: 0x7f060061
            public const int DownloadPeople = 2131099745;
            
            // aapt resource value: 0x7f060062
            public const int DownloadShow = 2131099746;
            
            // aapt resource value: 0x7f06003a
            public const int FavoritePageName = 2131099706;
            
            // aapt resource value: 0x7f060017
            public const int HeaderTitleFont = 2131099671;
            
            // aapt resource value: 0x7f060016
            public const int HeaderTitleFontColor = 2131099670;
            
            // aapt resource value: 0x7f060009
            public const int Hello = 2131099657;
            
            // aapt resource value: 0x7f06003c
            public const int HistoryPageName = 2131099708;
            
            // aapt resource value: 0x7f060037
            public const int LiricsDetailPageName = 2131099703;
            
            // aapt resource value: 0x7f060053
            public const int LiricsPivotTitle = 2131099731;
            
            // aapt resource value: 0x7f060060
            public const int LoadAudioApp = 2131099744;
            
            // aapt resource value: 0x7f060019
            public const int MessageTextColor = 2131099673;
            
            // aapt resource value: 0x7f060065
            public const int PeopleInsertLimit = 2131099749;
            
            // aapt resource value: 0x7f06003b
            public const int PersonGalleryPopupPage = 2131099707;
            
            // aapt resource value: 0x7f060032
            public const int Primarypeoplefromblog = 2131099698;
            
            // aapt resource value: 0x7f060031
            public const int Primaryshowsfromblog = 2131099697;
            
            // aapt resource value: 0x7f060035
            public const int RingTonePageName = 2131099701;
            
            // aapt resource value: 0x7f060034
            public const int Secondarypeoplefromblog = 2131099700;
            
            // aapt resource value: 0x7f060033
            public const int Secondaryshowsfromblog = 2131099699;
            
            // aapt resource value: 0x7f060063
            public const int SettingsUrl = 2131099747;
            
            // aapt resource value: 0x7f06005e
            public const int ShowParentalControl = 2131099742;
            
            // aapt resource value: 0x7f06005c
            public const int ShowUpgradePage = 2131099740;
            
            // aapt resource value: 0x7f060066
            public const int ShowsInsertLimit = 2131099750;
            
            // aapt resource value: 0x7f060012
            public const int TabColor = 2131099666;
            
            // aapt resource value: 0x7f060013
            public const int TabSelectedColor = 2131099667;
            
            // aapt resource value: 0x7f060010
            public const int TextColor = 2131099664;
            
            // aapt resource value: 0x7f06000e
            public const int TextFont = 2131099662;
            
            // aapt resource value: 0x7f06000f
            public const int TextFontColor = 2131099663;
            
            // aapt resource value: 0x7f06000d
            public const int TextFontType = 2131099661;
            
            // aapt resource value: 0x7f060011
            public const int TextSelectedColor = 2131099665;
            
            // aapt resource value: 0x7f060015
            public const int TitleFont = 2131099669;
            
            // aapt resource value: 0x7f06005d
            public const int UpgradePageMessage = 2131099741;
            
            // aapt resource value: 0x7f06005a
            public const int VideoTitleName = 2131099738;
            
            // aapt resource value: 0x7f060002
            public const int accept = 2131099650;
            
            // aapt resource value: 0x7f060030
            public const int app_id = 2131099696;
            
            // aapt resource value: 0x7f06002f
            public const int app_name = 2131099695;
            
            // aapt resource value: 0x7f060007
            public const int auth_google_play_services_client_facebook_display_name = 2131099655;
            
            // aapt resource value: 0x7f060006
            public const int auth_google_play_services_client_google_display_name = 2131099654;
            
            // aapt resource value: 0x7f06002c
            public const int cancelled = 2131099692;
            
            // aapt resource value: 0x7f06003f
            public const int castpnm = 2131099711;
            
            // aapt resource value: 0x7f060008
            public const int common_google_play_services_unknown_issue = 2131099656;
            
            // aapt resource value: 0x7f060005
            public const int create_calendar_message = 2131099653;
            
            // aapt resource value: 0x7f060004
            public const int create_calendar_title = 2131099652;
            
            // aapt resource value: 0x7f060003
            public const int decline = 2131099651;
            
            // aapt resource value: 0x7f060014
            public const int divider = 2131099668;
            
            // aapt resource value: 0x7f060046
            public const int dtailcast = 2131099718;
            
            // aapt resource value: 0x7f060040
            public const int dtailchapter = 2131099712;
            
            // aapt resource value: 0x7f060049
            public const int dtailcheat = 2131099721;
            
            // aapt resource value: 0x7f06003d
            public const int dtailsongs = 2131099709;
            
            // aapt resource value: 0x7f060029
            public const int error = 2131099689;
            
            // aapt resource value: 0x7f060020
            public const int error_player = 2131099680;
            
            // aapt resource value: 0x7f060026
            public const int exception = 2131099686;
            
            // aapt resource value: 0x7f060047
            public const int filmography = 2131099719;
            
            // aapt resource value: 0x7f06000c
            public const int hello = 2131099660;
            
            // aapt resource value: 0x7f06002b
            public const int hello_user = 2131099691;
            
            // aapt resource value: 0x7f06000b
            public const int library_name = 2131099659;
            
            // aapt resource value: 0x7f060057
            public const int misappid = 2131099735;
            
            // aapt resource value: 0x7f060056
            public const int misuid = 2131099734;
            
            // aapt resource value: 0x7f060059
            public const int mln = 2131099737;
            
            // aapt resource value: 0x7f060043
            public const int movies = 2131099715;
            
            // aapt resource value: 0x7f060021
            public const int no_friends_selected = 2131099681;
            
            // aapt resource value: 0x7f060022
            public const int no_place_selected = 2131099682;
            
            // aapt resource value: 0x7f060025
            public const int ok = 2131099685;
            
            // aapt resource value: 0x7f06002d
            public const int permission_not_granted = 2131099693;
            
            // aapt resource value: 0x7f060027
            public const int photo_post = 2131099687;
            
            // aapt resource value: 0x7f060024
            public const int pick_seattle_place = 2131099684;
            
            // aapt resource value: 0x7f060054
            public const int prmh = 2131099732;
            
            // aapt resource value: 0x7f060055
            public const int productid = 2131099733;
            
            // aapt resource value: 0x7f06001a
            public const int publisherId = 2131099674;
            
            // aapt resource value: 0x7f060051
            public const int pvtFHStitlesFour = 2131099729;
            
            // aapt resource value: 0x7f06004e
            public const int pvtFHStitlesOne = 2131099726;
            
            // aapt resource value: 0x7f060050
            public const int pvtFHStitlesThree = 2131099728;
            
            // aapt resource value: 0x7f06004f
            public const int pvtFHStitlesTwo = 2131099727;
            
            // aapt resource value: 0x7f06004b
            public const int pvtTitleOne = 2131099723;
            
            // aapt resource value: 0x7f06004c
            public const int pvtTitleThree = 2131099724;
            
            // aapt resource value: 0x7f06004d
            public const int pvtTitleTwo = 2131099725;
            
            // aapt resource value: 0x7f06004a
            public const int pvtitmSongsTitle = 2131099722;
            
            // aapt resource value: 0x7f060044
            public const int ratingsongs = 2131099716;
            
            // aapt resource value: 0x7f060058
            public const int readMore = 2131099736;
            
            // aapt resource value: 0x7f060042
            public const int songs = 2131099714;
            
            // aapt resource value: 0x7f060028
            public const int status_update = 2131099688;
            
            // aapt resource value: 0x7f060001
            public const int store_picture_message = 2131099649;
            
            // aapt resource value: 0x7f060000
            public const int store_picture_title = 2131099648;
            
            // aapt resource value: 0x7f06002a
            public const int success = 2131099690;
            
            // aapt resource value: 0x7f06002e
            public const int successfully_posted_post = 2131099694;
            
            // aapt resource value: 0x7f060023
            public const int you_picked = 2131099683;
            
            // aapt resource value: 0x7f060068
            public const int mainTabviewFontPath = 2131099752;
            
            // aapt resource value: 0x7f060069
            public const int mainTabviewNotSelectedText = 2131099753;
            
            // aapt resource value: 0x7f06006a
            public const int mainTabviewSelectedText = 2131099754;
            
            // aapt resource value: 0x7f06006b
            public const int mainTabviewViewNotSelected = 2131099755;
            
            // aapt resource value: 0x7f06006c
            public const int mainTabviewViewSelected = 2131099756;
            
            // aapt resource value: 0x7f06006d
            public const int TwitterConsumerKey = 2131099757;
            
            // aapt resource value: 0x7f06006e
            public const int TwitterConsumerSecret = 2131099758;
            
            static String() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private String() {
            }
        }
        
        public class Style {
            
            // aapt resource value: 0x7f050008
            public const int CustomTheme = 2131034120;
            
            // aapt resource value: 0x7f050009
            public const int CustomWindowTitleBackground = 2131034121;
            
            // aapt resource value: 0x7f050000
            public const int Theme_IAPTheme = 2131034112;
            
            // aapt resource value: 0x7f050006
            public const int Theme_Splash = 2131034118;
            
            // aapt resource value: 0x7f050007
            public const int TitleTheme = 2131034119;
            
            // aapt resource value: 0x7f050005
            public const int intercept_suggestion_background = 2131034117;
            
            // aapt resource value: 0x7f050002
            public const int intercept_suggestion_commentstyle = 2131034114;
            
            // aapt resource value: 0x7f050003
            public const int intercept_suggestion_donebuttonstyle = 2131034115;
            
            // aapt resource value: 0x7f050001
            public const int intercept_suggestion_headerstyle = 2131034113;
            
            // aapt resource value: 0x7f050004
            public const int intercept_suggestion_idstyle = 2131034116;
            
            static Style() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Style() {
            }
        }
        
        public class Styleable {
            
            public static int[] AdsAttrs = new int[] {
                    2130771968,
                    2130771969,
                    2130771970};
            
            // aapt resource value: 0
            public const int AdsAttrs_adSize = 0;
            
            // aapt resource value: 1
            public const int AdsAttrs_adSizes = 1;
            
            // aapt resource value: 2
            public const int AdsAttrs_adUnitId = 2;
            
            public static int[] LoadingImageView = new int[] {
                    2130771971,
                    2130771972,
                    2130771973};
            
            // aapt resource value: 2
            public const int LoadingImageView_circleCrop = 2;
            
            // aapt resource value: 1
            public const int LoadingImageView_imageAspectRatio = 1;
            
            // aapt resource value: 0
            public const int LoadingImageView_imageAspectRatioAdjust = 0;
            
            static Styleable() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Styleable() {
            }
        }
    }
}
#pragma warning restore 1591
