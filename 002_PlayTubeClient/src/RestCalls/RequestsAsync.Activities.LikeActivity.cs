/*
 * Sends a like for one post as a URL-encoded POST with the session's user id, access token, user
 * key and timestamp, then maps the JSON reply to a status/result pair. License and token guards
 * run first. A TextOk reply gives 200 with a LikeActivityObject, and any other reply gives 400
 * with an ErrorObject. Any exception is logged and returned as 404 with its message.
 */
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using PlayTubeClient.Classes.Activities;
using Diagnostics;
using InAppBilling.AppCore;
using Network;
using PlayTubeTv.Helpers.Controller;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Activities
        {
            #region LikeActivityAsync

            /// <summary>
            /// Like an activity.
            /// </summary>
            public static async Task<(int apiStatus, object result)> LikeActivityAsync(string postId)
            {
                try
                {
                    // Failing either guard throws before the request is built, and the catch below
                    // turns that into (404, message).
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(Exc.ThePlaytubeSystemNotInitilizedCorrectly);

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(Exc.AccessTokenCannotBeNullOrEmpty);

                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("s", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("time", ApiRequest.PostTimestamp()),

                        new KeyValuePair<string, string>("post_id", postId)
                    });

                    // The POST is handed to RetryAsync together with the
                    // count 4; what that count limits lies with HttpClientProvider.
                    var respond = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.LikeActivity, formContent), 4);
                    var sourceInfo = await respond.Content.ReadAsStringAsync();

                    // A body that deserializes to null leaves Status null, which falls to the
                    // default branch.
                    var dataObject = JsonConvert.DeserializeObject<LikeActivityObject>(sourceInfo);
                    switch (dataObject?.Status)
                    {
                        case ApiStatus.TextOk:
                            return (200, dataObject);
                        default:
                            // The same body is parsed again as an error shape; on failure the
                            // caller gets that ErrorObject.
                            var error = JsonConvert.DeserializeObject<ErrorObject>(sourceInfo);
                            return (400, error);
                    }
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, nameof(Activities), nameof(LikeActivityAsync), 97);

                    // These codes are chosen here, not copied from the HTTP response, so callers
                    // branch on this first tuple item.
                    return (404, e.Message);
                }
            }
            #endregion

        }
    }
}
