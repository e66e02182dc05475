/*
 * Drives a FreshDevice through text commands and checks the screen text each command returns. It
 * covers the song lists of a show's audio tab, a category and the search, the history and the
 * favourites, and the MB860's fallback video player. MusicPhone writes its shows, categories and
 * songs into the installed database, then starts the app again so the lists hold them. Icons reads
 * each row's play or pause state from a screen. The MB860 tests serve a watch page through the web
 * server on localhost:8080, and the player takes the stream it plays from that page.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace OnlineCourses.Tests
{
    // The family's song screens (the shared Constants.mediaPlayer) and the fallback video player of the phone "MB860".
    public class AudioTests
    {
        // A Hindi show (category 20) with three songs, and a Telugu one (category 18) with one; started again to list them.
        static FreshDevice MusicPhone()
        {
            // Start installs the database that Db opens, so the rows below can only go in after
            // it.
            var phone = new FreshDevice();
            phone.Start(label: "Bollywood Music");
            using (var db = phone.Db())
            {
                db.Execute("insert into ShowList (ShowID, Title, Rating, ReleaseDate, TileImage, Language) values (10, 'Melody Hits', 4.9, '2016-01-01', 'melody.jpg', 'Hindi'), (11, 'Telugu Hits', 4.1, '2015-01-01', 'telugu.jpg', 'Telugu')");
                db.Execute("insert into CategoriesByShowID (ShowID, CatageoryID) values (10, 20), (11, 18)");
                // LinkOrder 1 to 3 fixes the order of show 10's songs; the tests only compare
                // these URLs with the one the player reports.
                db.Execute("insert into ShowLinks (ShowID, Title, LinkUrl, LinkType, LinkOrder, Rating, Language) values " +
                    "(10, 'First Song', 'http://localhost:8080/audio/first.mp3', 'audio', 1, 4, 'Hindi'), (10, 'Second Song', 'http://localhost:8080/audio/second.mp3', 'audio', 2, 3, 'Hindi'), " +
                    "(10, 'Third Song', 'http://localhost:8080/audio/third.mp3', 'audio', 3, 5, 'Hindi'), (11, 'Telugu Song', 'http://localhost:8080/audio/telugu.mp3', 'audio', 1, 4, 'Telugu')");
            }
            // Start makes a new Device on the same DataDir, so the inserted rows survive the stop
            // and are read on this second start.
            phone.Device.Stop();
            phone.Start(label: "Bollywood Music");
            return phone;
        }

        // The play/pause icons of the rows, in order.
        static string Icons(string screen) => string.Join(" ", Regex.Matches(screen, "#imageview1 image=(play|pause)").Select(m => m.Groups[1].Value));

        [Fact]
        public void ASongOfAShowsAudioTabPlaysPausesAndIsInTheHistoryAndTheFavourites()
        {
            using var phone = MusicPhone();
            Assert.StartsWith("== ShowDetail", phone.Run("item Toprated 0"));

            // Rows follow LinkOrder, so Third Song (order 3) is row 2; nothing plays yet, so every
            // icon is play.
            var screen = phone.Run("tab 1");
            Assert.Contains("-- tab activity: ShowAudio", screen);
            Assert.Contains("row 2: Third Song", screen);
            Assert.Equal("play play play", Icons(screen));

            screen = phone.Run("item recent 0");
            Assert.Contains("playing: http://localhost:8080/audio/first.mp3", screen);
            Assert.Equal("pause play play", Icons(screen));
            // A second tap on the playing row stops it: no playing line, and its icon turns back
            // to play.
            screen = phone.Run("item recent 0");
            Assert.DoesNotContain("playing:", screen);
            Assert.Equal("play play play", Icons(screen));

            // The menu's item depends on whether the song is a favourite already: Add before the
            // choice, Remove after it.
            Assert.Contains("context menu: [Add to Favorite]", phone.Run("hold recent 0"));
            phone.Run("choose \"Add to Favorite\"");
            Assert.Contains("context menu: [Remove from Favorite]", phone.Run("hold recent 0"));
            // Two backs leave the show; tab 1 of the screen reached has the favourites at menu row
            // 0 and the history at row 1.
            phone.Run("back");
            phone.Run("back");
            phone.Run("tab 1");

            screen = phone.Run("item menu 1");
            Assert.StartsWith("== AudioHistory", screen);
            Assert.Contains("row 0: First Song", screen);
            // One row only: the stopping tap did not add First Song a second time.
            Assert.DoesNotContain("row 1:", screen);
            phone.Run("back");
            screen = phone.Run("item menu 0");
            Assert.StartsWith("== FavoriteAudios", screen);
            Assert.Contains("row 0: First Song", screen);
            Assert.DoesNotContain("crash:", screen);
        }

        [Fact]
        public void ACategorysSongPlaysAndLeavesTheFavouritesAgain()
        {
            using var phone = MusicPhone();
            var screen = phone.Run("launch TeluguTopAudios");
            Assert.Contains("row 0: Telugu Song", screen);
            Assert.DoesNotContain("row 1:", screen);

            // Offline, before any song was chosen in this run of the app, a tap only warns.
            Common.Library.Constants.selecteditem = null;
            phone.Run("net off");
            // The toast's text, with its three n's, must match the app's string exactly.
            Assert.Contains("toast: No Internet Connnection Available", phone.Run("item Toprated 0"));
            phone.Run("net on");

            screen = phone.Run("item Toprated 0");
            Assert.Contains("playing: http://localhost:8080/audio/telugu.mp3", screen);
            Assert.Equal("pause", Icons(screen));
            Assert.Equal("play", Icons(phone.Run("item Toprated 0")));
            phone.Run("hold Toprated 0");
            phone.Run("choose \"Add to Favorite\"");
            phone.Run("back");
            phone.Run("tab 1");

            // The favourites list's menu item reads "Remove from favorites", unlike the show tab's
            // "Remove from Favorite", and choose must name it as shown.
            screen = phone.Run("item menu 0");
            Assert.Contains("row 0: Telugu Song", screen);
            Assert.Contains("context menu: [Remove from favorites]", phone.Run("hold recent 0"));
            screen = phone.Run("choose \"Remove from favorites\"");
            Assert.Contains("TextView #textview \"No audios available\"", screen);
            Assert.DoesNotContain("row 0:", screen);
        }

        /// <summary>
        /// Searching for "song" matches all four titles; the audio tab lists them in an order other
        /// than LinkOrder, with Telugu Song at row 2.
        /// </summary>
        [Fact]
        public void AudioSearchPlaysAFoundSongAndOfflineOnlyWarns()
        {
            using var phone = MusicPhone();
            phone.Run("menu");
            phone.Run("choose \"Search\"");
            phone.Run("type txtSearch song");
            phone.Run("tap imgSearch");
            var screen = phone.Run("tab 1");
            Assert.Contains("-- tab activity: AudioSearch", screen);
            Assert.Contains("row 2: Telugu Song", screen);
            Assert.Contains("row 3: Third Song", screen);

            screen = phone.Run("item recent 2");
            Assert.Contains("playing: http://localhost:8080/audio/telugu.mp3", screen);
            Assert.Equal("play play pause play", Icons(screen));

            // This tap stops the Telugu song, so the offline tap on row 0 is a new play, which
            // only warns; this toast's text differs in case from the category's.
            phone.Run("item recent 2");
            phone.Run("net off");
            screen = phone.Run("item recent 0");
            Assert.Contains("toast: Internet connnection not available", screen);
            Assert.DoesNotContain("playing:", screen);

            // Searching again gives the two tabs once.
            phone.Run("net on");
            // Tab captions read as index and name, so no "[2 " means the second search did not add
            // its two tabs again.
            screen = phone.Run("tap imgSearch");
            Assert.Contains("[0 movies]", screen);
            Assert.Contains("[1 audios]", screen);
            Assert.DoesNotContain("[2 ", screen);
        }

        [Fact]
        public void OnTheMB860ACourseVideoPlaysTheStreamItsPageNamesAndGoesOnToTheAdPage()
        {
            using var web = new Site(("www.youtube.com/watch", "<script>var ytplayer = {\"args\": {\"url_encoded_fmt_stream_map\": " +
                "\"itag=18\\u0026url=http%3A%2F%2Flocalhost%3A8080%2Fstreams%2Fintro.mp4%3Fitag%3D18\\u0026type=video%2Fmp4\"}};</script>"));
            using var phone = new FreshDevice();
            // The MB860 model opens a course video in VideoPlayer, with a VideoView, and not in
            // the YouTube player.
            phone.Start(model: "MB860");
            phone.Run("item Toprated 0");

            var screen = phone.Run("item recent 0");
            Assert.StartsWith("== VideoPlayer", screen);
            Assert.Contains("VideoView #VideoView", screen);
            Assert.Contains("playing: http://localhost:8080/streams/intro.mp4?itag=18", screen);
            Assert.DoesNotContain("progress dialog:", screen);

            phone.Run("ended");
            // The player sees the end on its next check, once a second.
            screen = phone.Run("wait 1.2");
            Assert.StartsWith("== YoutubeAdPage", screen);
            Assert.Contains("Video: Introduction to C# _ Next video will resume in", screen);
        }

        [Fact]
        public void OnTheMB860AVideoWithoutA480pStreamPlaysItsHigherOne()
        {
            // Here the map's only entry has itag=22, and the player plays that stream.
            using var web = new Site(("www.youtube.com/watch", "<script>var ytplayer = {\"args\": {\"url_encoded_fmt_stream_map\": " +
                "\"itag=22\\u0026url=http%3A%2F%2Flocalhost%3A8080%2Fstreams%2Fintro.mp4%3Fitag%3D22\\u0026type=video%2Fmp4\"}};</script>"));
            using var phone = new FreshDevice();
            phone.Start(model: "MB860");
            phone.Run("item Toprated 0");
            Assert.Contains("playing: http://localhost:8080/streams/intro.mp4?itag=22", phone.Run("item recent 0"));
        }
    }
}
