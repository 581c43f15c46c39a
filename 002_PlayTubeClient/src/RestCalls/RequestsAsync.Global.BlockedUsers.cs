/*
 * Fetches the signed-in user's interaction data from the UserInteractions endpoint and parses a
 * successful reply as GetBlocksObject. It sends the same user_id, access_token and server_key
 * fields as the other Global calls, plus an empty username. Callers tell results apart by Code:
 * 200 carries the GetBlocksObject, 400 an ErrorObject read from the same JSON, and 404 the message
 * of any exception thrown along the way.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using InAppBilling.AppCore;
using Network;
using Diagnostics;
using PlayTubeClient.Classes.Global;
// ReSharper disable All

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Global
        {
            public static async Task<(int Code, object Object)> GetUserInteractionsAsync()
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("No Internet Connection"));

                    // An empty token from the session stops the call here, before the form is
                    // built, and ends as code 404 through the catch.
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("ERROR CODE 702"));

                    FormUrlEncodedContent formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("server_key", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("username", "")
                    });

                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.UserInteractions, formContent), 4);
                    string json = await response.Content.ReadAsStringAsync();

                    // A body that is not valid JSON makes this throw, so malformed replies end in
                    // the catch with code 404 rather than 400.
                    var respond = JsonConvert.DeserializeObject<GetBlocksObject>(json);
                    if (respond?.Status == "200")
                    {
                        return (200, respond);
                    }
                    else
                    {
                        // Json.NET ignores members that ErrorObject does not declare by default,
                        // so the same body that failed the status check can still be read here.
                        var respondError = JsonConvert.DeserializeObject<ErrorObject>(json);
                        return (400, respondError);
                    }
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "GetUserInteractionsAsync", "", 402);
                    return (404, "" + e.Message);
                }
            }
        }
    }
}
