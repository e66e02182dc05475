/*
 * Drives a started device through the Menu tab, which is the main screen's second tab, and checks
 * where each entry leads. Most tests use a fresh install with the default label. Each test sends
 * text commands through Run and asserts on the screen dump that Run returns. A back between
 * entries returns to the menu, so the next item index refers to the same list. Favourites, history
 * and settings are also checked across a device stop and restart, or across a network switch, to
 * show what is kept.
 */
using Xunit;

namespace OnlineCourses.Tests
{
    public class MenuTests
    {
        /// <summary>
        /// Returns a started device that is already on the Menu tab; the caller owns it and
        /// disposes it with using.
        /// </summary>
        static FreshDevice OnMenu()
        {
            var phone = new FreshDevice();
            phone.Start();
            phone.Run("tab 1");
            return phone;
        }

        [Fact]
        public void EachMenuEntryOpensItsScreenOrChooser()
        {
            using var phone = OnMenu();

            var screen = phone.Run("item menu 0");
            Assert.StartsWith("== FavoriteVideos", screen);
            Assert.Contains("TextView #Title \"Favorites\"", screen);
            Assert.Contains("TextView #textview \"No videos available\"", screen);
            phone.Run("back");

            screen = phone.Run("item menu 1");
            Assert.Contains("TextView #Title \"History\"", screen);
            Assert.Contains("TextView #textview \"No videos available\"", screen);
            phone.Run("back");

            screen = phone.Run("item menu 2");
            Assert.Contains("TextView #Title \"Help videos\"", screen);
            Assert.Contains("row 0: Getting started with courses", screen);
            Assert.Contains("row 3: Using favourites and history", screen);
            // In the help list, item 1 plays the second help video in a player screen; the two
            // backs that follow leave the player and then the help list.
            screen = phone.Run("item menu 1");
            Assert.StartsWith("== MenuPlayer", screen);
            Assert.Contains("playing: YouTube helpvideo02", screen);
            phone.Run("back");
            phone.Run("back");

            // Settings is checked here only by its title; its toggles are covered in the settings
            // test below.
            screen = phone.Run("item menu 3");
            Assert.Contains("TextView #Title \"Settings\"", screen);
            phone.Run("back");

            // Entries 4 and 5 open no screen of their own: the device stays on the About tab and
            // the dump shows the chooser intent that was sent, so no back follows them.
            screen = phone.Run("item menu 4");
            Assert.Contains("-- tab activity: About", screen);
            Assert.Contains("intent: android.intent.action.CHOOSER android.intent.extra.INTENT=[android.intent.action.SEND text/plain android.intent.extra.SUBJECT=Online Courses app", screen);
            Assert.Contains("https://play.google.com/store/apps/details?id=com.onlinecourses.app", screen);
            Assert.Contains("android.intent.extra.TITLE=How do you want to share?", screen);

            screen = phone.Run("item menu 5");
            Assert.Contains("intent: android.intent.action.CHOOSER android.intent.extra.INTENT=[android.intent.action.SEND message/rfc822 android.intent.extra.EMAIL=feedback@mobileapps.example] android.intent.extra.TITLE=Choose an Email client :", screen);
            Assert.DoesNotContain("crash:", screen);
        }

        [Fact]
        public void AFavouriteLessonIsListedPlayedAndRemoved()
        {
            using var phone = new FreshDevice();
            phone.Start();
            // Opens the first course and long-presses its second lesson to add it to favourites,
            // so the favourites list then holds just that one row.
            phone.Run("item Toprated 0");
            phone.Run("hold recent 1");
            phone.Run("choose \"Add to Favorite\"");
            phone.Run("back");
            phone.Run("tab 1");

            var screen = phone.Run("item menu 0");
            Assert.Contains("row 0: Variables and Types", screen);
            Assert.DoesNotContain("row 1:", screen);
            Assert.Contains("playing: YouTube csharp00002", phone.Run("item recent 0"));
            // Stopping and starting again shows that the favourite was stored and not only held in
            // memory, before it is removed.
            phone.Device.Stop();

            phone.Start();
            phone.Run("tab 1");
            phone.Run("item menu 0");
            Assert.Contains("context menu: [Remove from favorites]", phone.Run("hold recent 0"));
            screen = phone.Run("choose \"Remove from favorites\"");
            Assert.Contains("TextView #textview \"No videos available\"", screen);
            phone.Run("back");
            // Reopening favourites after going back confirms that the removal was stored and not
            // only taken off the shown list.
            Assert.Contains("TextView #textview \"No videos available\"", phone.Run("item menu 0"));
        }

