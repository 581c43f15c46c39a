/*
 * Maps a video list reply that carries its array under "videos" rather than "data". A missing or
 * null key leaves VideoList null, so guard before iterating.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;

namespace PlayTubeClient.Classes.Video
{
    public class GetVideosListObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }
        [JsonProperty("api_version", NullValueHandling = NullValueHandling.Ignore)]
        public string Version { get; set; }

        [JsonProperty("videos", NullValueHandling = NullValueHandling.Ignore)]
        public List<VideoDataObject> VideoList { get; set; }
    }
}
