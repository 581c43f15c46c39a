/*
 * Records video views on the server through two variants that share one flow. Each runs a license
 * check and an access-token check, builds a form with the session's user key, user id, access
 * token and website URL plus its own fields, sends a retried POST on the shared client, and
 * deserializes the reply. AddViewAsync sends minutes and a view percent, while AddViewV2Async
 * sends only a duration to a separate endpoint. Neither method throws: each exception, including
 * those from the guards, is logged and returned as (404, message).
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Diagnostics;
using InAppBilling.AppCore;
using Network;
using PlayTubeClient.Classes.Videos;
using PlayTubeTv.Helpers.Utils;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Video
        {
            /// <summary>
            /// The caller's min and viewPercent strings are posted without change under the keys
            /// min and percent, so the caller must format them before the call.
            /// </summary>
            public static async Task<(int Code, object Data)> AddViewAsync(string videoId, string min, string viewPercent)
            {
                try
                {
                    // A failed guard skips the request entirely, and its exception is handled by
                    // the catch at the end of the method like any other failure.
                    if (!SessionHelper.BillingState.IsLicensed)
                    { 
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(ApiErrorResponses.DisabledParameterVideoAds)); 
                    }
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                    {
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(ApiErrorResponses.DisabledParameterVideoAds));
                    }

                    // Apart from the caller's video id, minutes and percent, every field comes
                    // from session or app state, and order_id is filled from
                    // InitializePlayTube.WebsiteUrl instead of an argument.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("external_id", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("order_id", InitializePlayTube.WebsiteUrl),
                        new KeyValuePair<string, string>("video_id", videoId),
                        new KeyValuePair<string, string>("min", min),
                        new KeyValuePair<string, string>("percent", viewPercent)
                    });

                    // The post is handed to RetryAsync, which sends it again on a retryable status,
                    // with a retry count of 4. The shared client is reused across calls.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.AddView, formContent), 4);
                    await response.Content.ReadAsStringAsync();

                    // DeSerialize gets the response object itself, not the string read above, and
                    // runs on the thread pool, and its tuple is returned directly.
                    return await Task.Run(() => Methods.DeSerialize<ParseObject>(response));
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e);
                    // Data holds the exception message here, so a caller that expects a parsed
                    // object must check Code before it casts Data.
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// Same flow as AddViewAsync, but it posts a single duration field to the V2
            /// endpoint instead of minutes and percent.
            /// </summary>
            public static async Task<(int Code, object Data)> AddViewV2Async(string videoId, string duration)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                    { 
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(ApiErrorResponses.DisabledParameterVideoAds)); 
                    }
                    // The access token is read from the session JSON through StringHelper, and a
                    // null or empty result fails the V2 call locally with code 404.
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                    {
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(ApiErrorResponses.DisabledParameterVideoAds));
                    }

                    // The V2 form has no min or percent fields and adds a single duration field,
                    // which is passed through as the caller wrote it.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("external_id", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("order_id", InitializePlayTube.WebsiteUrl),
                        new KeyValuePair<string, string>("video_id", videoId),
                        new KeyValuePair<string, string>("duration", duration),
                     });

                    // The request goes to the AddViewV2 endpoint with the same retry count of 4 as
                    // AddViewAsync, so both variants act alike on retryable failures.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.AddViewV2, formContent), 4);

                    // The reply is parsed the same way as in AddViewAsync, by handing the
                    // HttpResponseMessage to DeSerialize on the thread pool.
                    return await Task.Run(() => Methods.DeSerialize<ParseObject>(response));
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e);
                    // As in AddViewAsync, every failure, local or remote, returns code 404 with
                    // the exception message as Data.
                    return (404, e.Message);
                }
            }
        }
    }
}
