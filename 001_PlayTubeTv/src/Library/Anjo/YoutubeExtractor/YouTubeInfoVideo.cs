using System.Collections.Generic;
using Newtonsoft.Json;

namespace PlayTubeTv.Library.Anjo.YoutubeExtractor
{
    /// <summary>
    /// Reply of the first link service: the video's playable items, each with its address.
    /// </summary>
    public class YouTubeInfoVideo1
    {
        [JsonProperty("videos", NullValueHandling = NullValueHandling.Ignore)]
        public VideosClass Videos { get; set; }

        public class VideosClass
        {
            [JsonProperty("items", NullValueHandling = NullValueHandling.Ignore)]
            public List<ItemClass> Items { get; set; }
        }

        public class ItemClass
        {
            [JsonProperty("url", NullValueHandling = NullValueHandling.Ignore)]
            public string Url { get; set; }
        }
    }

    /// <summary>
    /// One item of the second link service's reply: a format (itag) and its address.
    /// </summary>
    public class YouTubeInfoVideo2
    {
        [JsonProperty("itag", NullValueHandling = NullValueHandling.Ignore)]
        public long Itag { get; set; }

        [JsonProperty("url", NullValueHandling = NullValueHandling.Ignore)]
        public string Url { get; set; }
    }

    /// <summary>
    /// Reply of the third link service: for each itag, a list whose first entry is the address.
    /// </summary>
    public class YouTubeInfoVideo3
    {
        [JsonProperty("link", NullValueHandling = NullValueHandling.Ignore)]
        public Dictionary<string, List<string>> Link { get; set; }
    }
}
