namespace PlayTubeClient.RestCalls
{
    // Request addresses the calls name outside InitializePlayTube.ApiEndpoints: the site base
    // address of the granted licence joined to a path, computed when read.

    public static class QueryUrlString
    {
        /// <summary>
        /// Each read calls Url again, so these values follow whatever base address Url uses at that
        /// moment.
        /// </summary>
        public static string Payment => InitializePlayTube.ApiEndpoints.Url("/api/v1.0/?type=payment");
        public static string GetOrderStatus => InitializePlayTube.ApiEndpoints.Url("/api/v1.0/?type=payment_order_status");
        public static string UploadBankRecipe => InitializePlayTube.ApiEndpoints.Url("/api/v1.0/?type=upload_bank_receipt");
    }

    /// <summary>Article paths; their callers join them to WebsiteUrl.</summary>
    public static class RequestUrlConstants
    {
        /// <summary>
        /// These are compile-time constants, so other assemblies copy their values in and keep the
        /// old text until rebuilt.
        /// </summary>
        public const string ApiV5GetArticles = "/api/v1.0/?type=get_articles";
        public const string ApiV5ArticleGetComments = "/api/v1.0/?type=get_article_comments";
        public const string ApiV5ArticleAddReply = "/api/v1.0/?type=add_article_reply";
    }

    /// <summary>
    /// Same pattern as QueryUrlString: each read joins the path to the current base address.
    /// </summary>
    public static class ActivityUrls
    {
        public static string GetActivities => InitializePlayTube.ApiEndpoints.Url("/api/v1.0/?type=get_activities");
        public static string DisLikeActivity => InitializePlayTube.ApiEndpoints.Url("/api/v1.0/?type=dislike_activity");
        public static string GetReply => InitializePlayTube.ApiEndpoints.Url("/api/v1.0/?type=get_activity_replies");
        public static string GetActivityComments => InitializePlayTube.ApiEndpoints.Url("/api/v1.0/?type=get_activity_comments");
        public static string EditCommentActivity => InitializePlayTube.ApiEndpoints.Url("/api/v1.0/?type=edit_activity_comment");
        public static string DeleteCommentActivity => InitializePlayTube.ApiEndpoints.Url("/api/v1.0/?type=delete_activity_comment");
    }
}
