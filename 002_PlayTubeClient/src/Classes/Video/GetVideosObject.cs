/*
 * Maps a reply whose "data" object groups video records into five lists, keyed featured, top,
 * latest, fav and live. The whole object may be null when "data" is absent.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;

namespace PlayTubeClient.Classes.Video
{
    public class GetVideosObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }
        [JsonProperty("api_version", NullValueHandling = NullValueHandling.Ignore)]
        public string Version { get; set; }

        [JsonProperty("data", NullValueHandling = NullValueHandling.Ignore)]
        public Data DataResult { get; set; }

        /// <summary>
        /// Each list is read on its own and stays null when its key is absent or null. One section
        /// can be missing while the others are filled, so check each list before binding it.
        /// </summary>
        public class Data
        {
            [JsonProperty("featured", NullValueHandling = NullValueHandling.Ignore)]
            public List<VideoDataObject> Featured { get; set; }

            [JsonProperty("top", NullValueHandling = NullValueHandling.Ignore)]
            public List<VideoDataObject> Top { get; set; }

            [JsonProperty("latest", NullValueHandling = NullValueHandling.Ignore)]
            public List<VideoDataObject> Latest { get; set; }

            [JsonProperty("fav", NullValueHandling = NullValueHandling.Ignore)]
            public List<VideoDataObject> Fav { get; set; }

            [JsonProperty("live", NullValueHandling = NullValueHandling.Ignore)]
            public List<VideoDataObject> Live { get; set; }
        }
    }
}
