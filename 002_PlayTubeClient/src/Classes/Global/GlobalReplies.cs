using Newtonsoft.Json;

// Replies that their calls read only for api_status, the field that tells success.
namespace PlayTubeClient.Classes.Global
{
    public class GetArticleObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }
    }

    public class FetchSessionsObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }
    }

    public class GetBlocksObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }
    }
}
