using Newtonsoft.Json;

// Replies that their calls read only for api_status, the field that tells success.
namespace PlayTubeClient.Classes.Global.Payment
{
    public class PaymentObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }
    }
}
