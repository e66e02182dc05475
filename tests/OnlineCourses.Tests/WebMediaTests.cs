/*
 * Tests the add-show form and the web tile form against a local Site that serves search pages and
 * images. Each step checks the screen header or a field value in the print, and the last checks
 * read the saved row and image file.
 */
using System.IO;
using Xunit;

namespace OnlineCourses.Tests
{
    // The add-show form and the web tile, with the image search grid that both open.
    public class WebMediaTests
    {
        [Fact]
        public void TheAddShowFormSavesTheShowWithThePictureFoundOnline()
        {
            using var site = new Site();
            // Two images are served in page order, so grid row 1 is salsa2.jpg, whose content
            // "JPEG2" is what the saved file must hold.
            site.Page("www.bing.com/images/search", "<img src=\"http://images.example/salsa1.jpg\"> <img src=\"http://images.example/salsa2.jpg\">");
            site.Page("images.example/salsa1.jpg", "JPEG1");
            site.Page("images.example/salsa2.jpg", "JPEG2");
            using var phone = new FreshDevice();
            phone.Start(label: "Web Media");

            Assert.StartsWith("== AddingOnlineVideos", phone.Run("launch AddingOnlineVideos"));
            phone.Run("type editText1 Salsa Basics");
            phone.Run("type editText2 Steps for beginners");
            var screen = phone.Run("tap Browse");
            Assert.StartsWith("== AddingOnlineVideosWebSearch", screen);
            // Browse searches with the title typed into editText1.
            Assert.Contains("url=http://www.bing.com/search?q=Salsa Basics", screen);
            phone.Run("back");
            Assert.Contains("selected: 2", phone.Run("item choose 2"));

            screen = phone.Run("tap imageView2");
            Assert.StartsWith("== DisplayOnlineImages", screen);
            Assert.Contains("row 1:", screen);
            // Picking a grid image goes back to the form, and the typed title is still there.
            screen = phone.Run("item gridview 1");
            Assert.StartsWith("== AddingOnlineVideos", screen);
            Assert.Contains("EditText #editText1 [Salsa Basics]", screen);

            // Saving closes the form, so the next print no longer names it.
            Assert.DoesNotContain("AddingOnlineVideos", phone.Run("tap button1"));
            using (var db = phone.Db())
                Assert.Equal("Steps for beginners", db.ExecuteScalar<string>("select Description from ShowList where Title = 'Salsa Basics' and TileImage = 'Salsa Basics.png' and Language = 'Hindi'"));
            Assert.Equal("JPEG2", File.ReadAllText(Path.Combine(phone.DataDir, "Documents", "Salsa Basics.png")));
        }

        [Fact]
        public void AWebTilePicksAnImageOfItsSite()
        {
            using var site = new Site();
            site.Page("www.salsa.example/index.html", "<h1>Salsa</h1><img src=\"http://images.example/salsa1.jpg\">");
            using var phone = new FreshDevice();
            phone.Start(label: "Web Tile");

            var screen = phone.Run("tab 1");
            // Under the "Web Tile" label, tab 1 lists Create Web Tile at row 5 and has no Online
            // Share entry.
            Assert.Contains("row 5: Create Web Tile", screen);
            Assert.DoesNotContain("Online Share", screen);
            Assert.StartsWith("== CreateWebTile", phone.Run("item menu 5"));
            phone.Run("type editUrl www.salsa.example");
            screen = phone.Run("tap btngo");
            Assert.StartsWith("== DisplayOnlineImages", screen);
            Assert.Contains("row 0:", screen);
            screen = phone.Run("item gridview 0");
            Assert.StartsWith("== CreateWebTile", screen);
            Assert.Contains("EditText #editUrl [http://www.salsa.example]", screen);
            // Go can be pressed again to reopen the grid, and back returns to the form with the
            // URL kept.
            Assert.StartsWith("== DisplayOnlineImages", phone.Run("tap btngo"));
            Assert.Contains("EditText #editUrl [http://www.salsa.example]", phone.Run("back"));
        }
    }
}
