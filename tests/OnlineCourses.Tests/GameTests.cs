/*
 * Builds two games, Space Raid (ShowID 11) and Road Chase (12), each with one row in every game
 * table, and checks that each game screen lists only its own game's row and opens its description.
 * WithTwoGames inserts the rows with the OnlineVideos.Entities types after Start has installed the
 * database, then launches MainActivity again so the list holds them. The games are reached from
 * the top-rated list or launched directly with a KEY_SHOWID extra. One test empties a table to see
 * the empty text.
 */
using OnlineVideos.Entities;
using Xunit;

namespace OnlineCourses.Tests
{
    // The game screens, as the Video Games app opens them, on two games (ShowID 11, 12) with rows of their own.
    public class GameTests
    {
        static FreshDevice WithTwoGames()
        {
            var phone = new FreshDevice();
            // The "Video Games" label opens the games' screens; Start installs the database that
            // the inserts go into.
            phone.Start(label: "Video Games");
            using (var db = phone.Db())
            {
                // The tests' taps show Space Raid as row 0 of the top-rated list and Road Chase as
                // row 1.
                db.Insert(new ShowList { ShowID = 11, Title = "Space Raid", SubTitle = "Arcade", Description = "Fly and shoot.", Rating = 5, ReleaseDate = "2015-02-01", TileImage = "spaceraid.jpg" });
                db.Insert(new ShowList { ShowID = 12, Title = "Road Chase", SubTitle = "Racing", Description = "Drive fast.", Rating = 4.9, ReleaseDate = "2014-03-01", TileImage = "roadchase.jpg" });
                // Each of these tables gets one row per game, with its own name and text, so a row
                // from the wrong game would show in the lists.
                db.Insert(new GameCheats { ShowID = 11, CheatName = "Infinite Lives", CheatDescription = "Press up up down." });
                db.Insert(new GameCheats { ShowID = 12, CheatName = "Nitro Boost", CheatDescription = "Hold L1 and R1." });
                db.Insert(new GameAchievement { ShowID = 11, AchievementName = "First Blood", Points = "10", AchievementDescription = "Destroy one ship." });
                db.Insert(new GameAchievement { ShowID = 12, AchievementName = "Speed Demon", Points = "20", AchievementDescription = "Reach 300 km/h." });
                db.Insert(new GameControls { ShowID = 11, ControlName = "Fire", Controldescription = "Space bar fires." });
                db.Insert(new GameControls { ShowID = 12, ControlName = "Brake", Controldescription = "S brakes." });
                db.Insert(new GameVehicles { ShowID = 11, Name = "Star Fighter", Description = "A fast fighter." });
                db.Insert(new GameVehicles { ShowID = 12, Name = "Muscle Car", Description = "A loud car." });
                db.Insert(new GameWeapons { ShowID = 11, Name = "Laser", Description = "A red beam." });
                db.Insert(new GameWeapons { ShowID = 12, Name = "Oil Slick", Description = "Makes cars slide." });
                db.Insert(new GameMissions { ShowID = 11, MissionName = "Moon Base", Walkthrough = "Go left.", Missiondescription = "Take the moon base." });
                db.Insert(new GameMissions { ShowID = 12, MissionName = "Canyon Run", Walkthrough = "Stay right.", Missiondescription = "Win the canyon race." });
            }
            // Launching MainActivity again makes the main list read the new rows, where AudioTests
            // stops and starts the device instead.
            phone.Run("launch MainActivity");
            return phone;
        }

        /// <summary>
        /// Space Raid's tabs are detail, with its description, then cheats, achievements and
        /// controls; each list holds only this game's row and has a description screen behind it.
        /// </summary>
        [Fact]
        public void AGamesTabsListOnlyItsRowsAndOpenTheirDescriptions()
        {
            using var phone = WithTwoGames();

            var screen = phone.Run("item Toprated 0");
            Assert.StartsWith("== GameDetails", screen);
            Assert.Contains("tabs: *[0 detail] [1 cheats] [2 achievements] [3 controls]", screen);
            Assert.Contains("TextView #Title \"Space Raid\"", screen);
            Assert.Contains("TextView #displaydescription \"Fly and shoot.\"", screen);

            screen = phone.Run("tab 1");
            Assert.Contains("row 0: Infinite Lives", screen);
            Assert.DoesNotContain("Nitro Boost", screen);
            screen = phone.Run("item menu 0");
            Assert.StartsWith("== Cheatdescription", screen);
            Assert.Contains("row 0: Press up up down.", screen);
            phone.Run("back");

            screen = phone.Run("tab 2");
            Assert.Contains("row 0: First Blood", screen);
            Assert.DoesNotContain("Speed Demon", screen);
            // The achievement's screen row holds the Points label, the points and the description.
            Assert.Contains("row 0: Points: | 10 | Destroy one ship.", phone.Run("item menu 0"));
            phone.Run("back");

            screen = phone.Run("tab 3");
            Assert.Contains("row 0: Fire", screen);
            Assert.DoesNotContain("Brake", screen);
            screen = phone.Run("item menu 0");
            Assert.StartsWith("== VideocontrolDescription", screen);
            Assert.Contains("row 0: Description: | Space bar fires.", screen);
            Assert.DoesNotContain("crash:", screen);
        }

        [Fact]
        public void VehiclesWeaponsAndMissionsOfAGameOpenTheirDescriptions()
        {
            using var phone = WithTwoGames();
            // Road Chase is opened and left before the screens are launched with its ShowID.
            phone.Run("item Toprated 1");
            phone.Run("back");

            // KEY_SHOWID=12 selects Road Chase's rows, so Moon Base, Space Raid's mission, stays
            // out.
            var screen = phone.Run("launch DisplayGmaeMissions KEY_SHOWID=12");
            Assert.Contains("row 0: Canyon Run", screen);
            Assert.DoesNotContain("Moon Base", screen);
            screen = phone.Run("item menu 0");
            Assert.StartsWith("== MissionDescription", screen);
            Assert.Contains("row 0: Walkthrough: | Stay right. | Win the canyon race.", screen);

            screen = phone.Run("launch DisplayGameVehicles KEY_SHOWID=12");
            Assert.Contains("row 0: Muscle Car", screen);
            Assert.DoesNotContain("Star Fighter", screen);
            // A vehicle row opens its description screen.
            Assert.Contains("row 0: A loud car.", phone.Run("item recent 0"));

            // On the large display this command sets, the weapons also come in a grid, and a tap
            // on grid cell 0 opens WeaponDescription.
            phone.Run("screen 1600 2560 2");
            screen = phone.Run("launch DisplayGameWeapons KEY_SHOWID=11");
            Assert.Contains("GridView #gridview", screen);
            Assert.Contains("row 0: Laser", screen);
            screen = phone.Run("item gridview 0");
            Assert.StartsWith("== WeaponDescription", screen);
            Assert.Contains("row 0: A red beam.", screen);
            Assert.DoesNotContain("crash:", screen);
        }

        /// <summary>
        /// Road Chase's cheats are deleted before the game opens, so its cheats tab shows the empty
        /// text and no rows.
        /// </summary>
        [Fact]
        public void AGameWithoutCheatsSaysNoDataAvailable()
        {
            using var phone = WithTwoGames();
            using (var db = phone.Db())
                db.Execute("delete from GameCheats where ShowID = 12");

            phone.Run("item Toprated 1");
            var screen = phone.Run("tab 1");

            Assert.Contains("TextView #textview \"No data available\"", screen);
            Assert.DoesNotContain("row 0:", screen);
        }
    }
}
