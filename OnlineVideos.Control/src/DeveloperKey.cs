/*
 * Exposes a single static, writable key string for other code.
 */
namespace OnlineVideos.Control
{
    public static class DeveloperKey
    {

        public static string Key = "YOUR_API_KEY"; 
    }
}