        [Fact]
        public void HistoryListsPlayedLessonsNewestFirstAndReplaysOnlyOnline()
        {
            using var phone = new FreshDevice();
            phone.Start();
            // Plays the third lesson and then the first, so history shows the first lesson at row
            // 0 because it was played last.
            phone.Run("item Toprated 0");
            phone.Run("item recent 2");
            phone.Run("back");
            phone.Run("item recent 0");
            phone.Run("back");
            phone.Run("back");
            phone.Run("tab 1");

            var screen = phone.Run("item menu 1");
            Assert.Contains("row 0: Introduction to C#", screen);
            Assert.Contains("row 1: Loops and Conditions", screen);

            // With the network off, tapping a history row keeps the history screen and only shows
            // a toast; with the network on, the same row opens the player for that lesson.
            phone.Run("net off");
            screen = phone.Run("item recent 1");
            Assert.StartsWith("== VideosHistory", screen);
            Assert.Contains("toast: Internet connection not available", screen);

            phone.Run("net on");
            screen = phone.Run("item recent 1");
            Assert.StartsWith("== YoutubePlayer", screen);
            Assert.Contains("playing: YouTube csharp00003", screen);
        }

        [Fact]
        public void SettingsKeepsTheWifiChoiceAndTurnsDownloadsOffWithoutWifi()
        {
            using var phone = OnMenu();

            // The first toggle starts ON on a fresh install; switching it OFF and reopening
            // settings shows that the choice is kept.
            Assert.Contains("ToggleButton #togglebutton [x] \"ON\"", phone.Run("item menu 3"));
            Assert.Contains("ToggleButton #togglebutton [ ] \"OFF\"", phone.Run("tap togglebutton"));
            phone.Run("back");
            Assert.Contains("ToggleButton #togglebutton [ ] \"OFF\"", phone.Run("item menu 3"));

            // The second toggle cannot be switched on here: it stays OFF and a toast reports a
            // connection problem.
            var screen = phone.Run("tap togglebutton1");
            Assert.Contains("ToggleButton #togglebutton1 [ ] \"OFF\"", screen);
            Assert.Contains("toast: Connection problem", screen);
            Assert.Contains("ToggleButton #togglebutton [x] \"ON\"", phone.Run("tap togglebutton"));
            phone.Run("back");

            // With the network off, opening settings turns the first toggle OFF with a toast, and
            // tapping it does not switch it back on.
            phone.Run("net off");
            screen = phone.Run("item menu 3");
            Assert.Contains("ToggleButton #togglebutton [ ] \"OFF\"", screen);
            Assert.Contains("toast: wifi not connected", screen);
            screen = phone.Run("tap togglebutton");
            Assert.Contains("ToggleButton #togglebutton [ ] \"OFF\"", screen);
            Assert.Contains("toast: wifi not connected", screen);
        }

        [Fact]
        public void HelpTopicAndFeedbackFormOpenWhenLaunched()
        {
            using var phone = OnMenu();

            // Launching the help screen directly with Id=3 shows the topic titled Quizzes, with
            // its steps as rows.
            var screen = phone.Run("launch ShowHelp Id=3");
            Assert.Contains("TextView #Title \"Quizzes\"", screen);
            Assert.Contains("row 2: At the end you see your marks", screen);
            phone.Run("back");

            // Row 4 of the feedback list opens the form; sending the form returns to the feedback
            // list, whose dump shows an email intent carrying the typed subject and message.
            Assert.Contains("row 4: Send Feedback", phone.Run("launch Feedback"));
            Assert.StartsWith("== sendFeedback", phone.Run("item menu 4"));
            phone.Run("type editTextSubject Quiz timer");
            phone.Run("type editTextMessage More time please");
            screen = phone.Run("tap buttonSend");
            Assert.StartsWith("== Feedback", screen);
            Assert.Contains("android.intent.extra.EMAIL=feedback@mail.example android.intent.extra.SUBJECT=Quiz timer android.intent.extra.TEXT=More time please]", screen);
        }
    }
}
