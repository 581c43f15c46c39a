/*
 * Maps a subscriptions reply where "data" is an array of user records, one per channel. A missing
 * or null array leaves ChannelsList null, so guard before iterating.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;

namespace PlayTubeClient.Classes.Video
{
    public class GetSubscriptionsChannelObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        [JsonProperty("api_version", NullValueHandling = NullValueHandling.Ignore)]
        public string Version { get; set; }

        [JsonProperty("data", NullValueHandling = NullValueHandling.Ignore)]
        public List<UserDataObject> ChannelsList { get; set; }
    }
}
