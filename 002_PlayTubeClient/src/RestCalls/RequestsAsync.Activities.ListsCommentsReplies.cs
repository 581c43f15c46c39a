/*
 * Three async calls post form-encoded requests to one API URL to fetch a user's activity list, the
 * comments on activities, and the replies to an activity comment. Each call follows the same path:
 * two guards that throw before any traffic, a form built from session values plus the call's own
 * fields, a POST through the shared client with retries, and then the body parsed as the typed
 * reply or, failing that, as an ErrorObject. The tuple's first item tells the caller how to cast
 * the second: 200 gives the typed reply, 400 gives an ErrorObject, and 404 gives an exception
 * message string.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Net.Http;
using PlayTubeClient.Classes.Activities;
using PlayTubeClient.Classes.Comment;
using PlayTubeClient.Classes.Global;
using InAppBilling.AppCore;
using Diagnostics;
using Network;

namespace PlayTubeClient.RestCalls
{
	public static partial class RequestsAsync
	{
        public static partial class Activities
        {
            /// <summary>
            /// activityType is posted as the type field beside a fixed user_profile value. limit
            /// and offset default to empty strings, which are still sent as empty form fields.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> GetUserActivitiesListAsync(string activityType, string limit = "", string offset = "")
            {
                try
                {
                    // Both guards throw instead of returning. A failed check therefore takes the
                    // same catch path as a network fault and reaches the caller as 404 with the
                    // message text.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("ConnectionFailed"));

                    // The check reads the token through GetAccessToken on SessionInfo.Js, while
                    // the form posts Current.AccessToken. An empty result here stops the call
                    // before anything is sent.
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("AppNotAuthorized"));

                    var postData = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("app_id", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("user_profile", "activities"),
                        new KeyValuePair<string, string>("type", activityType),
                        new KeyValuePair<string, string>("limit", limit),
                        new KeyValuePair<string, string>("offset", offset)
                    });

                    // The request is handed to RetryAsync with 4, which sends it again on a
                    // retryable status. Any exception it lets through
                    // ends up in the catch below.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.ApiUrl, postData), 4);
                    // The body is read whatever the HTTP status was, so an error response still
                    // flows into the JSON parsing below.
                    var res = await response.Content.ReadAsStringAsync();
                    // Text that is not valid JSON makes DeserializeObject throw, which lands in
                    // the catch as 404. A null result fails the check below through the
                    // null-conditional and falls to the error parse.
                    var respond = JsonConvert.DeserializeObject<GetActivitiesObject>(res);
                    // Success is judged by the Status string inside the body, not by the HTTP
                    // code. For example, a body with Status "400" or no Status at all goes on to
                    // the error parse.
                    if (respond?.Status == "200")
                        return (200, respond);

                    // The same raw text is parsed a second time as an error object. If the server
                    // sent no usable error body, error may be null, so callers must not assume
                    // the 400 case always carries an ErrorObject.
                    var error = JsonConvert.DeserializeObject<ErrorObject>(res);
                    return (400, error);
                }
                catch (Exception e)
                {
                    // The exception is logged with the method and class names. The caller gets
                    // only its message text, not the exception object.
                    SessionHelper.LogException(e, "GetUserActivitiesListAsync", "RequestsAsync.Activities", 55);
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// This follows the same flow as the activity list, but the fixed value goes in
            /// news_feed_id and the caller's type goes in the type field.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> GetActivitiesCommentsAsync(string type, string limit = "", string offset = "")
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("ConnectionFailed"));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("AppNotAuthorized"));

                    var postData = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("app_id", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("news_feed_id", "comments"),
                        new KeyValuePair<string, string>("type", type),
                        new KeyValuePair<string, string>("limit", limit),
                        new KeyValuePair<string, string>("offset", offset)
                    });

                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.ApiUrl, postData), 4);
                    var res = await response.Content.ReadAsStringAsync();
                    // Only the target type differs from the first method; the 200/400/404 contract
                    // is the same.
                    var respond = JsonConvert.DeserializeObject<GetCommentsActivityObject>(res);
                    if (respond?.Status == "200")
                        return (200, respond);

                    var error = JsonConvert.DeserializeObject<ErrorObject>(res);
                    return (400, error);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "GetActivitiesCommentsAsync", "RequestsAsync.Activities", 226);
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// Replies are addressed by newsFeedId and firstCommentId. lastCommentId defaults to
            /// empty and is then posted as an empty field.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> GetActivitiesCommentsRepliesAsync(string newsFeedId, string firstCommentId, string lastCommentId = "")
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("ConnectionFailed"));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("AppNotAuthorized"));

                    // Here comment_id holds the fixed value and news_feed_id takes the caller's
                    // id, the reverse of the comments call.
                    var postData = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("app_id", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("comment_id", "replies"),
                        new KeyValuePair<string, string>("news_feed_id", newsFeedId),
                        new KeyValuePair<string, string>("first_comment_id", firstCommentId),
                        new KeyValuePair<string, string>("last_comment_id", lastCommentId)
                    });

                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.ApiUrl, postData), 4);
                    var res = await response.Content.ReadAsStringAsync();
                    // A reply whose Status is "200" is returned as it is. A body with Status "404"
                    // skips this and is parsed again as an ErrorObject, which is still returned
                    // under 400.
                    var respond = JsonConvert.DeserializeObject<GetRepliesObject>(res);
                    if (respond?.Status == "200")
                        return (200, respond);

                    var error = JsonConvert.DeserializeObject<ErrorObject>(res);
                    return (400, error);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "GetActivitiesCommentsRepliesAsync", "RequestsAsync.Activities", 182);
                    // As in the other two methods, 404 means no parsed reply came back: a guard
                    // failed, the POST or retry threw, or the JSON could not be read.
                    return (404, e.Message);
                }
            }
        }
    }
}
