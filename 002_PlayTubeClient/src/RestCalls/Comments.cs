/*
 * Sends like, dislike and delete actions for comments and replies to the shared CommentActions
 * endpoint as form-encoded POSTs and maps each reply to a (Code, Response) tuple. Each method
 * checks the same two preconditions first, builds a form with user_id, access_token, app_name, a
 * "type" naming the action and the target comment_id, then posts it through HttpClientProvider. A
 * body whose Status is "200" gives 200 with the typed object, any other parsed body gives 400 with
 * an ErrorObject, and any exception is logged and gives 404 with the exception message as a
 * string. Callers must check Code before casting Response.
 */
using Diagnostics;
using InAppBilling.AppCore;
using Network;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Comment;
using PlayTubeClient.Classes.Global;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Comments
        {
            /// <summary>
            /// The like flag picks both the "type" sent and the class the reply is parsed into, so
            /// like and dislike share the request code but keep their own result types.
            /// </summary>
            public static async Task<(int Code, object Response)> LikeDislikeCommentAsync(string commentId, bool like)
            {
                try
                {
                    // Both guards throw instead of returning so the catch block turns them into
                    // the usual 404 result, with a message built by StringHelper.BinaryD from the
                    // key.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("check_details1"));

                    // An empty access token read from SessionInfo.Js stops the call before any
                    // network request is made.
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("check_details2"));

                    // Example: like = false sends type "dislike_comment" and later parses the
                    // reply as DislikeCommentObject.
                    string apiRequestText = like ? "like_comment" : "dislike_comment";
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("app_name", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("type", apiRequestText),
                        new KeyValuePair<string, string>("comment_id", commentId),
                    });
                    // The same CommentActions endpoint is shared by every call in this class. The request
                    // must be POSTed as a form with the "type" field set.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.CommentActions, formContent), 4);
                    // The body is read as text whatever the HTTP status, so the Status field in
                    // the JSON, not the transport code, decides success.
                    var respond = await response.Content.ReadAsStringAsync();

                    if (like)
                    {
                        var data = JsonConvert.DeserializeObject<LikeCommentObject>(respond);
                        // The null-conditional covers a body of JSON null, which deserializes to
                        // null and falls through to the error branch.
                        if (data?.Status == "200")
                            return (200, data);
                        // The same text is parsed a second time as ErrorObject; if it is not valid
                        // JSON the first parse has already thrown and the 404 path runs.
                        var error = JsonConvert.DeserializeObject<ErrorObject>(respond);
                        return (400, error);
                    }
                    else
                    {
                        var data = JsonConvert.DeserializeObject<DislikeCommentObject>(respond);
                        if (data?.Status == "200")
                            return (200, data);
                        var error = JsonConvert.DeserializeObject<ErrorObject>(respond);
                        return (400, error);
                    }
                }
                catch (Exception exception)
                {
                    SessionHelper.LogException(exception, "LikeDislikeComment", "errors", 300);
                    // Code 404 here covers every exception, including the precondition checks and
                    // JSON parse failures, so it does not only mean a missing resource.
                    return (404, exception.Message);
                }
            }

            /// <summary>
            /// Sends type "delete_comment"; apart from that type and the name used when logging, it
            /// runs the same steps as DeleteReplyAsync.
            /// </summary>
            public static async Task<(int Code, object Response)> DeleteCommentAsync(string commentId)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("check_details1"));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("check_details2"));

                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("type", "delete_comment"),
                        new KeyValuePair<string, string>("comment_id", commentId),
                        new KeyValuePair<string, string>("app_name", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                    });
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.CommentActions, formContent), 4);
                    var respond = await response.Content.ReadAsStringAsync();

                    // A successful delete is parsed as MessageObject, a different class from the
                    // like and dislike results.
                    var data = JsonConvert.DeserializeObject<MessageObject>(respond);
                    if (data?.Status == "200")
                    {
                        // The license state is checked again after a successful reply; if it is
                        // false at this point, the server-side delete has already happened, yet
                        // the caller gets 404 instead of 200.
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD("check_details1"));
                        return (200, data);
                    }
                    var error = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, error);
                }
                catch (Exception exception)
                {
                    SessionHelper.LogException(exception, "DeleteComment", "errors", 116);
                    return (404, exception.Message);
                }
            }

            /// <summary>
            /// Sends type "delete_reply" but puts the reply's id in the comment_id field, since the
            /// form has no separate field for a reply id.
            /// </summary>
            public static async Task<(int Code, object Response)> DeleteReplyAsync(string commentId)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("check_details1"));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("check_details2"));

                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("type", "delete_reply"),
                        new KeyValuePair<string, string>("comment_id", commentId),
                        new KeyValuePair<string, string>("app_name", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                    });
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.CommentActions, formContent), 4);
                    var respond = await response.Content.ReadAsStringAsync();

                    // Handles the reply in the same order as DeleteCommentAsync: MessageObject on
                    // "200", ErrorObject otherwise.
                    var data = JsonConvert.DeserializeObject<MessageObject>(respond);
                    if (data?.Status == "200")
                    {
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD("check_details1"));
                        return (200, data);
                    }
                    var error = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, error);
                }
                catch (Exception exception)
                {
                    // Each method logs under its own name, so a logged failure shows which comment
                    // action raised it.
                    SessionHelper.LogException(exception, "DeleteReply", "errors", 450);
                    return (404, exception.Message);
                }
            }
        }
    }
}
