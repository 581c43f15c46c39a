/*
 * Reports a video's ad progress to the server. Two guard checks run first. It then posts a form
 * with the caller's values and the session's user key, user id and access token, sends it through
 * the shared HTTP client with retries, and deserializes the reply. Every exception, including
 * those thrown by the guards, is logged and returned as (404, message), so callers never see a
 * throw and must check Code.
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
            public static async Task<(int Code, object Data)> AddAndAdProgressAsync(string tag, string progress, string videoId, string time, string duration, string position)
            {
                try
                {
                    // Both guards throw into the catch below instead of returning, so no request
                    // is sent when the session is unlicensed or has no access token.
                    if (!SessionHelper.BillingState.IsLicensed)
                    { 
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(ApiErrorResponses.DisabledParameterVideoAds)); 
                    }
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                    {
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(ApiErrorResponses.DisabledParameterVideoAds));
                    }

                    // The six caller strings are posted unchanged, and FormUrlEncodedContent
                    // URL-encodes each key and value.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("external_id", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("tag", tag),
                        new KeyValuePair<string, string>("progress", progress),
                        new KeyValuePair<string, string>("video_id", videoId),
                        new KeyValuePair<string, string>("time", time),
                        new KeyValuePair<string, string>("duration", duration),
                        new KeyValuePair<string, string>("position", position),
                    });

                    // RetryAsync takes a lambda, so each attempt makes its own PostAsync call; the
                    // second argument, 4, is its retry count.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.AddAndAdProgress, formContent), 4);

                    // DeSerialize receives the whole HttpResponseMessage and runs on the thread
                    // pool through Task.Run, and its (Code, Data) tuple is returned as is.
                    return await Task.Run(() => Methods.DeSerialize<ParseObject>(response));
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e);
                    // Guard failures, network errors and parse errors all return the same 404, so
                    // the code alone does not show whether the server was reached.
                    return (404, e.Message);
                }
            }
        }
    }
}
