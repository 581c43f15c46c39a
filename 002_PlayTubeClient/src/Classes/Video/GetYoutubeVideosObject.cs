using System.Collections.Generic;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;

// Replies that their calls read only for api_status, the field that tells success.
namespace PlayTubeClient.Classes.Video
{
    public class GetYoutubeVideosObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }
    }

    public class GetAdsVideosListObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        [JsonProperty("data", NullValueHandling = NullValueHandling.Ignore)]
        public List<VideoAdDataObject> Data { get; set; }
    }
}
