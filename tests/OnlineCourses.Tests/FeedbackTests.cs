/*
 * Opens the library's screens directly with launch on a default FreshDevice, giving any extras
 * after the screen's name as Help Id=2 does, and checks what each screen shows.
 */
using System;
using System.IO;
using Xunit;

namespace OnlineCourses.Tests
{
    // The library's feedback, help and background-agent screens, opened with launch.
    public class FeedbackTests
    {
        [Fact]
        public void TheFeedbackMenusOpenAPageAndTheMailForm()
        {
            using var phone = new FreshDevice();
            phone.Start();

            // Row 2 of Feedback opens the blog in a WebView; row 4 of ShowFeedBack opens the mail
            // form, whose send button raises a chooser intent.
            var screen = phone.Run("launch Feedback");
            Assert.Contains("row 2: Blog", screen);
            screen = phone.Run("item menu 2");
            Assert.StartsWith("== Feedback", screen);
            Assert.Contains("WebView #webview url=http://blog.example/", screen);
            phone.Run("back");

            screen = phone.Run("launch ShowFeedBack");
            Assert.Contains("row 0: facebook", screen);
            Assert.Contains("row 4: sendFeedback", screen);
            screen = phone.Run("item Toprated 4");
            Assert.StartsWith("== sendFeedback", screen);
            Assert.Contains("intent: android.intent.action.CHOOSER", phone.Run("tap buttonSend"));
        }

        [Fact]
        public void HelpListsTheTextsOfATopic()
        {
            using var phone = new FreshDevice();
            phone.Start();

            // Id=2 picks the help topic whose texts become the rows.
            var screen = phone.Run("launch Help Id=2");

            Assert.StartsWith("== Help", screen);
            Assert.Contains("row 0: The Video tab of a course lists its lessons in order.", screen);
            Assert.Contains("row 2: Videos need an internet connection.", screen);
        }

        // The background download starts 30 s after the start; here the service serves a malformed table.
        [Fact]
        public void TheBackgroundAgentScreenShowsTheLastDownloadError()
        {
            // The table is cut off after its first field, so the download's parse fails.
            using var web = new Site(("tables/ShowList", "[{\"ShowID\":4,"));
            using var phone = new FreshDevice();
            phone.Start();

            Assert.Contains("TextView #textview \"No errors in background agent.\"", phone.Run("launch BackAgentError"));
            phone.Run("back");
            // 35 s is past the download's start at 30 s.
            phone.Run("wait 35");

            var screen = phone.Run("launch BackAgentError");
            // The screen shows the parser's message for the cut-off text in place of the no-errors
            // text.
            Assert.Contains("TextView #BackagentErrorTextview \"Expected start of a property name or value, but instead reached end of data.", screen);
            Assert.DoesNotContain("No errors", screen);
        }
    }
}
