using System;

namespace Common.Library
{
    /// <summary>Kinds of links and lists the data calls are asked for.</summary>
    public enum LinkType
    {
        Movies,
        Video,
        VIDEO,
        Youtube,
        Songs,
        audio,
        Local,
        Bollywood,
        linktype
    }

    /// <summary>Apps that share this code and treat cast links without roles.</summary>
    public enum Apps
    {
        Chotta_Bheem,
        Kungfu_Panda,
        Oggy_and_the_Cockroaches,
        Go_Diego_Go
    }

    /// <summary>YouTube stream qualities that the video player maps to stream itags.</summary>
    public enum YouTubeQuality
    {
        Quality480P,
        Quality720P,
        Quality1080P
    }
}
