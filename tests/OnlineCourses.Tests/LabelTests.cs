/*
 * Checks that, under a different app label, the Menu tab's first two entries open that label's
 * favourites and history screens, with a back between them.
 */
using Xunit;

namespace OnlineCourses.Tests
{
    public class LabelTests
    {
        [Fact]
        public void TheMenuOpensTheScreensOfTheLabelsApp()
        {
            using var phone = new FreshDevice();
            phone.Start(label: "Bollywood Cinema");
            phone.Run("tab 1");

            Assert.StartsWith("== MovieFavorites", phone.Run("item menu 0"));
            phone.Run("back");
            Assert.StartsWith("== MoviesHistory", phone.Run("item menu 1"));
        }
    }
}
