using System;
using SQLite;

namespace OnlineVideos.Data
{
    /// <summary>A role a person plays in a show (table CastRoles); ShowCast.RoleID points here.</summary>
    public class CastRoles
    {
        [PrimaryKey]
        public int RoleID { get; set; }
        public string Name { get; set; }
    }
}
