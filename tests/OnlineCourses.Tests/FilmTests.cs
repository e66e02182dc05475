/*
 * Drives a simulated device through text commands and checks the screen dumps it returns for the
 * film, show, favourites, history, search and download screens. Each test starts a fresh device
 * under an app label, seeds the same small set of films through InsertFilms, then sends commands
 * such as "launch", "tab", "item", "hold", "choose", "tap", "wait" and "back" and asserts on the
 * text that comes back. The download tests serve a fake watch page and video file through Site, so
 * saved files can be read back from the device's Documents folder. The label changes which screens
 * and tabs appear, as the differing tab assertions show.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace OnlineCourses.Tests
{
    // The film and show screens of the family's apps (--label), on films the test inserts.
    public class FilmTests
    {
        // Film 10 (Hindi, category 20) with two chapters, two songs, two audios and two cast members;
        // film 11 in category 19 (Tamil) and film 12 in category 18 (Telugu).
        static void InsertFilms(FreshDevice phone)
        {
            // The using declaration disposes this connection when the method ends, after all seed
            // inserts have run on it.
            using var db = phone.Db();
            // Rows are inserted by position, so each value must follow the table's column order;
            // the parenthesised part of the first film's description is what a later assertion
            // expects to see removed.
            db.Execute("insert into ShowList values (10,'Monsoon Wedding Dance','A family comedy','A wedding (in Delhi) brings the family together.',4,'2001-08-30','monsoon.jpg','Hindi'),"
                + "(11,'Coastal Express','Road film','Two strangers on a train.',3,'2013-08-09','coastal.jpg','Tamil'),"
                + "(12,'Hyderabad Blues Again','Drama','Back home after years.',3.5,'1998-05-01','hyderabad.jpg','Telugu')");
            // Links film 10 to category 20, film 11 to 19 and film 12 to 18; each category screen
            // below is expected to list only its own film.
            db.Execute("insert into CategoriesByShowID values (10,20),(11,19),(12,18)");
            // LinkType decides the tab a link lands on: 'Movies' rows appear on tab 1, 'Video'
            // rows on tab 2 and 'audio' rows on tab 3 of the film screen, each ordered by
            // LinkOrder.
            db.Execute("insert into ShowLinks (ShowID,Title,LinkUrl,LinkType,LinkOrder,Rating) values "
                + "(10,'Part One','film000001','Movies',1,4),(10,'Part Two','film000002','Movies',2,4),"
                + "(10,'Title Song','song000001','Video',1,4),(10,'Dance Number','song000002','Video',2,4),"
                + "(10,'Rain Melody','http://localhost:8080/a1.mp3','audio',1,4),(10,'Night Melody','http://localhost:8080/a2.mp3','audio',2,4)");
            db.Execute("insert into CastProfile (PersonID,Name) values (1,'Asha Rao'),(2,'Vikram Sen')");
            db.Execute("insert into CastRoles values (1,'Actor'),(2,'Actress')");
            // Person 1 gets role 2 and person 2 gets role 1, so on the cast tab row 0 reads "|
            // Actress" and row 1 reads "| Actor".
            db.Execute("insert into ShowCast (ShowID,PersonID,RoleID) values (10,1,2),(10,2,1)");
        }

        /// <summary>
        /// Every test that calls this gets the seeded films; the empty-list test builds its device
        /// without it so its lists stay empty.
        /// </summary>
        static FreshDevice Phone(string label)
        {
            var phone = new FreshDevice();
            phone.Start(label: label);
            InsertFilms(phone);
            return phone;
        }

        [Fact]
        public void TheFiveTabsOfAFilmListItsRows()
        {
            using var phone = Phone("Bollywood Cinema");

            // ShowId and Title are passed as launch extras; ShowId 10 selects the seeded film.
            var screen = phone.Run("launch MovieDetail ShowId=10 Title=Monsoon");
            Assert.Contains("tabs: *[0 Detail] [1 Movie] [2 Video] [3 Audio] [4 Cast]", screen);
            Assert.Contains("TextView #title \"Monsoon Wedding Dance\"", screen);
            // The stored description had a parenthesised phrase; the expected text drops it,
            // leaving the double space where it stood.
            Assert.Contains("TextView #displaydescription \"A wedding  brings the family together.\"", screen);
            // No progress dialog in the dump means loading has finished by the time the screen is
            // returned.
            Assert.DoesNotContain("progress dialog:", screen);
            screen = phone.Run("tab 1");
            Assert.Contains("row 0: Part One", screen);
            Assert.Contains("row 1: Part Two", screen);
            Assert.Contains("row 1: Dance Number", phone.Run("tab 2"));
            screen = phone.Run("tab 3");
            Assert.Contains("row 0: Rain Melody", screen);
            Assert.Contains("row 1: Night Melody", screen);
            screen = phone.Run("tab 4");
            Assert.Contains("row 0: Asha Rao | Actress", screen);
            Assert.Contains("row 1: Vikram Sen | Actor", screen);
            // Checked on the last screen visited, after all tab switches.
            Assert.DoesNotContain("crash:", screen);
        }

        [Fact]
        public void EachCategoryListsItsFilmAndATapOpensIt()
        {
            using var phone = Phone("Bollywood Cinema");

            Assert.Contains("row 0: Hyderabad Blues Again", phone.Run("launch GetTeluguOldHitMovies"));
            Assert.Contains("row 0: Coastal Express", phone.Run("launch GetTamilTopChats"));
            var screen = phone.Run("launch TopChatMovies");
            Assert.Contains("row 0: Monsoon Wedding Dance", screen);
            // Only film 10 is in category 20 here, so the list has exactly one row.
            Assert.DoesNotContain("row 1:", screen);
            screen = phone.Run("item Toprated 0");
            Assert.StartsWith("== MovieDetail", screen);
            Assert.Contains("TextView #Title \"Monsoon Wedding Dance\"", screen);

            // CatId is static and shared by every test, so the finally block puts it back to 0
            // even if an assertion fails.
            Common.Library.Constants.CatId = 20;
            try
            {
                screen = phone.Run("launch OldHitVideos");
                Assert.Contains("row 0: Title Song", screen);
                Assert.Contains("row 1: Dance Number", screen);
                // Tapping row 1 plays the second song by its LinkUrl id.
                Assert.Contains("playing: YouTube song000002", phone.Run("item recent 1"));

                // On a tablet's grid a tap opens one player: Back returns to the grid.
                phone.Run("screen 1600 2560 2");
                phone.Run("launch TopChatVideos");
                Assert.StartsWith("== YoutubePlayer", phone.Run("item gridview 0"));
                // Back landing on the grid shows that the single tap opened only one player.
                Assert.StartsWith("== TopChatVideos", phone.Run("back"));
                using (var db = phone.Db())
                    db.Execute("insert into ShowLinks (ShowID,Title,LinkUrl,LinkType,LinkOrder) values (11,'Coast Song','song000003','Video',1)");
                // The extra Tamil song gives film 11 a Video link, so this grid has a row to tap.
                phone.Run("launch TamilTopSongs");
                Assert.StartsWith("== YoutubePlayer", phone.Run("item gridview 0"));
                Assert.StartsWith("== TamilTopSongs", phone.Run("back"));
            }
            finally { Common.Library.Constants.CatId = 0; }
        }

        [Fact]
        public void APagedListLoadsTheRestOnScrollAndOpensTheShow()
        {
            using var phone = Phone("Bollywood Music");
            // Films 100 to 129 all get rating 1 and the same release date and image, which adds
            // thirty rows to the seeded film.
            using (var db = phone.Db())
                for (int i = 100; i < 130; i++)
                    db.Execute("insert into ShowList (ShowID,Title,Rating,ReleaseDate,TileImage) values (?,?,1,'1990-01-01','f.jpg')", i, "Film " + i);
            using (var db = phone.Db())
                db.Execute("insert into CategoriesByShowID select ShowID, 20 from ShowList where ShowID >= 100");

            var screen = phone.Run("launch OldHitMovies");
            // The first page holds twenty-four rows, rows 0 to 23, with row 23 being film 123.
            Assert.Contains("row 23: Film 123", screen);
            Assert.DoesNotContain("row 24:", screen);
            // Scrolling to position 18 is expected to load the remaining seven rows, ending with
            // film 10 at row 30.
            screen = phone.Run("scroll Toprated 18");
            Assert.Contains("row 30: Monsoon Wedding Dance", screen);
            Assert.DoesNotContain("row 31:", screen);

            screen = phone.Run("item Toprated 30");
            Assert.StartsWith("== ShowDetail", screen);
            // Under this label the show screen has three tabs, not the five of the film screen.
            Assert.Contains("tabs: *[0 detail] [1 audio] [2 cast]", screen);
            Assert.Contains("TextView #title \"Monsoon Wedding Dance\"", screen);
        }

        [Fact]
        public void AKidzTvShowOpensItsVideosAndCharacters()
        {
            using var phone = Phone("Kidz TV");

            var screen = phone.Run("launch TopratedShows");
            // Rows here carry the title and the release date separated by " | ".
            Assert.Contains("row 1: Monsoon Wedding Dance | 2001-08-30", screen);
            screen = phone.Run("item Toprated 1");
            Assert.StartsWith("== ShowDetail", screen);
            Assert.Contains("tabs: *[0 Video] [1 Characters]", screen);
            Assert.Contains("row 0: Title Song", screen);
            Assert.Contains("row 1: Vikram Sen | Actor", phone.Run("tab 1"));

            phone.Run("launch TamilShows");
            screen = phone.Run("item Toprated 0");
            Assert.StartsWith("== ShowDetail", screen);
            Assert.Contains("TextView #Title \"Coastal Express\"", screen);
        }

        [Fact]
        public void AFilmsFavouritesHistoryAndSearch()
        {
            using var phone = Phone("Bollywood Cinema");
            phone.Run("launch MovieDetail ShowId=10 Title=Monsoon");
            // Favourites the whole film; the next steps favourite only its second song, "Dance
            // Number", from the Video tab.
            phone.Run("tap favImageview");
            phone.Run("tab 2");
            phone.Run("hold recent 1");
            phone.Run("choose \"Add to Favorite\"");
            phone.Run("tab 1");
            Assert.Contains("playing: YouTube film000002", phone.Run("item recent 1"));
            Assert.StartsWith("== MovieDetail", phone.Run("back"));
            phone.Run("back");
            phone.Run("tab 1");

            // Menu item 0 opens favourites, which lists the favourited film on the Movies tab.
            var screen = phone.Run("item menu 0");
            Assert.StartsWith("== MovieFavorites", screen);
            Assert.Contains("tabs: *[0 Movies] [1 Songs] [2 Audios]", screen);
            Assert.Contains("row 0: Monsoon Wedding Dance", screen);
            screen = phone.Run("tab 1");
            Assert.Contains("row 0: Dance Number", screen);
            // Only the one held song was favourited, so the Songs tab has a single row.
            Assert.DoesNotContain("row 1:", screen);
            phone.Run("back");

            screen = phone.Run("item menu 1");
            Assert.StartsWith("== MoviesHistory", screen);
            Assert.Contains("row 0: Monsoon Wedding Dance", screen);
            phone.Run("back");

            phone.Run("menu");
            phone.Run("choose \"Search\"");
            phone.Run("type txtSearch wedding");
            screen = phone.Run("tap imgSearch");
            // Search results open inside a tab activity rather than as a new screen.
            Assert.Contains("-- tab activity: MoviesSearch", screen);
            Assert.Contains("row 0: Monsoon Wedding Dance", screen);
            Assert.DoesNotContain("row 1:", screen);
            screen = phone.Run("item recent 0");
            Assert.StartsWith("== MovieDetail", screen);
            Assert.Contains("TextView #Title \"Monsoon Wedding Dance\"", screen);
        }

        // Film 10's two songs made favourites, on the favourites' Songs tab.
        static void FavouriteBothSongs(FreshDevice phone)
        {
            // Favourites both Video links of film 10, then opens favourites on the Songs tab, the
            // only tab whose options menu shows the Save item.
            phone.Run("launch MovieDetail ShowId=10 Title=Monsoon");
            phone.Run("tab 2");
            phone.Run("hold recent 0");
            phone.Run("choose \"Add to Favorite\"");
            phone.Run("hold recent 1");
            phone.Run("choose \"Add to Favorite\"");
            phone.Run("launch MovieFavorites");
            phone.Run("tab 1");
        }

        [Fact]
        public void TheFavouritesMenuDownloadsEachPendingVideo()
        {
            // The watch page is JSON whose format url points at song.mp4, which serves the text
            // "video", so every download saves the same bytes.
            using var web = new Site(("www.youtube.com/watch", "{\"formats\":[{\"url\":\"http://localhost:8080/song.mp4\"}]}"), ("song.mp4", "video"));
            using var phone = Phone("Bollywood Cinema");
            FavouriteBothSongs(phone);

            Assert.Contains("menu: [Save]", phone.Run("menu"));
            phone.Run("choose \"Save\"");
            // Waiting lets the asynchronous page and data downloads finish before the files are
            // read.
            var screen = phone.Run("wait 1");

            var documents = Path.Combine(phone.DataDir, "Documents");
            // Each file is named after its favourite's title plus ".mp4".
            Assert.Equal("video", File.ReadAllText(Path.Combine(documents, "Title Song.mp4")));
            Assert.Equal("video", File.ReadAllText(Path.Combine(documents, "Dance Number.mp4")));
            Assert.Contains("row 1: Dance Number", screen);
            // No hidden delete icon remains, so both rows count as downloaded.
            Assert.DoesNotContain("ImageView #imageview2 (invisible)", screen);
        }

        // Which icon each favourite's row shows: its video's download or its delete.
        static string Icons(string screen) => string.Join(" ", Regex.Matches(screen, @"#imageview([12])(?! \(invisible\))").Select(m => m.Groups[1].Value == "1" ? "download" : "delete"));

        [Fact]
        public void EachFavouritesRowDeletesAndDownloadsItsOwnVideo()
        {
            using var web = new Site(("www.youtube.com/watch", "{\"formats\":[{\"url\":\"http://localhost:8080/song.mp4\"}]}"), ("song.mp4", "video"));
            using var phone = Phone("Bollywood Cinema");
            FavouriteBothSongs(phone);
            phone.Run("menu");
            phone.Run("choose \"Save\"");
            var screen = phone.Run("wait 1");
            var documents = Path.Combine(phone.DataDir, "Documents");

            // Deleting the first row's file turns its icon back to download while the second row
            // keeps delete.
            screen = phone.Run("tap " + Site.Number(screen, "#imageview2", 0));
            Assert.Equal("download delete", Icons(screen));
            // Downloading the first row again restores its file and its delete icon.
            screen = phone.Run("tap " + Site.Number(screen, "#imageview1", 0));
            Assert.Equal("delete delete", Icons(phone.Run("wait 1")));
            Assert.True(File.Exists(Path.Combine(documents, "Title Song.mp4")));

            // A second download runs only its own row's save.
            screen = phone.Run("tap " + Site.Number(screen, "#imageview2", 0));
            // With both files deleted, both rows show download.
            screen = phone.Run("tap " + Site.Number(screen, "#imageview2", 1));
            Assert.Equal("download download", Icons(screen));
            // Downloading only the second row must change only that row; the first row's file
            // staying absent shows each download saves to its own row.
            phone.Run("tap " + Site.Number(screen, "#imageview1", 1));
            Assert.Equal("download delete", Icons(phone.Run("wait 1")));
            Assert.False(File.Exists(Path.Combine(documents, "Title Song.mp4")));
        }

        [Fact]
        public void AFavouriteThatFailsToDownloadStaysPendingAndItsDialogCloses()
        {
            using var web = new Site(("www.youtube.com/watch", "{\"formats\":[{\"url\":\"http://localhost:8080/song.mp4\"}]}"), ("song.mp4", "video"));
            using var phone = Phone("Bollywood Cinema");
            FavouriteBothSongs(phone);
            // The file can't be written where a folder of its name stands.
            var blocked = Directory.CreateDirectory(Path.Combine(phone.DataDir, "Documents", "Title Song.mp4"));
            phone.Run("menu");
            phone.Run("choose \"Save\"");
            // A folder with the file's name makes the first write fail, so that row stays pending
            // while the second succeeds.
            var screen = phone.Run("wait 1");
            Assert.Equal("download delete", Icons(screen));

            screen = phone.Run("tap " + Site.Number(screen, "#imageview1", 0));
            screen = phone.Run("wait 1");
            Assert.Equal("download delete", Icons(screen));
            using (var db = phone.Db())
                Assert.NotEqual("1", db.ExecuteScalar<string>("select DownloadStatus from ShowLinks where Title = 'Title Song'"));
            Assert.DoesNotContain("progress dialog:", screen);

            blocked.Delete();
            // With the folder gone, the watch page now points at gone.mp4, which Site does not
            // serve, so the data download fails instead.
            web.Page("www.youtube.com/watch", "{\"formats\":[{\"url\":\"http://localhost:8080/gone.mp4\"}]}");
            screen = phone.Run("tap " + Site.Number(screen, "#imageview1", 0));
            Assert.DoesNotContain("progress dialog:", phone.Run("wait 1"));
            // A page with no stream address fails earlier, before any data download, and the row
            // still stays pending.
            web.Page("www.youtube.com/watch", "<html>This video is unavailable.</html>");
            phone.Run("tap " + Site.Number(screen, "#imageview1", 0));
            screen = phone.Run("wait 1");
            Assert.DoesNotContain("progress dialog:", screen);
            Assert.Equal("download delete", Icons(screen));
        }

        [Fact]
        public void EmptyListsSayNoMoviesAvailable()
        {
            // Built without InsertFilms, so every list is empty.
            using var phone = new FreshDevice();
            phone.Start(label: "Bollywood Cinema");

            // Show 1 has no links, so the Movie tab has nothing to list.
            phone.Run("launch MovieDetail ShowId=1 Title=C#");
            Assert.Contains("TextView #textview \"No Movies available\"", phone.Run("tab 1"));
            Assert.Contains("TextView \"No movies available\"", phone.Run("launch TopChatMovies"));
            phone.Run("back");
            phone.Run("back");
            phone.Run("tab 1");
            // Favourites are empty too, so its first tab shows the no-movies text.
            Assert.Contains("TextView #textview \"No movies available\"", phone.Run("item menu 0"));
        }
    }
}
