/*
 * Data record for one cast entry, linking a show, a person, the role played and a category.
 */
namespace OnlineVideos.View_Models.AzureService
{
     public class ShowCast
     {
        public string id { get; set; }
        public int CastID { get; set; }
        public int ShowID { get; set; }
        public int PersonID { get; set; }
        public int RoleID { get; set; }
        public int CategoryID { get; set; }
       
     }
}
