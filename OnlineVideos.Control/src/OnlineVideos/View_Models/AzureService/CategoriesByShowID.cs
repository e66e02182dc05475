/*
 * Data record linking one show ID to one category ID.
 */
namespace OnlineVideos.View_Models.AzureService
{
  public  class CategoriesByShowID
    {
      public string id { get; set; }
      public int ShowID { get; set; }
      public int CatageoryID { get; set; }
    }
}
