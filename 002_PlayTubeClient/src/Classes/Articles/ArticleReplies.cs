using Newtonsoft.Json;

// Replies that their calls read only for api_status, the field that tells success.
namespace PlayTubeClient.Classes.Articles
{
    public class ArticleObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }
    }

    public class ArticleCommentObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }
    }
}
