/*
 * Maps a popular-channels reply whose "channels" array holds entries that each pair a user record
 * with view, count, subscriber and active-time figures, all received as strings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;

namespace PlayTubeClient.Classes.Video
{
    public class GetPopularChannelsObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        [JsonProperty("api_version", NullValueHandling = NullValueHandling.Ignore)]
        public string Version { get; set; }

        /// <summary>
        /// Stays null when the reply has no "channels" key or a null value there, so check it
        /// before iterating.
        /// </summary>
        [JsonProperty("channels", NullValueHandling = NullValueHandling.Ignore)]
        public List<Channel> Channels { get; set; }

        /// <summary>
        /// One element of the "channels" array. Its figures stay strings, so callers must parse
        /// them before doing arithmetic or sorting.
        /// </summary>
        public class Channel
        {
            [JsonProperty("user_data", NullValueHandling = NullValueHandling.Ignore)]
            public UserDataObject UserData { get; set; }

            [JsonProperty("views", NullValueHandling = NullValueHandling.Ignore)]
            public string Views { get; set; }

            [JsonProperty("count", NullValueHandling = NullValueHandling.Ignore)]
            public string Count { get; set; }

            [JsonProperty("subscribers_count", NullValueHandling = NullValueHandling.Ignore)]
            public string SubscribersCount { get; set; }

            [JsonProperty("active_time", NullValueHandling = NullValueHandling.Ignore)]
            public string ActiveTime { get; set; }
        }
    }
}
