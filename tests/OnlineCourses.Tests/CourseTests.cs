/*
 * Runs the default app's course screens on a FreshDevice: a course opened from the top-rated list,
 * its videos played in the YouTube player, the ad page between one video and the next, the
 * favourites, and the empty and offline cases. Some tests read the XML files the app writes under
 * DataDir/Documents, or change the installed database before the tap.
 */
using System.IO;
using SQLite;
using Xunit;

namespace OnlineCourses.Tests
{
    public class CourseTests
    {
        /// <summary>
        /// Row 1 of C# Programming Basics plays and is written to VideoHistory.xml. Its end shows
        /// the ad page, whose countdown falls by one each second, and back returns to the course
        /// with nothing playing.
        /// </summary>
        [Fact]
        public void ACourseVideoPlaysAndItsEndShowsTheAdPageBeforeTheNextOne()
        {
            using var phone = new FreshDevice();
            phone.Start();

            var screen = phone.Run("item Toprated 0");
            Assert.StartsWith("== SubjectDetail", screen);
            // The asterisk marks the tab shown, here the Video one.
            Assert.Contains("tabs: *[0 Video] [1 Quiz list]", screen);
            Assert.Contains("-- tab activity: ShowVideo", screen);
            Assert.Contains("TextView #Title \"C# Programming Basics\"", screen);
            Assert.Contains("row 1: Variables and Types", screen);

            screen = phone.Run("item recent 1");
            Assert.StartsWith("== YoutubePlayer", screen);
            Assert.Contains("playing: YouTube csharp00002", screen);
            Assert.Contains("Title=\"Variables and Types\" LinkUrl=\"csharp00002\"",
                File.ReadAllText(Path.Combine(phone.DataDir, "Documents", "VideoHistory.xml")));

            screen = phone.Run("ended");
            Assert.StartsWith("== YoutubeAdPage", screen);
            Assert.Contains("TextView #title \"C# Programming Basics\"", screen);
            // The app's text keeps two spaces before the seconds; after 1.2 s of waiting the count
            // goes from 15 to 14.
            Assert.Contains("Video: Variables and Types _ Next video will resume in  15 seconds", screen);
            Assert.Contains("resume in  14 seconds", phone.Run("wait 1.2"));
            // The volume key leaves the ad page in place.
            Assert.StartsWith("== YoutubeAdPage", phone.Run("key VolumeUp"));

            screen = phone.Run("back");
            Assert.StartsWith("== SubjectDetail", screen);
            Assert.Contains("row 0: Introduction to C#", screen);
            Assert.DoesNotContain("playing:", screen);
            Assert.DoesNotContain("crash:", screen);
        }

        /// <summary>
        /// The last video, row 2, has no next one, so its end goes straight back to the course
        /// without the ad page.
        /// </summary>
        [Fact]
        public void TheLastVideoEndingOrBackReturnsToTheCourse()
        {
            using var phone = new FreshDevice();
            phone.Start();
            phone.Run("item Toprated 0");

            Assert.Contains("playing: YouTube csharp00003", phone.Run("item recent 2"));
            var screen = phone.Run("ended");
            Assert.StartsWith("== SubjectDetail", screen);
            Assert.DoesNotContain("playing:", screen);

            Assert.Contains("playing: YouTube csharp00001", phone.Run("item recent 0"));
            // Back from a playing video lands on the course, and the next back lands on the main
            // list.
            screen = phone.Run("back");
            Assert.StartsWith("== SubjectDetail", screen);
            Assert.Contains("TextView #Title \"C# Programming Basics\"", screen);
            Assert.StartsWith("== MainActivity", phone.Run("back"));
        }

        [Fact]
        public void AVideoIsAddedToAndRemovedFromTheFavourites()
        {
            using var phone = new FreshDevice();
            phone.Start();
            phone.Run("item Toprated 0");

            // Favourites are kept per video: row 2's menu turns to Remove once it is added, while
            // row 1's still offers Add.
            Assert.Contains("context menu: [Add to Favorite]", phone.Run("hold recent 2"));
            phone.Run("choose \"Add to Favorite\"");
            var favourites = Path.Combine(phone.DataDir, "Documents", "Favourites.xml");
            // id 1 is the ShowID of the course at Toprated 0, the course whose videos
            // ACourseWithoutVideosSaysSo deletes.
            Assert.Contains("<Show id=\"1\">", File.ReadAllText(favourites));
            Assert.Contains("context menu: [Remove from Favorite]", phone.Run("hold recent 2"));
            Assert.Contains("context menu: [Add to Favorite]", phone.Run("hold recent 1"));

            phone.Run("choose \"Remove from Favorite\"");
            Assert.DoesNotContain("<Show", File.ReadAllText(favourites));
            Assert.Contains("context menu: [Add to Favorite]", phone.Run("hold recent 2"));
        }

        [Fact]
        public void OfflineATapOnlySaysTheConnectionIsMissing()
        {
            using var phone = new FreshDevice();
            phone.Start();
            phone.Run("item Toprated 0");
            phone.Run("net off");

            var screen = phone.Run("item recent 0");

            Assert.StartsWith("== SubjectDetail", screen);
            Assert.Contains("toast: Internet connection not available", screen);
            Assert.DoesNotContain("playing:", screen);
        }

        [Fact]
        public void ACourseWithoutVideosSaysSo()
        {
            using var phone = new FreshDevice();
            phone.Start();
            // The rows go after Start installs the database and before the course opens; the empty
            // text shows that the video list is read then.
            using (var db = new SQLiteConnection(Path.Combine(phone.DataDir, "Documents", "OnlineMoviesDb.sqlite")))
                db.Execute("delete from ShowLinks where ShowID = 1 and LinkType = 'Video'");

            var screen = phone.Run("item Toprated 0");

            Assert.Contains("TextView #textview \"No videos available\"", screen);
            Assert.DoesNotContain("row 0:", screen);
        }

        [Fact]
        public void AWideScreenListsTheVideosInAGrid()
        {
            using var phone = new FreshDevice();
            phone.Start();
            // This command gives a large display; on it the videos of the course at Toprated 1
            // come in a grid, and a tap on a grid cell plays that video.
            phone.Run("screen 1600 2560 2");

            var screen = phone.Run("item Toprated 1");

            Assert.Contains("GridView #gridview", screen);
            Assert.Contains("row 0: How Web Pages Work", screen);
            Assert.Contains("playing: YouTube webdsgn0001", phone.Run("item gridview 0"));
        }
    }
}
