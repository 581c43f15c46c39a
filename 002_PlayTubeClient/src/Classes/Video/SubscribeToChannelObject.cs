/*
 * Maps the reply to a subscribe request, which carries only status and version. Status is text, so
 * compare it as a string.
 */
using Newtonsoft.Json;

namespace PlayTubeClient.Classes.Video
{
    public class SubscribeToChannelObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        [JsonProperty("api_version", NullValueHandling = NullValueHandling.Ignore)]
        public string Version { get; set; }
    }
}
