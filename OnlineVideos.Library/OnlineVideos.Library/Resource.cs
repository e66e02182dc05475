#pragma warning disable 1591

namespace Common.Libary {
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
        
        static Resource() {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
        
        public partial class String {
            
            public static int AdRotator;
            public static int AdVisible;
            public static int ApplicationName;
            public static int AudioApp;
            public static int AudioPivotTitle;
            public static int CastDetailPageName;
            public static int castpnm;
            public static int CategoryPvt;
            public static int CheckDetail;
            public static int ContextMenu;
            public static int CricketDetail;
            public static int CricketDetails;
            public static int DetailPage;
            public static int DetailPageName;
            public static int DownloadPeople;
            public static int DownloadShow;
            public static int dtailcast;
            public static int dtailchapter;
            public static int dtailcheat;
            public static int dtailsongs;
            public static int FavoritePageName;
            public static int filmography;
            public static int Hello;
            public static int hello;
            public static int HistoryPageName;
            public static int LiricsDetailPageName;
            public static int LiricsPivotTitle;
            public static int LoadAudioApp;
            public static int misappid;
            public static int misuid;
            public static int mln;
            public static int movies;
            public static int PeopleInsertLimit;
            public static int PersonGalleryPopupPage;
            public static int Primarypeoplefromblog;
            public static int Primaryshowsfromblog;
            public static int prmh;
            public static int productid;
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
            public static int UpgradePageMessage;
            public static int VideoTitleName;
            
            static String() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private String() {
            }
        }
    }
}

namespace OnlineVideos.Library {
	
	// The same names as Common.Libary's Resource: the designer assigns both, and these are that class's fields.
	public partial class Resource : global::Common.Libary.Resource {
	}
}
