/*
 * Sends the upgrade request for the current user to the GetUpgradeLetUsUpdate endpoint with only
 * the identity and key fields, and reads a successful reply as MessageCodeObject. The flow matches
 * the block and interaction calls: a licence check, then an access-token check, then a retried
 * form post, then a two-step parse in which the status string chooses between the success type and
 * ErrorObject. Exceptions raised inside the try are logged and returned as code 404 with their
 * message.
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
            public static async Task<(int Code, object Object)> GetUpgradeLetUsUpdateAsync()
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("No Internet Connection"));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("ERROR CODE 800"));

                    FormUrlEncodedContent formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("server_key", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("", "")
                    });

                    // Each call of the lambda fetches the client from GetSharedClient again, so
                    // every attempt uses whatever client it returns at that moment.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.GetUpgradeLetUsUpdate, formContent), 4);
                    string json = await response.Content.ReadAsStringAsync();

                    var respond = JsonConvert.DeserializeObject<MessageCodeObject>(json);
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
                    // The method name passed here lets the logged entry show which request failed;
                    // logging happens before the 404 result is built.
                    SessionHelper.LogException(e, "GetUpgradeLetUsUpdateAsync", "", 682);
                    return (404, "" + e.Message);
                }
            }
        }
    }
}
