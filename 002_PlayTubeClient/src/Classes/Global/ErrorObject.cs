using Newtonsoft.Json;

namespace PlayTubeClient.Classes.Global
{
    /// <summary>
    /// The server's error reply: a status and the error text under "errors".
    /// </summary>
    public class ErrorObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        [JsonProperty("errors", NullValueHandling = NullValueHandling.Ignore)]
        public ErrorsClass errors { get; set; }

        public class ErrorsClass
        {
            [JsonProperty("error_id", NullValueHandling = NullValueHandling.Ignore)]
            public string ErrorId { get; set; }

            [JsonProperty("error_text", NullValueHandling = NullValueHandling.Ignore)]
            public string ErrorText { get; set; }
        }
    }
}
