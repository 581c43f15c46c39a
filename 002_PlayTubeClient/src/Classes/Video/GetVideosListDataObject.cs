/*
 * Maps a video list reply whose "data" key is a plain array of video records. GetVideosListObject,
 * by contrast, reads its list from the "videos" key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;

namespace PlayTubeClient.Classes.Video
{
    public class GetVideosListDataObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }
        [JsonProperty("api_version", NullValueHandling = NullValueHandling.Ignore)]
        public string Version { get; set; }

        [JsonProperty("data", NullValueHandling = NullValueHandling.Ignore)]
        public List<VideoDataObject> VideoList { get; set; }
    }
}
