using System;

namespace OnlineVideos.Library
{
    /// <summary>HTTP verbs for WebRequest.Method.</summary>
    public static class HttpMethod
    {
        public const string Get = "GET";
    }
}
