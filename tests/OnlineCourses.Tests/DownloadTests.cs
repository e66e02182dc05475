using System;
using System.IO;
using Xunit;

namespace OnlineCourses.Tests
{
    // The background download that SplashActivity arms: 30 s after the start it reads the cloud service
    // (SettingsUrl, the web stand-in on localhost:8080), and 30 s later it notifies the new courses.
    public class DownloadTests
    {
        [Fact]
        public void NewCoursesFromTheServiceAreNotifiedAndListed()
        {
            using var web = new Site(("tables/ShowList",
                "[{\"ShowID\":4,\"Title\":\"Physics Primer\",\"Rating\":4.8,\"ReleaseDate\":\"2016-03-01\",\"TileImage\":\"physics.jpg\",\"IsHidden\":false}," +
                "{\"ShowID\":5,\"Title\":\"Hidden Course\",\"Rating\":5,\"TileImage\":\"hidden.jpg\",\"IsHidden\":true}]"),
                ("tables/ShowLinks", "[{\"ShowID\":4,\"Title\":\"Forces\",\"LinkUrl\":\"physics0001\",\"LinkType\":\"Video\",\"LinkOrder\":1}]"),
                ("tables/CategoriesByShowID", "[]"));
            using var phone = new FreshDevice();
            phone.Start();

            var screen = phone.Run("wait 62");
            Assert.Contains("notification: Online Courses: 1 new movies updated", screen);

            screen = phone.Run("notification");
            Assert.StartsWith("== MainActivity", screen);
            Assert.Contains("row 0: Physics Primer", screen);
            Assert.DoesNotContain("Hidden Course", screen);
        }
    }
}
