/*
 * Sends three authenticated form posts to the PlayTube API: a reaction to an activity, a like by
 * id, and a report. Each call returns a status code paired with a payload. Every method follows
 * the same path: check licensing and sign-in, build a form from session values, post it through
 * the shared client via RetryAsync, then parse the response body as JSON. Success is decided by
 * the body's "status" field, not the HTTP status. Any exception, including the two guard checks,
 * is logged and returned as code 404 with the exception message.
 */
using Newtonsoft.Json;
using PlayTubeClient.Classes.Activities;
using PlayTubeClient.Classes.Global;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Diagnostics;
using InAppBilling.AppCore;
using Network;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Activities 
        {
            /// <summary>
            /// Returns (200, MessageObject) when the body's status is "success", (400, ErrorObject)
            /// otherwise, and (404, message string) on any exception, so callers must check
            /// ApiStatus before casting ConnectData.
            /// </summary>
            public static async Task<(int ApiStatus, object ConnectData)> ReactionActivity(string activityId)
            {
                try
                {
                    // These guards throw rather than return, so they fall into the catch below and
                    // reach the caller as 404 with the decoded message text.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("PLACEHOLDER_NOT_LICENSED"));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("PLACEHOLDER_NOT_SIGNED_IN"));

                    // The first four fields are shared by all three requests and are read from
                    // session state at call time, so a sign-out between calls changes what is
                    // sent.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                    new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                    new KeyValuePair<string, string>("consent", Current.AccessToken),
                    new KeyValuePair<string, string>("hash", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                    new KeyValuePair<string, string>("ver", GlobalClass.ApplicationVersion),
                    new KeyValuePair<string, string>("activity_id", activityId)
                    });

                    // The post is wrapped in a lambda so that RetryAsync, given 4 here, can invoke
                    // PostAsync on the shared client again for each attempt.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.ReactionActivity, formContent), 4);
                    var res = await response.Content.ReadAsStringAsync();

                    // The HTTP status code is never inspected. A non-JSON body makes
                    // DeserializeObject throw and ends in the catch as 404. A body whose status is
                    // anything other than "success", or that deserializes to null, yields 400 with
                    // the same text parsed as ErrorObject.
                    var data = JsonConvert.DeserializeObject<MessageObject>(res);
                    return data?.Status == "success" ? (200, data) : (400, JsonConvert.DeserializeObject<ErrorObject>(res));
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "#RequestsAsync", "ReactionActivity", 312);
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// Follows the same flow as ReactionActivity but sends commentId under the "video_id"
            /// field to the ReactionActivity endpoint, and parses a successful body as
            /// LikeActivityObject.
            /// </summary>
            public static async Task<(int ApiStatus, object ConnectData)> LikeComment(string commentId)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("PLACEHOLDER_NOT_LICENSED"));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("PLACEHOLDER_NOT_SIGNED_IN"));

                    var formContent = new FormUrlEncodedContent(new[]
                    {
                    new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                    new KeyValuePair<string, string>("consent", Current.AccessToken),
                    new KeyValuePair<string, string>("hash", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                    new KeyValuePair<string, string>("ver", GlobalClass.ApplicationVersion),
                    new KeyValuePair<string, string>("video_id", commentId)
                    });

                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.ReactionActivity, formContent), 4);
                    var res = await response.Content.ReadAsStringAsync();

                    var data = JsonConvert.DeserializeObject<LikeActivityObject>(res);
                    return data?.Status == "success" ? (200, data) : (400, JsonConvert.DeserializeObject<ErrorObject>(res));
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "#RequestsAsync", "LikeComment", 138);
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// Posts to the ReportPost endpoint with videoId in the "type" field and the report
            /// text in "text"; a successful body parses as MessageObject.
            /// </summary>
            public static async Task<(int ApiStatus, object ConnectData)> ReportActivity(string videoId, string text)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("PLACEHOLDER_NOT_LICENSED"));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("PLACEHOLDER_NOT_SIGNED_IN"));

                    var formContent = new FormUrlEncodedContent(new[]
                    {
                    new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                    new KeyValuePair<string, string>("consent", Current.AccessToken),
                    new KeyValuePair<string, string>("hash", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                    new KeyValuePair<string, string>("ver", GlobalClass.ApplicationVersion),
                    new KeyValuePair<string, string>("type", videoId),
                    new KeyValuePair<string, string>("text", text)
                    });

                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.ReportPost, formContent), 4);
                    var res = await response.Content.ReadAsStringAsync();

                    var data = JsonConvert.DeserializeObject<MessageObject>(res);
                    return data?.Status == "success" ? (200, data) : (400, JsonConvert.DeserializeObject<ErrorObject>(res));
                }
                catch (Exception e)
                {
                    // The method name logged here is "ReportComment", so log searches for failures
                    // of this method must use that name.
                    SessionHelper.LogException(e, "#RequestsAsync", "ReportComment", 270);
                    return (404, e.Message);
                }
            }
        }
    }
}
