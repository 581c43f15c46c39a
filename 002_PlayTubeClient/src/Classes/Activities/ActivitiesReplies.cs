using Newtonsoft.Json;

// Replies that their calls read only for api_status, the field that tells success.
namespace PlayTubeClient.Classes.Activities
{
    public class ActivitiesObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public int Status { get; set; }
    }

    public class LikeActivityObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }
    }

    public class GetActivitiesObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }
    }

    public class GetCommentsActivityObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }
    }
}
