/*
 * Drives the Video Mix app end to end on a FreshDevice through text commands passed to Run. Each
 * command returns the resulting screen print, and the asserts search that print for rows, toasts,
 * popups, crash lines and the current activity header, which starts with "==". A Site serves web
 * content: each Page call maps a host path to a body. Tests seed the app's database through Db
 * before they launch screens that read those rows. Steps that tap or type into a view look up its
 * number with Site.Number in the latest print instead of fixing it in advance.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace OnlineCourses.Tests
{
    // The video-mix app (label "Video Mix"): a mix made from a scanned page, the clip editor, the shared mixes.
    public class VideoMixTests
    {
        /// <summary>
        /// Scans a page, saves its two media links into a titled mix, trims one clip from each and
        /// plays the mix back in order.
        /// </summary>
        [Fact]
        public void AMixMadeFromAScannedPageIsPlayedClipByClip()
        {
            using var site = new Site();
            // The page holds one media link as an anchor and one as a video tag, so the browse
            // screen finds two items to pick.
            site.Page("www.c-sharpcorner.com/Videos/index.html", "<a href=\"http://media.example/clips/salsa.mp4\" >Salsa</a> <video src=\"http://media.example/clips/tango.mp4\" ></video>");
            using var phone = new FreshDevice();
            phone.Start(label: "Video Mix");

            var screen = phone.Run("tab 1");
            Assert.Contains("row 5: Create Video Mix", screen);
            Assert.Contains("row 6: Online Share", screen);
            screen = phone.Run("item menu 5");
            // The save button's number is read once and reused. The first tap has no title, so it
            // only raises a toast and a popup. The second tap comes after typing into the popup's
            // empty EditText and opens the web search.
            var save = Site.Number(screen, "image=saveappbar");
            screen = phone.Run("tap " + save);
            Assert.Contains("toast: Please Enter Title", screen);
            Assert.Contains("popup:", screen);
            phone.Run("type " + Site.Number(screen, "EditText []") + " Dance Mix");
            Assert.StartsWith("== WebMediaSearch", phone.Run("tap " + save));

            phone.Run("type autoCompleteTextView1 www.c-sharpcorner.com/Videos");
            // The first button tap echoes the typed address with the http scheme in front. The
            // second tap opens the browse screen.
            Assert.Contains("url=http://www.c-sharpcorner.com/Videos", phone.Run("tap button"));
            screen = phone.Run("tap button");
            Assert.StartsWith("== WebMediaBrowseFiles", screen);
            Assert.Contains("tabs: *[0 video] [1 link]", screen);
            // Both checkboxes come from the same print, as matches 0 and 1 of lines holding the
            // mark, so the selection is salsa and then tango.
            phone.Run("tap " + Site.Number(screen, "CheckBox #checkbox", 0));
            phone.Run("tap " + Site.Number(screen, "CheckBox #checkbox", 1));
            phone.Run("menu");
            screen = phone.Run("choose \"Save\"");
            Assert.StartsWith("== VideoMixDetails", screen);
            Assert.Contains("TextView #Title \"Dance Mix\"", screen);
            Assert.Contains("row 0: salsa.mp4", screen);
            Assert.Contains("row 1: tango.mp4", screen);
            // Saving the same selection again adds none of its links twice.
            phone.Run("back");
            phone.Run("menu");
            screen = phone.Run("choose \"Save\"");
            Assert.Contains("row 1: tango.mp4", screen);
            Assert.DoesNotContain("row 2:", screen);

            // Rows 0 and 1 each open in the clip editor and get one clip of about three seconds
            // between the start and end taps. Without a clip, save would ask for some, as the next
            // test shows.
            foreach (var row in new[] { "0", "1" })
            {
                Assert.StartsWith("== mixActivity", phone.Run("item recent " + row));
                phone.Run("tap _startimageButton");
                phone.Run("wait 3");
                phone.Run("tap _endimageButton");
                Assert.Contains("toast: Video Mix Successfully Saved", phone.Run("tap _saveimageButton"));
                phone.Run("back");
            }

            phone.Run("menu");
            screen = phone.Run("choose \"Play Video Mix\"");
            Assert.StartsWith("== PlayMixVideos", screen);
            // Playback moves on only after the player reports ended and two seconds pass. After
            // the last clip, the app returns to the details screen.
            Assert.Contains("playing: http://media.example/clips/salsa.mp4", screen);
            phone.Run("ended");
            Assert.Contains("playing: http://media.example/clips/tango.mp4", phone.Run("wait 2"));
            phone.Run("ended");
            screen = phone.Run("wait 2");
            Assert.StartsWith("== VideoMixDetails", screen);
            Assert.DoesNotContain("crash:", screen);

            // The mix has no picture (the scanned videos have no thumbnail): a new start lists it by its title.
            phone.Device.Stop();
            // The mix is still listed after the device stops and starts again, so it was stored
            // and not only held on screen.
            screen = phone.Start(label: "Video Mix");
            Assert.Contains("row 3: Dance Mix", screen); // the fixture fails any print with a crash
        }

        /// <summary>
        /// Seeds show 10 with one link, then checks the editor's guard against an empty save, saves
        /// two clips, deletes them, and deletes a clip that is still open.
        /// </summary>
        [Fact]
        public void TheClipEditorSavesTwoClipsDeletesThemAndAsksForSomeFirst()
        {
            using var phone = new FreshDevice();
            phone.Start(label: "Video Mix");
            using (var db = phone.Db())
            {
                // The rows go in after Start and before the launch that reads them, so
                // VideoMixDetails lists warmup.mp4 as row 0.
                db.Execute("insert into ShowList (ShowID, Title) values (10, 'Warm Up Mix')");
                db.Execute("insert into ShowLinks (ShowID, Title, LinkUrl, LinkType, LinkOrder) values (10, 'warmup.mp4', 'http://media.example/clips/warmup.mp4', 'Video', 1)");
            }
            phone.Run("launch VideoMixDetails ShowId=10");
            Assert.Contains("context menu: [Edit Video Title]", phone.Run("hold recent 0"));
            Assert.Contains("popup:", phone.Run("choose \"Edit Video Title\""));
            phone.Run("back");

            var screen = phone.Run("item recent 0");
            Assert.StartsWith("== mixActivity", screen);
            Assert.Contains("playing: http://media.example/clips/warmup.mp4", screen);
            Assert.Contains("toast: Please Add Some video mix", phone.Run("tap _saveimageButton"));
            // Two rounds of start, a 1.2 second wait and end give two clips. Clips then counts
            // show 10's PlayListTable rows to confirm that both reached the database.
            foreach (var clip in new[] { 1, 2 })
            {
                phone.Run("tap _startimageButton");
                phone.Run("wait 1.2");
                phone.Run("tap _endimageButton");
            }
            screen = phone.Run("tap _saveimageButton");
            Assert.Contains("toast: Video Mix Successfully Saved", screen);
            Assert.Contains("row 1: ", screen);
            Assert.Equal(2, Clips(phone));

            // One delete clears the whole list and not only the last clip: no row 0 remains on
            // screen, and the count falls from 2 to 0.
            screen = phone.Run("tap _deleteimageButton");
            Assert.Contains("toast: video mix Successfully deleted", screen);
            Assert.DoesNotContain("row 0:", screen);
            phone.Run("wait 0.5");
            Assert.Equal(0, Clips(phone));

            // A clip started and deleted before its end leaves Start working.
            phone.Run("tap _startimageButton");
            phone.Run("tap _deleteimageButton");
            // Start still adds a row after a clip was deleted before its end tap.
            Assert.Contains("row 0: ", phone.Run("tap _startimageButton"));
        }

        /// <summary>
        /// Two mixes share category 20. Row 1 is Party Mix, so row 0 is Monday Mix. Deleting row 0
        /// from the context menu moves Party Mix up to row 0 and leaves no row 1.
        /// </summary>
        [Fact]
        public void AMixDeletedFromItsCategoryLeavesTheList()
        {
            using var phone = new FreshDevice();
            phone.Start(label: "Video Mix");
            using (var db = phone.Db())
            {
                db.Execute("insert into ShowList (ShowID, Title, Rating, ReleaseDate, TileImage) values (10, 'Monday Mix', 4, '2016-01-01', 'm.jpg'), (11, 'Party Mix', 3, '2016-01-01', 'p.jpg')");
                db.Execute("insert into CategoriesByShowID (ShowID, CatageoryID) values (10, 20), (11, 20)");
            }
            Assert.Contains("row 1: Party Mix", phone.Run("launch OldHitMovies"));

            Assert.Contains("context menu: [Delete Mix]", phone.Run("hold Toprated 0"));
            var screen = phone.Run("choose \"Delete Mix\"");
            Assert.Contains("row 0: Party Mix", screen);
            Assert.DoesNotContain("row 1:", screen);
        }

        /// <summary>
        /// Feed pages play the part of the shared-mix source. The default index gives two posts and
        /// the Dance category gives one. No page is registered for Comedy, so choosing it shows No
        /// Download Mixes.
        /// </summary>
        [Fact]
        public void TheSharedMixesAreListedByCategoryAndSearchedAndDownloaded()
        {
            using var site = new Site();
            site.Page("mixfeed.example/feeds/posts/default/index.html", Site.Feed("Monday Mix", "Party Mix"));
            site.Page("mixfeed.example/feeds/posts/default/-/Dance", Site.Feed("Salsa Night"));
            using var phone = new FreshDevice();
            phone.Start(label: "Video Mix");
            using (var db = phone.Db())
                db.Execute("insert into BlogCategoryTable (BlogCategory, BlogUrl) values ('Dance', 'http://mixfeed.example/feeds/posts/default/-/Dance?'), ('Comedy', 'http://mixfeed.example/feeds/posts/default/-/Comedy?')");
            phone.Run("tab 1");

            var screen = phone.Run("item menu 6");
            Assert.StartsWith("== OnlineShare", screen);
            Assert.Contains("row 0: Monday Mix", screen);
            Assert.Contains("row 1: Party Mix", screen);
            screen = phone.Run("tap " + Site.Number(screen, "EditText [Select Category]"));
            Assert.StartsWith("== VideoMixCategorySpinner", screen);
            Assert.Contains("row 1: Comedy", screen);
            screen = phone.Run("item gridview 1");
            Assert.Contains("EditText [Comedy]", screen);
            Assert.Contains("No Download Mixes", screen);

            // After the choice the field's label reads Comedy, so its number is looked up again in
            // this print under the new label.
            phone.Run("tap " + Site.Number(screen, "EditText [Comedy]"));
            screen = phone.Run("item gridview 0");
            Assert.Contains("EditText [Dance]", screen);
            Assert.Contains("row 0: Salsa Night", screen);
            Assert.DoesNotContain("Monday Mix", screen);

            // The Dance page is replaced before the search. Salsa Basics appearing shows that the
            // search fetches the feed again instead of filtering the posts already on screen.
            site.Page("mixfeed.example/feeds/posts/default/-/Dance", Site.Feed("Salsa Basics"));
            phone.Run("type " + Site.Number(screen, "hint \"Search Mix\"") + " salsa");
            screen = phone.Run("key Enter");
            Assert.Contains("row 0: Salsa Basics", screen);
            Assert.Contains("EditText [salsa]", screen);

            phone.Run("menu");
            phone.Run("choose \"DownLoad Video Mixes\"");
            // Download stores the post as a ShowList row titled Salsa Basics with a ShowLinks row.
            // Its URL is the mp4 that Feed puts in the post's iframe: "Salsa Basics" with the
            // space removed gives SalsaBasics.mp4.
            using (var db = phone.Db())
                Assert.Equal("http://media.example/mixes/SalsaBasics.mp4", db.ExecuteScalar<string>("select l.LinkUrl from ShowList s join ShowLinks l on l.ShowID = s.ShowID where s.Title = 'Salsa Basics'"));
        }

        /// <summary>
        /// The history names show 2, and tapping its entry plays that show's playlist. The show has
        /// two entries, and its first link is skipped.
        /// </summary>
        [Fact]
        public void TheHistoryPlaysTheMixOfTheShowTapped()
        {
            // The first clip of show 2 is a video whose page names no stream: it is passed over.
            using var site = new Site(("www.youtube.com/watch", "<html>This video is unavailable.</html>"));
            using var phone = new FreshDevice();
            phone.Start(label: "Video Mix");
            using (var db = phone.Db())
                db.Execute("insert into PlayListTable (ShowID, LinkUrl, BookMarkNo, StartTime, EndTime) values (1, 'http://media.example/clips/one.mp4', '1.', '00:00:01', '00:00:03'), " +
                    "(2, 'http://www.youtube.com/watch?v=gone', '1.', '00:00:00', '00:00:02'), (2, 'http://media.example/clips/two.mp4', '2.', '00:00:00', '00:00:02')");
            // The history is an XML file in the device's Documents folder, written before the tab
            // opens. Row 0 shows its Title attribute.
            File.WriteAllText(Path.Combine(phone.DataDir, "Documents", "MovieHistory.xml"), "<History><Link ShowID=\"2\" Title=\"Web Design Fundamentals\" LinkUrl=\"webdesign01\" /></History>");
            phone.Run("tab 1");

            var screen = phone.Run("item menu 1");
            Assert.StartsWith("== MovieHistory", screen);
            Assert.Contains("row 0: Web Design Fundamentals", screen);
            screen = phone.Run("item recent 0");
            Assert.StartsWith("== PlayMixVideos", screen);
            // Playback starts at two.mp4. That is show 2's second entry, not show 1's one.mp4 and
            // not the first entry, whose page gives no stream.
            Assert.Contains("playing: http://media.example/clips/two.mp4", screen);
        }

        /// <summary>
        /// Counts the saved clips of show 10 on a fresh connection, which is disposed before the
        /// count is returned.
        /// </summary>
        static int Clips(FreshDevice phone)
        {
            using var db = phone.Db();
            return db.ExecuteScalar<int>("select count(*) from PlayListTable where ShowID = 10");
        }
    }

    partial class Site
    {
        // An RSS feed of mixes, each with its video in the post.
        public static string Feed(params string[] titles) => "<rss version=\"2.0\"><channel>" + string.Concat(titles.Select(t =>
            "<item><title>" + t + "</title><link>http://mixfeed.example/posts/" + t.Replace(" ", "") + "</link><description>&lt;iframe src=\"http://media.example/mixes/" +
            t.Replace(" ", "") + ".mp4\"&gt;&lt;/iframe&gt;</description></item>")) + "</channel></rss>";

        // The number the screen print gives the nth view whose line holds the mark.
        public static string Number(string screen, string mark, int nth = 0) =>
            screen.Split('\n').Where(l => l.Contains(mark)).Skip(nth).First().Trim().Split(' ')[0];
    }
}
