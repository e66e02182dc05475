/*
 * Exercises the search screen opened from the options menu. It covers matching, empty and
 * unmatched text, and new searches started by the search key. It also covers a label that adds a
 * movies tab and a wide screen that lists results in a grid. Results appear as a tabbed page under
 * the search box, and tapping a result plays it unless the network is off.
 */
using Xunit;

namespace OnlineCourses.Tests
{
    public class SearchTests
    {
        /// <summary>
        /// Starts a device, applies an optional screen setting before opening the menu, and returns
        /// the device on the search screen; the caller disposes it.
        /// </summary>
        static FreshDevice OpenSearch(string screen = null)
        {
            var phone = new FreshDevice();
            phone.Start();
            if (screen != null) phone.Run("screen " + screen);
            phone.Run("menu");
            Assert.StartsWith("== ShowSearch \"Search\"", phone.Run("choose \"Search\""));
            return phone;
        }

        [Fact]
        public void SearchFromTheMenuListsTheMatchingVideosAndPlaysTheTappedOne()
        {
            using var phone = OpenSearch();
            // The text matches only one video, and tapping it plays that video in a search player.
            phone.Run("type txtSearch equations");
            var screen = phone.Run("tap imgSearch");

            Assert.Contains("tabs: *[0 Videos]", screen);
            Assert.Contains("-- tab activity: VideosSearchList", screen);
            Assert.Contains("row 0: Solving Linear Equations", screen);
            Assert.DoesNotContain("row 1:", screen);

            screen = phone.Run("item recent 0");
            Assert.StartsWith("== SearchPlayer", screen);
            Assert.Contains("playing: YouTube algebra0002", screen);
            Assert.DoesNotContain("crash:", screen);

            // The main screen keeps its tabs once the search is left.
            phone.Run("back");
            // The two backs leave the player and then the search screen.
            screen = phone.Run("back");
            Assert.StartsWith("== MainActivity", screen);
            Assert.Contains("tabs: *[0 Courses] [1 Menu]", screen);
            Assert.Contains("row 0: C# Programming Basics", screen);
        }

        [Fact]
        public void EmptyTextAsksForTextAndUnmatchedTextSaysNoVideos()
        {
            using var phone = OpenSearch();
            // With no text typed, a tap only shows a toast and no result tabs appear.
            var screen = phone.Run("tap imgSearch");
            Assert.Contains("toast: Please enter text", screen);
            Assert.DoesNotContain("tabs:", screen);

            // A course title is not a video title.
            phone.Run("type txtSearch Algebra");
            screen = phone.Run("tap imgSearch");
            Assert.Contains("TextView #textview \"No videos available\"", screen);

            // Clearing the text after a search brings the toast back, again without tabs.
            phone.Run("type txtSearch");
            screen = phone.Run("tap imgSearch");
            Assert.Contains("toast: Please enter text", screen);
            Assert.DoesNotContain("tabs:", screen);
        }

        [Fact]
        public void ANewSearchShowsTheNewMatchesAndOnlyTheSearchKeyStartsIt()
        {
            using var phone = OpenSearch();
            phone.Run("type txtSearch web");
            Assert.Contains("row 0: How Web Pages Work", phone.Run("tap imgSearch"));

            // Pressing the keyboard's done action leaves the earlier results in place; only the
            // search action runs the new text.
            phone.Run("type txtSearch es");
            var screen = phone.Run("ime txtSearch done");
            Assert.Contains("row 0: How Web Pages Work", screen);

            screen = phone.Run("ime txtSearch search");
            // The new text matches four videos, shown as rows 0 to 3.
            Assert.Contains("row 0: Expressions and Terms", screen);
            Assert.Contains("row 3: Variables and Types", screen);
            Assert.DoesNotContain("row 4:", screen);
        }

        [Fact]
        public void UnderAnotherLabelASearchAgainKeepsTheMoviesAndVideosTabs()
        {
            using var phone = new FreshDevice();
            phone.Start(label: "Animation Planet");
            phone.Run("menu");
            phone.Run("choose \"Search\"");
            phone.Run("type txtSearch web");
            Assert.Contains("tabs: *[0 Movies] [1 Videos]", phone.Run("tap imgSearch"));

            // Tapping search again with the same text still shows both tabs, neither adding nor
            // dropping one.
            var screen = phone.Run("tap imgSearch");
            Assert.StartsWith("== ShowSearch", screen);
            Assert.Contains("tabs: *[0 Movies] [1 Videos]", screen);
        }

        [Fact]
        public void WideScreenShowsAGridAndAnOfflineTapOnlyWarns()
        {
            using var phone = OpenSearch("1600 2560 2");
            phone.Run("type txtSearch in");
            var screen = phone.Run("tap imgSearch");
            // At this screen setting the results form a grid, and a tap on it while offline stays
            // on the search screen with a warning and plays nothing.
            Assert.Contains("GridView #gridview", screen);
            Assert.Contains("row 1: Introduction to C#", screen);

            phone.Run("net off");
            screen = phone.Run("item gridview 1");
            Assert.StartsWith("== ShowSearch", screen);
            Assert.Contains("toast: Internet connection not available", screen);
            Assert.DoesNotContain("playing:", screen);
        }
    }
}
