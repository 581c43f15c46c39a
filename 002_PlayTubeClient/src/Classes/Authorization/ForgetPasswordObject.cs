using Newtonsoft.Json;

// Replies that their calls read only for api_status, the field that tells success.
namespace PlayTubeClient.Classes.Authorization
{
    public class ForgetPasswordObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public int Status { get; set; }
    }
}
