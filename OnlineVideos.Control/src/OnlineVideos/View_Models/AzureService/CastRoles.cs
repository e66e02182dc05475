/*
 * Data record pairing a role ID and name with an application ID.
 */
namespace OnlineVideos.View_Models.AzureService
{
   public class CastRoles
    {
        public string id { get; set; }
        public int RoleID { get; set; }
        public string Name { get; set; }
        public int ApplicationID { get; set; }
    }
}
