/*
 * Posts a block request for one user id to the server's block endpoint and turns every outcome
 * into a (Code, Object) pair: 200 with the parsed MessageObject, 400 with an ErrorObject read from
 * the same body, or 404 with an exception message. Both precondition checks throw rather than
 * return, so their failures also come out through the catch as code 404.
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
            public static async Task<(int Code, object Object)> BlockUserAsync(string blockUserId)
            {
                try
                {
                    // Runs before any network work; a false licence flag stops the call with an
                    // exception that the catch turns into code 404.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("No Internet Connection"));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("ERROR CODE 700"));

                    FormUrlEncodedContent formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("server_key", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("", ""),
                        new KeyValuePair<string, string>("blocked", blockUserId)
                    });

                    // The post is passed as a lambda rather than a running task, so RetryAsync can
                    // start a fresh request each time it calls it.
                    using var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.BlockUser, formContent), 4);
                    string json = await response.Content.ReadAsStringAsync();

                    var respond = JsonConvert.DeserializeObject<MessageObject>(json);
                    // Status is compared as text, so a null deserialization result or any other
                    // status value falls through to the error branch.
                    if (respond?.Status == "200")
                    {
                        return (200, respond);
                    }
                    else
                    {
                        var respondError = JsonConvert.DeserializeObject<ErrorObject>(json);
                        return (400, respondError);
                    }
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "BlockUserAsync", "", 603);
                    // Prefixing with an empty string makes Object a plain string, not the
                    // exception itself.
                    return (404, "" + e.Message);
                }
            }
        }
    }
}
