/*
 * Fetches video lists from the server's video endpoints for the home feed sections, for a category
 * and for a channel. Each method first checks the billing licence and a stored access token. It
 * then posts a form with the user id, access token and a session-derived key through the shared
 * HttpClient wrapped in RetryAsync. Results come back as a (status, object) tuple. GetVideosAsync
 * maps the body itself, while the category and channel calls pass the response to a relay object
 * and return that relay's tuple. Any exception, including a failed check, is logged and returned
 * as 404 with its message.
 */
using Diagnostics;
using InAppBilling.AppCore;
using Network;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Video;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;


namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Video
        {
            /// <summary>
            /// Returns (200, GetVideosObject) when the body's Status is "200", (400, ErrorObject)
            /// for any other body, and (404, message) if anything throws. Each offset pages one
            /// feed section independently.
            /// </summary>
            public static async Task<(int apiStatus, object result)> GetVideosAsync(string featuredOffset = "", string topOffset = "", string latestOffset = "", string favOffset = "", string liveOffset = "", string limit = "")
            {
                try
                {
                    // A failed licence check throws before any network work, so the caller gets
                    // 404 with the decoded message.
                    if (!SessionHelper.BillingState.IsLicensed) throw new Exception(InitializePlayTube.StringHelper.BinaryD(AppResources.Text_CheckInternt));

                    // An empty stored token also aborts with 404. The form below sends
                    // Current.AccessToken, not this checked value.
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(AppResources.Error_Trying_Check_Response));

                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>(AppResources.API_Static_KEY, InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken)
                    });

                    // Offsets and limit are appended to the URL as given, so an empty string sends
                    // an empty value; RetryAsync starts the PostAsync request, with 4 as its second
                    // argument.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.VideosUrl + "&featured_offset=" + featuredOffset + "&top_offset=" + topOffset + "&latest_offset=" + latestOffset + "&fav_offset=" + favOffset + "&live_offset=" + liveOffset + "&limit=" + limit, formContent), 4);

                    // The body is read whatever the HTTP status code is. Only the JSON Status
                    // field decides the outcome.
                    var stringContent = await response.Content.ReadAsStringAsync();
                     
                    // The null-conditional sends a null deserialization result down the error path
                    // instead of throwing here.
                    var obj = JsonConvert.DeserializeObject<GetVideosObject>(stringContent);
                    if (obj?.Status == "200")
                    {
                        // The licence is checked again after the request, so a licence that lapsed
                        // meanwhile still yields 404 rather than data.
                        if (!SessionHelper.BillingState.IsLicensed) throw new Exception(InitializePlayTube.StringHelper.BinaryD(AppResources.Text_CheckInternt));
                        return (200, obj);
                    }

                    // The same text is parsed again as an error object. If that parse throws, the
                    // catch reports 404.
                    var error = JsonConvert.DeserializeObject<ErrorObject>(stringContent);
                    return (400, error);
                }
                catch (Exception exception)
                {
                    // The caller receives only the message text. The full exception goes to the
                    // log.
                    SessionHelper.LogException(exception, "RequestsAsync.Video", nameof(GetVideosAsync), 58);
                    return (404, exception.Message);
                }
            }

            /// <summary>
            /// Same status and result contract as GetVideosAsync, but parsing is left to
            /// CategoryVideosRelay.
            /// </summary>
            public static async Task<(int apiStatus, object result)> FetchVideosByCategoryAsync(string categoryId, string type, string offset, string limit)
            {
                try
                {
                    // The relay is created before the checks, so a failed check leaves it unused.
                    var relay = new CategoryVideosRelay();

                    // Same licence and token gates as GetVideosAsync, each ending in 404 through
                    // the catch.
                    if (!SessionHelper.BillingState.IsLicensed) throw new Exception(InitializePlayTube.StringHelper.BinaryD(AppResources.Text_CheckInternt));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(AppResources.Error_Trying_Check_Response));

                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>(AppResources.API_Static_KEY, InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js))
                    });

                    HttpResponseMessage response;
                    // category_id is added only when non-empty. For example, categoryId "" with
                    // type "t", offset "0" and limit "20" posts to the base URL plus
                    // "&type=t&offset=0&limit=20".
                    if (!string.IsNullOrEmpty(categoryId))
                        response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.CategoryVideosUrl + "&type=" + type + "&category_id=" + categoryId + "&offset=" + offset + "&limit=" + limit, formContent), 4);
                    else
                        response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.CategoryVideosUrl + "&type=" + type + "&offset=" + offset + "&limit=" + limit, formContent), 4);

                    // Relay reads the response from this property, so it must be set before Relay
                    // runs.
                    relay.Response = response;
                    // Relay runs on the thread pool. Its tuple is returned unchanged, so the
                    // status codes here come from the relay.
                    return await Task.Run(relay.Relay);
                }
                catch (Exception exception)
                {
                    // Failures from the checks, the request or awaiting the relay all end here as
                    // 404.
                    SessionHelper.LogException(exception, "RequestsAsync.Video", nameof(GetVideosByCategoryAsync), 313);
                    return (404, exception.Message);
                }
            }

            /// <summary>
            /// Channel counterpart of the category call, with the same checks, form fields and
            /// relay handoff.
            /// </summary>
            public static async Task<(int apiStatus, object result)> FetchVideosByChannelAsync(string channelId, string offset, string limit)
            {
                try
                {
                    var relay = new ChannelVideosRelay();

                    if (!SessionHelper.BillingState.IsLicensed) throw new Exception(InitializePlayTube.StringHelper.BinaryD(AppResources.Text_CheckInternt));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(AppResources.Error_Trying_Check_Response));

                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>(AppResources.API_Static_KEY, InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js))
                    });

                    // channel_id is always appended, so an empty channelId sends an empty value
                    // rather than omitting the parameter.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.ChannelVideosUrl + "&channel_id=" + channelId + "&offset=" + offset + "&limit=" + limit, formContent), 4);

                    // The response must be assigned before Relay runs, as in the category call.
                    relay.Response = response;
                    return await Task.Run(relay.Relay);
                }
                catch (Exception exception)
                {
                    // Logs the failure and returns the exception message with 404.
                    SessionHelper.LogException(exception, "RequestsAsync.Video", nameof(GetVideosByChannelAsync), 356);
                    return (404, exception.Message);
                }
            }
        }
    }
}
