using Diagnostics;
using InAppBilling.AppCore;

namespace PlayTubeClient
{
    public partial class InitializePlayTube
    {
        /// <summary>
        /// Reads the licence session value, "site address|server key".
        /// </summary>
        public static class StringHelper
        {
            /// <summary>Part of the string hiding: the text is handed back as it is.</summary>
            public static string BinaryD(string value) => value;

            /// <summary>The site base address carried by the session value; "" for an empty one.</summary>
            public static string GetAccessToken(string js) => Part(js, 0);

            /// <summary>The server key carried by the session value; "" for an empty one.</summary>
            public static string GetUserKey(string js) => Part(js, 1);

            /// <summary>Ends the signed-in user's local session: user id and access token.</summary>
            public static void ClearSession()
            {
                UserId = null;
                Current.AccessToken = null;
            }

            private static string Part(string js, int index)
            {
                var parts = (js ?? "").Split('|');
                return parts.Length > index ? parts[index] : "";
            }
        }

        /// <summary>Whether the client may go online: its licence was granted.</summary>
        public static bool GetStatusOnline() => SessionHelper.BillingState.IsLicensed;

        public static string GetVideoCommentsUrl => ApiEndpoints.Url("/api/v1.0/?type=get_video_comments");
        public static string GetCommentsByIdUrl => ApiEndpoints.Url("/api/v1.0/?type=get_comment_replies");

        // Paths the message calls join to WebsiteUrl themselves.
        public static string ApiGetChats => "/api/v1.0/?type=get_chats";
        public static string ApiGetUserMessages => "/api/v1.0/?type=get_user_messages";
        public static string ApiSendMessage => "/api/v1.0/?type=send_message";
        public static string ApiDeleteChat => "/api/v1.0/?type=delete_chat";

        /// <summary>
        /// The site's request addresses: the base address of the granted licence (as StringTable
        /// reads it) joined to a path. Each is computed when read, so a session granted later is
        /// seen; before that only the path is left.
        /// </summary>
        public static class ApiEndpoints
        {
            public static string Url(string path) => StringHelper.GetAccessToken(SessionInfo.Js) + path;

            private static string Type(string type) => Url("/api/v1.0/?type=" + type);

