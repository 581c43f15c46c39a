/*
 * Maps the JSON reply of a channel info request: status and version strings plus one user record
 * under "data". A JSON null leaves the property unset.
 */
using System;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;

namespace PlayTubeClient.Classes.Video
{
    public class GetChannelInfoObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        [JsonProperty("api_version", NullValueHandling = NullValueHandling.Ignore)]
        public string Version { get; set; }

        [JsonProperty("data", NullValueHandling = NullValueHandling.Ignore)]
        public UserDataObject DataResult { get; set; }
    }
}
