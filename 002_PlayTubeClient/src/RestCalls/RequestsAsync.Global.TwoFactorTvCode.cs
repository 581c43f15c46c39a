/*
 * Posts form data to two settings endpoints: one sends a caller-supplied id to the two-factor
 * endpoint, and the other asks the server to generate a code. Both methods first require a
 * licensed billing state and a non-empty access token. They then post the user id, access token
 * and user key through the shared client with a retry count of 4. If the reply's Status matches
 * the expected value, they return (200, the parsed object); otherwise they return (400, an
 * ErrorObject), and any exception becomes (404, a message).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Diagnostics;
using InAppBilling.AppCore;
using Network;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Video;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Global
        {
            public static async Task<(int Code, object Result)> UpdateTwoFactorAsync(string id)
            {
                try
                {
                    // The guards throw rather than return, so a failed check reaches the catch
                    // block and comes back as code 404 with the exception message.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(Software.Exception_Message5);

                    // Only the token from SessionInfo.Js is checked for emptiness, but the form
                    // sends Current.AccessToken.
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(Software.Exception_Message6);

                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>(GetStr(2825, 215), InitializePlayTube.UserId),
                        new KeyValuePair<string, string>(GetStr(2481, 220), Current.AccessToken),
                        new KeyValuePair<string, string>(GetStr(198, 221), InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>(GetStr(436, 222), id)
                    });
                     
                    // RetryAsync starts the POST and sends it again on a retryable status, up to
                    // the retry count of 4.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.SettingsTfaAjax, formContent), 4);
                    // The body is read whatever the HTTP status, because success is decided only
                    // by the Status field in the JSON.
                    var result = await response.Content.ReadAsStringAsync();

                    // A non-JSON body makes DeserializeObject throw, which gives 404; a body that
                    // parses to null leaves data?.Status null and takes the error branch.
                    var data = JsonConvert.DeserializeObject<SubscribeToChannelObject>(result);
                    if (data?.Status == GetStr(2305, 226))
                    {
                        return (200, data);
                    }
                    else
                    {
                        // The same body is parsed a second time as an ErrorObject, so Result holds
                        // a different type in each branch.
                        var error = JsonConvert.DeserializeObject<ErrorObject>(result);
                        return (400, error);
                    }
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "Update2FA", "7");
                    // Result is a plain string here, so callers must check its type before
                    // casting.
                    return (404, e.Message);
                }
            }

            public static async Task<(int Code, object Result)> GenerateTvCodeAsync()
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(Software.Exception_Message5);

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(Software.Exception_Message6);

                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>(GetStr(3637, 240), InitializePlayTube.UserId),
                        new KeyValuePair<string, string>(GetStr(2171, 238), Current.AccessToken),
                        new KeyValuePair<string, string>(GetStr(3335, 239), InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js))
                    });

                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.GenerateCode, formContent), 4);
                    var result = await response.Content.ReadAsStringAsync();

                    var data = JsonConvert.DeserializeObject<MessageCodeObject>(result);
                    if (data?.Status == GetStr(91, 245))
                    {
                        return (200, data);
                    }
                    else
                    {
                        var error = JsonConvert.DeserializeObject<ErrorObject>(result);
                        return (400, error);
                    }
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "GenerateTvCode", "8");
                    // Unlike UpdateTwoFactorAsync, the exception message is prefixed with a fixed
                    // string.
                    return (404, GetStr(1638, 246) + e.Message);
                }
            }
        }
    }
}
