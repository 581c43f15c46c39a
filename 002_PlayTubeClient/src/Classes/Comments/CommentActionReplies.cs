using Newtonsoft.Json;

namespace PlayTubeClient.Classes.Comments
{
    /// <summary>The reply of a comment action: api_status, and the error text when it failed.</summary>
    public class CommentActionObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public string ApiStatus { get; set; }

        [JsonProperty("errors", NullValueHandling = NullValueHandling.Ignore)]
        public ErrorsClass Errors { get; set; }

        public class ErrorsClass
        {
            [JsonProperty("error_text", NullValueHandling = NullValueHandling.Ignore)]
            public string ErrorText { get; set; }
        }
    }

    public class AddCommentObject : CommentActionObject { }

    public class EditCommentObject : CommentActionObject { }

    public class AddLikeOrDislikeCommentObject : CommentActionObject { }

    public class AddReplyVideoCommentObject : CommentActionObject { }
}
