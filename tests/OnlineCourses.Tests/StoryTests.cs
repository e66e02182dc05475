/*
 * Drives a fresh device through the VedicDetails and StoryReading screens with text commands and
 * checks the printed screen after each one. Each test writes its own show rows into the device
 * database after Start and then launches VedicDetails for that show. The story text has three
 * lines split by '\n', and the pager prints two pages for it. Listening fetches the audio from a
 * local Site, and a timing XML in Documents lets playback move through the pages.
 */
using System.IO;
using System.Linq;
using OnlineVideos.Entities;
using Xunit;

namespace OnlineCourses.Tests
{
    // Stories and prayers: VedicDetails' Video and Read tabs, StoryDetails, and StoryReading's pages read or listened to.
    public class StoryTests
    {
        /// <summary>
        /// Seeds show 10 with a three-line Story link, a Video link and an Audio link whose URL
        /// host is the one the listening test's Site serves.
        /// </summary>
        static void InsertStory(FreshDevice phone)
        {
            using var db = phone.Db();
            db.InsertAll(new object[] {
                new ShowList { ShowID = 10, Title = "The Crow", SubTitle = "Subtitle: English", Description = "A thirsty crow finds a way to drink." },
                new ShowLinks { ShowID = 10, Title = "The Crow", LinkType = "Story", LinkOrder = 1, Description =
                    "A thirsty crow looked for water.\nIt found a pot with a little water.\nIt dropped pebbles into the pot." },
                new ShowLinks { ShowID = 10, Title = "Crow prayer", LinkType = "Video", LinkOrder = 2, LinkUrl = "crow0001" },
                new ShowLinks { ShowID = 10, Title = "Crow audio", LinkType = "Audio", LinkOrder = 3, LinkUrl = "http://stories.test/crow.mp3" } });
        }

        // The number the print gives the story's pager, for `swipe`.
        static string Pager(string screen) => screen.Split('\n').First(l => l.Contains("HorizontalPager")).Trim().Split(' ')[0];

        /// <summary>
        /// Under the "Story Time" label the listen button prints as invisible, while the "Vedic
        /// Prayers" test below finds it visible.
        /// </summary>
        [Fact]
        public void AStoryIsReadPageByPage()
        {
            using var phone = new FreshDevice();
            phone.Start(label: "Story Time");
            InsertStory(phone);

            phone.Run("launch VedicDetails Title=Crow ShowId=10 SubTitle=English");
            var screen = phone.Run("tab 1");
            Assert.Contains("TextView #_StoryTextId \"A thirsty crow finds a way to drink.\"", screen);
            Assert.Contains("Button #_ListenAudioId (invisible)", screen);

            screen = phone.Run("tap _ReadTextId");
            Assert.StartsWith("== StoryReading", screen);
            // Three story lines give two pages: the first two lines are on page 1, so "pebbles"
            // from the third line is missing until the swipe.
            Assert.Contains("HorizontalPager screen 1/2", screen);
            Assert.Contains("\"A thirsty crow looked for water.\"", screen);
            Assert.Contains("\"It found a pot with a little water.\"", screen);
            Assert.DoesNotContain("pebbles", screen);

            // The pager's number is read from the current print, so the swipe targets whatever
            // number this screen gave it.
            screen = phone.Run("swipe " + Pager(screen) + " left");
            Assert.Contains("HorizontalPager screen 2/2", screen);
            Assert.Contains("\"It dropped pebbles into the pot.\"", screen);
            Assert.DoesNotContain("looked for water", screen);
        }

        [Fact]
        public void APrayersTabsShowItsVideosAndTextAndListeningPlaysPageAfterPage()
        {
            // The Site serves "ID3 crow audio" at the Audio link's URL, so the downloaded file's
            // content can be compared exactly.
            using var web = new Site(("stories.test/crow.mp3", "ID3 crow audio"));
            using var phone = new FreshDevice();
            phone.Start(label: "Vedic Prayers");
            InsertStory(phone);
            // The two timed parts match the two pager pages that the story text produces.
            File.WriteAllText(Path.Combine(phone.DataDir, "Documents", "StoryReading.xml"),
                "<shows><show id=\"10\"><x id=\"1\"><begintime>0</begintime><endtime>1</endtime></x><x id=\"2\"><begintime>1</begintime><endtime>2</endtime></x></show></shows>");

            var screen = phone.Run("launch VedicDetails Title=Crow ShowId=10 SubTitle=English");
            // The asterisk marks the Video tab as selected on launch, and the Video link is its
            // only row.
            Assert.Contains("tabs: *[0 Video] [1 Read]", screen);
            Assert.Contains("row 0: Crow prayer", screen);
            screen = phone.Run("tab 1");
            Assert.Contains("TextView #_StoryTextId \"A thirsty crow finds a way to drink.\"", screen);
            // The newline right after the id shows that no "(invisible)" suffix follows, so here
            // the button is shown.
            Assert.Contains("Button #_ListenAudioId\n", screen);

            screen = phone.Run("tap _ListenAudioId");
            Assert.Contains("TextView #Title \"Crow\"", screen);
            Assert.Contains("HorizontalPager screen 1/2", screen);
            // The audio is saved in Documents under the Audio link's title plus ".mp3", and
            // playback uses that local copy.
            Assert.Contains("playing: " + Path.Combine(phone.DataDir, "Documents", "Crow audio.mp3"), screen);
            Assert.Equal("ID3 crow audio", File.ReadAllText(Path.Combine(phone.DataDir, "Documents", "Crow audio.mp3")));

            // After waiting, playback has moved the pager to page 2 without a swipe.
            screen = phone.Run("wait 4");
            Assert.Contains("HorizontalPager screen 2/2", screen);
            Assert.Contains("\"It dropped pebbles into the pot.\"", screen);

            // Back once the last part has ended; a 600 dp screen reads the tablet's timings.
            Assert.Contains("== VedicDetails", phone.Run("back"));
            // 1200 px at density 2 is 600 dp. Removing StoryReading.xml leaves only
            // StoryReadingForTab.xml to supply timings, and playback still starts.
            phone.Run("screen 1200 1920 2");
            File.Delete(Path.Combine(phone.DataDir, "Documents", "StoryReading.xml"));
            File.WriteAllText(Path.Combine(phone.DataDir, "Documents", "StoryReadingForTab.xml"),
                "<shows><show id=\"10\"><x id=\"1\"><begintime>0</begintime><endtime>3000</endtime></x></show></shows>");
            Assert.Contains("playing: " + Path.Combine(phone.DataDir, "Documents", "Crow audio.mp3"), phone.Run("tap _ListenAudioId"));
        }

        [Fact]
        public void AShowWithoutAStorySaysSo()
        {
            using var phone = new FreshDevice();
            phone.Start(label: "Story Time");
            using (var db = phone.Db())
                db.Insert(new ShowList { ShowID = 11, Title = "Untold", SubTitle = "Subtitle: English", Description = "" });

            phone.Run("launch VedicDetails Title=Untold ShowId=11 SubTitle=English");
            // An empty Description makes the Read tab show "No story available" in place of story
            // text.
            Assert.Contains("TextView #textview \"No story available\"", phone.Run("tab 1"));
        }
    }
}
