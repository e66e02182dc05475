using System.IO;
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
            Assert.Contains("TextView #label \"Courses\" fg=#FFFFFFFF bg=#FF1565C0", screen);
            Assert.Contains("TextView #label \"Menu\" fg=#FFBDBDBD bg=#FF37474F", screen);
            Assert.DoesNotContain("crash:", screen);
            Assert.True(File.Exists(Path.Combine(phone.DataDir, "Documents", "OnlineMoviesDb.sqlite")));

            screen = phone.Run("tab 1");
            Assert.Contains("-- tab activity: About", screen);
            Assert.Contains("row 0: Favorites", screen);

            Assert.Contains("menu: [Search]", phone.Run("menu"));
            Assert.StartsWith("== ShowSearch", phone.Run("choose \"Search\""));
        }
    }
}
