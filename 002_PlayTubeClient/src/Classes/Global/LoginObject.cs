using Newtonsoft.Json;

namespace PlayTubeClient.Classes.Global
{
    /// <summary>A sign-in or registration reply: the user id and the session id of the new session.</summary>
    public class LoginObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public int Status { get; set; }

        [JsonProperty("data", NullValueHandling = NullValueHandling.Ignore)]
        public LoginData data { get; set; }

        public class LoginData
        {
            [JsonProperty("user_id", NullValueHandling = NullValueHandling.Ignore)]
            public string UserId { get; set; }

            [JsonProperty("session_id", NullValueHandling = NullValueHandling.Ignore)]
            public string SessionId { get; set; }
        }
    }
}
