/*
 * Sends in-app purchase requests to the server as form-encoded POSTs and turns each reply into a
 * (Code, Data) tuple. Both methods follow the same path: they require a licensed billing state and
 * a non-empty session access token, build form fields from session values plus the caller's
 * arguments, and send them through the shared HTTP client via the retry helper. Then they read the
 * body as JSON. Callers branch on Code: 200 carries a MessageObject, 400 an ErrorObject, and 404 a
 * string built from a caught exception's message.
 */
#region

using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Diagnostics;
using InAppBilling.AppCore;
using Network;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;

#endregion

// ReSharper disable CommentTypo

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    { 
        public static partial class Payment
        {
            public static async Task<(int Code, object Data)> PurchaseUserV2Async(string price, string typePayment,
                string day, string dateTime, string type)
            {
                try
                {
                    // Failing either precondition throws inside the try, so the caller gets code
                    // 404 with the message rather than an exception.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD($"{Constant.TextClass} $License is not valid"));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD($"{Constant.TextClass} $AccessToken can't be null"));

                    // Identity fields come from session state; only the purchase details come from
                    // the parameters.
                    var formContent = new FormUrlEncodedContent(new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("user_token", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("type", IapType),
                        new KeyValuePair<string, string>("price", price),
                        new KeyValuePair<string, string>("type_payment", typePayment),
                        new KeyValuePair<string, string>("day", day),
                        new KeyValuePair<string, string>("date_time", dateTime),
                        new KeyValuePair<string, string>("type", type),
                    });

                    // A lambda is passed so the retry helper can start the POST again for each
                    // attempt; 4 is the retry argument it receives.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.PurchaseUserV2Api, formContent), 4);
                    var responseString = await response.Content.ReadAsStringAsync(); ;
                    var resultObject = JsonConvert.DeserializeObject<MessageObject>(responseString);
                    // Success is judged only by the Status field in the JSON body, not by the HTTP
                    // status code. A body that deserializes to null also falls through to the
                    // error branch.
                    if (resultObject?.Status == ApiStatus.TextOk)
                    {
                        return (200, resultObject);
                    }

                    // The same body is parsed a second time as an ErrorObject, so any reply whose
                    // Status is not OK yields code 400.
                    var resultErrorObject = JsonConvert.DeserializeObject<ErrorObject>(responseString);
                    return (400, resultErrorObject);
                }
                catch (Exception exception)
                {
                    // License and token failures, network errors and JSON parse errors all land
                    // here. Each is logged with the method name, then reported as 404 with the
                    // message prefixed by the error status text.
                    SessionHelper.LogException(exception, "PurchaseUserV2Async", Constant.TextClass, 738);
                    return (404, $"{ApiStatus.TextError}: " + exception.Message);
                }
            }

            /// <summary>
            /// Same flow as PurchaseUserV2Async, but beyond the session identity fields the form
            /// carries only the plan id, and it posts to the in-app purchase services endpoint.
            /// </summary>
            public static async Task<(int Code, object Data)> ApiServicesByInAppPurchaseAsync(string planId)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD($"{Constant.TextClass} $License is not valid"));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD($"{Constant.TextClass} $AccessToken can't be null"));

                    var formContent = new FormUrlEncodedContent(new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("user_token", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("type", IapType),
                        new KeyValuePair<string, string>("plan_id", planId), 
                    });

                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.ApiServicesByInAppPurchase, formContent), 4);
                    var responseString = await response.Content.ReadAsStringAsync();
                    var resultObject = JsonConvert.DeserializeObject<MessageObject>(responseString);
                    
                    // Here too only an OK Status in the body yields 200, with the parsed
                    // MessageObject as Data.
                    if (resultObject?.Status == ApiStatus.TextOk)
                    {
                        return (200, resultObject);
                    }

                    var resultErrorObject = JsonConvert.DeserializeObject<ErrorObject>(responseString);
                    return (400, resultErrorObject);
                }
                catch (Exception exception)
                {
                    // Logged under this method's own name, so its failures are told apart from the
                    // purchase call's in the logs.
                    SessionHelper.LogException(exception, "ApiServicesByInAppPurchaseAsync", Constant.TextClass, 780);
                    return (404, $"{ApiStatus.TextError}: " + exception.Message);
                }
            }
        }
    }
}