            // Joined by its caller to another site's address and an access token.
            public static string APP_GET_USER_DATA => "/app_api.php?type=get_user_data&access_token=";
            public static string Activities => Type("activities");
            public static string AddAndAdProgress => Type("add_ad_progress");
            public static string AddLikeDislikeArticle => Type("like_dislike_article");
            public static string AddView => Type("add_view");
            public static string AddViewV2 => Type("add_view_v2");
            public static string ApiRequestUrl => Url("/api/");
            public static string ApiServicesByInAppPurchase => Type("in_app_purchase_services");
            public static string ApiUrl => Url("/api/v1.0/");
            public static string ArticleAddComment => Type("add_article_comment");
            public static string Articles => Type("articles");
            public static string ArticlesList => Type("articles_list");
            public static string BlockUser => Type("block_user");
            public static string CashFreeRequestUrl => Type("cashfree");
            public static string CategoryVideosUrl => Type("get_category_videos");
            public static string ChannelImageUrl => Type("update_channel_image");
            public static string ChannelUrl => Type("get_channel_info");
            public static string ChannelVideosUrl => Type("get_channel_videos");
            public static string CheckUserTwoFactor => Type("check_two_factor");
            public static string CommentsUrl => Type("comments");
            public static string CreateArticle => Type("create_article");
            public static string DELETE_PLAYLIST => Type("delete_playlist");
            public static string DeleteVideo => Type("delete_video");
            public static string EditPlaylist => Type("edit_playlist");
            public static string EditVideo => Type("edit_video");
            public static string EmailSettings => Type("email_settings");
            public static string EndpointLive => Type("live");
            public static string FetchAds => Type("fetch_ads");
            public static string FetchPlaylist => Type("fetch_playlist");
            public static string FetchPlaylistVideo => Type("fetch_playlist_videos");
            public static string FetchSessionsUrl => Type("sessions");
            public static string GetPlaylistVideos => Type("get_playlist_videos");
            public static string GenerateCode => Type("generate_tv_code");
            public static string GetArticle => Type("get_article");
            public static string GetNotifications => Type("notifications");
            public static string GetUpgradeLetUsUpdate => Type("upgrade");
            public static string HistoryVideosUrl => Type("history_videos");
            public static string InitializeIyzipay => Type("initialize_iyzipay");
            public static string InitializePayPal => Type("initialize_paypal");
            public static string InitializePayStack => Type("initialize_paystack");
            public static string InitializePaymentUrl => Type("initialize_payment");
            public static string InitializePaystack => Type("initialize_paystack");
            public static string InitializeSecurionPayApi => Type("initialize_securionpay");
            // Its caller appends the video id.
            public static string DeleteVideoById => Type("delete_video&video_id=");
            public static string FacebookVideos => Type("facebook_videos");
            public static string LikeActivity => Type("like_activity");
            public static string LikeDislikeVideos => Type("like_dislike_video");
            public static string CommentActions => Type("comment_actions");
            public static string LiveCreateThumb => Type("live_thumbnail");
            public static string LiveDelete => Type("delete_live");
            public static string Logout => Type("logout");
            public static string MessagesUrl => Type("messages");
            public static string MonetizationUrl => Type("monetization");
            // Its caller appends its own path and query.
            public static string MostViewedVideosUrl => Url("");
            public static string NotInterested => Type("not_interested");
            public static string OpenNotificationWebFromApp => Type("notification_link");
            public static string PathPlayTubeApiAlipayCheckout => Type("alipay_checkout");
            public static string PathPlayTubeApiInAppPayment => Type("in_app_payment");
            public static string PathPlayTubeApiVipCheckout => Type("vip_checkout");
            public static string PayPerViewUrl => Type("pay_per_view");
            public static string PayStack => Type("paystack");
            public static string PopularChannelsUrl => Type("popular_channels");
            public static string PurchaseUserV2Api => Type("purchase_v2");
            public static string RazorPay => Type("razorpay");
            public static string ReactionActivity => Type("activity_reaction");
            public static string RecommendedVideosUrl => Type("recommended_videos");
            public static string Register => Type("register");
            public static string ReportPost => Type("report");
            public static string SendMessage => Type("send_message");
            public static string SendMessageUrl => Type("send_message");
            public static string SettingsTfaAjax => Type("two_factor_settings");
            // Its caller appends its own path and query.
            public static string SubscriptionsChannelUrl => Url("");
            public static string TextRequestUrl => Type("text_request");
            public static string TransactionApi => Type("transaction");
            public static string TvLoginUrl => Type("tv_login");
            public static string DeleteHistory => Type("delete_history");
            public static string UpdateImageUrl => Type("update_image");
            public static string UserInteractions => Type("blocked_users");
            public static string SearchVideos => Type("search_videos");
            public static string VideoSchedule => Type("video_schedule");
            public static string VideosUrl => Type("get_videos");
            public static string VoucherApi => Type("voucher");
            public static string WatchLaterVideos => Type("watch_later");
            public static string ChangePassword => Type("change_password");
            public static string DeleteAccount => Type("delete_account");
            public static string LikedVideos => Type("liked_videos");
            public static string WatchLaterVideosList => Type("watch_later_videos");
            public static string Movies => Type("movies");

            // The calls of Client.WoWonderApi.
            public static string StockVideosUrl => Type("stock_videos");
            public static string PaidVideosUrl => Type("paid_videos");
            public static string ShortsUrl => Type("shorts");
            public static string NotInterestedVideosUrl => Type("not_interested_videos");
            public static string AdsUrl => Type("ads");
            public static string ReportCopyrightUrl => Type("report_copyright");
        }

        /// <summary>The comment calls' access token and addresses.</summary>
        public static class WoWonderAPi
        {
            /// <summary>The signed-in user's access token.</summary>
            public static string GetAccessToken() => Current.AccessToken;

            public static class RequestJsonUrlBuilder
            {
                public static string AddComment => ApiEndpoints.Url("/api/v1.0/?type=add_comment");
                public static string EditComment => ApiEndpoints.Url("/api/v1.0/?type=edit_comment");
                public static string AddLikeOrDislikeComment => ApiEndpoints.Url("/api/v1.0/?type=like_dislike_comment");
                public static string AddLikeOrDislikeCommentReply => ApiEndpoints.Url("/api/v1.0/?type=like_dislike_reply");
                public static string ReplyVideoComments => ApiEndpoints.Url("/api/v1.0/?type=reply_comment");
                public static string EditCommentReply => ApiEndpoints.Url("/api/v1.0/?type=edit_reply");
            }
        }
    }
}
