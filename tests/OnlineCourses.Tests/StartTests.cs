/*
 * Checks the app's first start and the database it installs under the device's Documents folder. A
 * fresh install copies the database in, a later start keeps whatever is there, and a lost file is
 * copied again. Rows are changed straight in that file between starts, so a kept database can be
 * told from a fresh copy. The course list is also checked for its rating order and for its notice
 * when empty.
 */
using System.IO;
using OnlineVideos.Entities;
using SQLite;
using Xunit;

namespace OnlineCourses.Tests
{
    public class StartTests
    {
        [Fact]
        public void FreshInstallCopiesTheDataAndOpensTheCourseAndMenuTabs()
        {
            using var phone = new FreshDevice();
            var screen = phone.Start();

            Assert.StartsWith("== MainActivity \"Online Courses\"", screen);
            Assert.Contains("tabs: *[0 Courses] [1 Menu]", screen);
            Assert.Contains("-- tab activity: TopratedShows", screen);
            // The selected tab's label gets one pair of colours and the other tab another pair;
            // after switching tabs, the Menu label takes the selected pair.
            Assert.Contains("TextView #label \"Courses\" fg=#FFFFFFFF bg=#FF1565C0", screen);
            Assert.Contains("TextView #label \"Menu\" fg=#FFBDBDBD bg=#FF37474F", screen);
            Assert.Contains("row 0: C# Programming Basics", screen);
            Assert.Contains("row 2: Algebra Essentials", screen);
            Assert.DoesNotContain("crash:", screen);

            screen = phone.Run("tab 1");
            Assert.Contains("-- tab activity: About", screen);
            Assert.Contains("TextView #label \"Menu\" fg=#FFFFFFFF bg=#FF1565C0", screen);
            Assert.Contains("row 0: Favorites", screen);

            // The options menu on the main screen offers Search.
            Assert.Contains("menu: [Search]", phone.Run("menu"));
            Assert.StartsWith("== ShowSearch", phone.Run("choose \"Search\""));
        }

        [Fact]
        public void SecondStartKeepsTheInstalledDatabase()
        {
            using var phone = new FreshDevice();
            phone.Start();
            using (var db = new SQLiteConnection(Path.Combine(phone.DataDir, "Documents", "OnlineMoviesDb.sqlite")))
                db.Execute("delete from ShowList where Title = ?", "Algebra Essentials");
            phone.Device.Stop();

            var screen = phone.Start();

            Assert.Contains("row 1: Web Design Fundamentals", screen);
            Assert.DoesNotContain("Algebra Essentials", screen);
        }

        [Fact]
        public void StartAfterTheDatabaseWasLostCopiesItAgain()
        {
            using var phone = new FreshDevice();
            phone.Start();
            phone.Device.Stop();
            // With the file removed while the device is stopped, the next start copies the
            // database again and the full list comes back.
            File.Delete(Path.Combine(phone.DataDir, "Documents", "OnlineMoviesDb.sqlite"));

            Assert.Contains("row 2: Algebra Essentials", phone.Start());
        }

        [Fact]
        public void CoursesAreListedBestRatedFirst()
        {
            using var phone = new FreshDevice();
            phone.Start();
            using (var db = new SQLiteConnection(Path.Combine(phone.DataDir, "Documents", "OnlineMoviesDb.sqlite")))
                db.Insert(new ShowList { ShowID = 9, Title = "Physics Primer", Rating = 5, ReleaseDate = "2012-02-02", TileImage = "physics.jpg" });

            var screen = phone.Run("launch TopratedShows");

            Assert.StartsWith("== TopratedShows", screen);
            Assert.Contains("row 0: Physics Primer", screen);
            Assert.Contains("row 3: Algebra Essentials", screen);
        }
    
        [Fact]
        public void AnEmptyCatalogueSaysSoInsteadOfAList()
        {
            using var phone = new FreshDevice();
            phone.Start();
            using (var db = new SQLiteConnection(Path.Combine(phone.DataDir, "Documents", "OnlineMoviesDb.sqlite")))
                db.Execute("delete from ShowList");

            var screen = phone.Run("launch TopratedShows");

            Assert.Contains("TextView \"No Movies available\"", screen);
            Assert.DoesNotContain("row 0:", screen);
        }
    }
}
