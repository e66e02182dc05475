/*
 * Game guide tables for a show: cheats, controls, missions with walkthroughs, vehicles, weapons
 * and achievements, each row tied to its show by ShowID and keyed by an auto-incremented id.
 */
using System;
using SQLite;

namespace OnlineVideos.Entities
{
    public class GameCheats
    {
        /// <summary>
        /// The id is assigned on insert and need not be set beforehand.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int CheatID { get; set; }
        /// <summary>
        /// ShowID refers to ShowList.ShowID, but no constraint is declared on it here, so these
        /// rows stay when their show is removed.
        /// </summary>
        public int ShowID { get; set; }
        public string CheatName { get; set; }
        public string CheatData { get; set; }
        public string CheatDescription { get; set; }
    }

    public class GameControls
    {
        [PrimaryKey, AutoIncrement]
        public int ControlId { get; set; }
        public int ShowID { get; set; }
        public string ControlName { get; set; }
        public string Controldescription { get; set; }
    }

    public class GameMissions
    {
        [PrimaryKey, AutoIncrement]
        public int MissionId { get; set; }
        public int ShowID { get; set; }
        public string MissionName { get; set; }
        public string Walkthroughtitle { get; set; }
        public string Walkthrough { get; set; }
        public string Missiondescription { get; set; }
    }

    public class GameVehicles
    {
        [PrimaryKey, AutoIncrement]
        public int VehicleID { get; set; }
        public int ShowID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Image holds text, not picture bytes.
        /// </summary>
        public string Image { get; set; }
        public string Descriptiontitle { get; set; }
        public string Description { get; set; }
    }

    public class GameWeapons
    {
        [PrimaryKey, AutoIncrement]
        public int WeaponID { get; set; }
        public int ShowID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Weapons have the same columns as GameVehicles.
        /// </summary>
        public string Image { get; set; }
        public string Descriptiontitle { get; set; }
        public string Description { get; set; }
    }

    public class GameAchievement
    {
        [PrimaryKey, AutoIncrement]
        public int AchievementId { get; set; }
        public int ShowID { get; set; }
        public string AchievementName { get; set; }
        public string Pointstitle { get; set; }
        /// <summary>
        /// Points is text, so it is compared and sorted as a string, not a number.
        /// </summary>
        public string Points { get; set; }
        public string AchievementDescription { get; set; }
    }
}
