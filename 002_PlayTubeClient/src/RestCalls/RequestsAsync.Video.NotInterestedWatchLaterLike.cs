/*
 * Sends video actions for the signed-in user to the server as form-encoded POSTs: marking a video
 * not interested, adding it to watch later, and liking or disliking it. Each method checks the
 * billing license and the stored access token, builds a form with license key, user id, access
 * token and its own fields, then posts through the shared client wrapped in RetryAsync. A "status"
 * of "200" in the reply gives 200, any other reply gives 400 with an ErrorObject, and any thrown
 * exception gives 404 with its message. Every call reads shared session state from SessionHelper,
 * SessionInfo.Js, InitializePlayTube and Current.
 */
using Android.App;
using Diagnostics;
using InAppBilling.AppCore;
using Network;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using PlayTubeTv;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Video
        {
            /// <summary>
            /// Returns a tuple whose element names are apiStatus and respond; the Api_status and
            /// Respond names in the returned literals are ignored by C#, so callers use the
            /// declared names.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> SetNotInterestedAsync(bool dislike, string videoId)
            {
                try
                {
                    // Throwing here sends control to the catch block, so an unlicensed state
                    // becomes a 404 result without any network request.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(Application.Context.GetText(Resource.String.Lbl_something_went_wrong)));

                    // The token checked here comes from SessionInfo.Js, while the form below sends
                    // Current.AccessToken.
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(Application.Context.GetText(Resource.String.Lbl_something_went_wrong)));

                    // The dislike flag only picks the action text: true sends "is_disliked" and
                    // false sends "is_liked".
                    var action = dislike ? "is_disliked" : "is_liked";
                     
                    // The request carries five fields, with the video id sent under the key
                    // "post_id".
                    var formContent = new FormUrlEncodedContent(new[] {
                        new KeyValuePair<string, string>("license_key", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)), 
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId), 
                        new KeyValuePair<string, string>("access_token", Current.AccessToken), 
                        new KeyValuePair<string, string>("action", action), 
                        new KeyValuePair<string, string>("post_id", videoId), 
                    });

                    // The POST is handed to RetryAsync, with 4 as its second argument.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.NotInterested, formContent), 4);
                    var json = await response.Content.ReadAsStringAsync();
                    // The body is parsed as a MessageObject and its Status is compared as text. An
                    // empty body makes data null and falls through to the error branch, and
                    // malformed JSON throws and ends in the 404 path.
                    var data = Newtonsoft.Json.JsonConvert.DeserializeObject<MessageObject>(json);
                    if (data?.Status == "200")
                    {
                        // The license is checked again after a successful reply. If it no longer
                        // holds, the server's success is discarded and the caller gets 404 with
                        // the exception message.
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD(Application.Context.GetText(Resource.String.Lbl_something_went_wrong)));
                        return (Api_status: 200, Respond: data);
                    }
                     
                    // The same JSON text is parsed a second time as an ErrorObject. Nothing checks
                    // that it really has that shape, so the error object may have empty fields.
                    var error = Newtonsoft.Json.JsonConvert.DeserializeObject<ErrorObject>(json);
                    return (Api_status: 400, Respond: error);
                }
                catch (Exception exception)
                {
                    // Logs the exception with fixed labels and a fixed number, then returns its
                    // message as the response object.
                    SessionHelper.LogException(exception, "RequestsAsync", "GetVideosInfo", 1275);
                    return (Api_status: 404, Respond: exception.Message);
                }
            }

            /// <summary>
            /// Adds a video to a list by sending action "add". It uses the same three status codes
            /// as SetNotInterestedAsync, with MessageCodeObject as the success shape.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> AddToWatchLaterAsync(string videoId)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(Application.Context.GetText(Resource.String.Lbl_something_went_wrong)));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(Application.Context.GetText(Resource.String.Lbl_something_went_wrong)));

                    // Same fields as the not-interested call, except that the action is the fixed
                    // text "add".
                    var formContent = new FormUrlEncodedContent(new[] {
                        new KeyValuePair<string, string>("license_key", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("post_id", videoId),
                        new KeyValuePair<string, string>("action", "add")
                    });

                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.WatchLaterVideos, formContent), 4);
                    var json = await response.Content.ReadAsStringAsync();
                    // A success reply is parsed as MessageCodeObject, not the MessageObject used
                    // by SetNotInterestedAsync.
                    var data = Newtonsoft.Json.JsonConvert.DeserializeObject<MessageCodeObject>(json);
                    if (data?.Status == "200")
                    {
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD(Application.Context.GetText(Resource.String.Lbl_something_went_wrong)));
                        return (Api_status: 200, Respond: data);
                    }
                    else
                    {
                        var error = Newtonsoft.Json.JsonConvert.DeserializeObject<ErrorObject>(json);
                        return (Api_status: 400, Respond: error);
                    }
                }
                catch (Exception exception)
                {
                    SessionHelper.LogException(exception, "RequestsAsync", "VideoAddViewMoreTimeAsync", 927);
                    return (Api_status: 404, Respond: exception.Message);
                }
            }

            /// <summary>
            /// Sends the video id with the caller's type text unchanged. On success the response
            /// object is the raw JSON string, not a parsed object.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> LikeDislikeVideoAsync(string videoId, string type)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(Application.Context.GetText(Resource.String.Lbl_something_went_wrong)));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(Application.Context.GetText(Resource.String.Lbl_something_went_wrong)));

                    var formContent = new FormUrlEncodedContent(new[] {
                        new KeyValuePair<string, string>("video_id", videoId), 
                        new KeyValuePair<string, string>("type", type), 
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId), 
                        new KeyValuePair<string, string>("access_token", Current.AccessToken), 
                        new KeyValuePair<string, string>("license_key", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)), 
                    });

                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.LikeDislikeVideos, formContent), 4);
                    var json = await response.Content.ReadAsStringAsync();
                    // Reads only the "status" entry of a generic dictionary. A reply without that
                    // key throws KeyNotFoundException, and an empty body gives a null dictionary
                    // and a NullReferenceException; both end as 404. A numeric 200 also matches,
                    // because ToString turns it into "200".
                    var status = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(json)["status"]?.ToString();
                    if (status == "200")
                    {
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD(Application.Context.GetText(Resource.String.Lbl_something_went_wrong)));
                        // The caller receives the unparsed JSON text and must parse the like or
                        // dislike details itself.
                        return (Api_status: 200, Respond: json);
                    }
                    else
                    {
                        var error = Newtonsoft.Json.JsonConvert.DeserializeObject<ErrorObject>(json);
                        return (Api_status: 400, Respond: error);
                    }
                }
                catch (Exception exception)
                {
                    SessionHelper.LogException(exception, "RequestsAsync", "GetAllMembershipsAsync", 402);
                    // As in the other two methods, license, token, network and parsing failures
                    // all share this 404 code, so callers can tell them apart only by the message
                    // text.
                    return (Api_status: 404, Respond: exception.Message);
                }
            }
        }
    }
}
