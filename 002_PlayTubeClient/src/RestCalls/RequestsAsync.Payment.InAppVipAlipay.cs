/*
 * Three checkout calls each post a form to a payment endpoint and turn the reply into a status
 * code paired with an object. Each call first requires SessionHelper.BillingState.IsLicensed and a
 * non-empty access token from SessionInfo.Js. It then sends the user key, user id and
 * Current.AccessToken plus its own fields through the shared HttpClient, wrapped in
 * HttpClientProvider.RetryAsync. A reply whose Status is "200" yields 200; any other reply yields
 * 400 with an ErrorObject. Exceptions, including failed gates, are logged and yield 404 with an
 * "Error: " string.
 */
#nullable enable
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

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Payment
        {
            /// <summary>
            /// Sends receiptId as "receipt", with product_type fixed to "premium", followed by
            /// every pair in payload. Callers must branch on result, because output is a
            /// MessageObject for 200, an ErrorObject (possibly null) for 400, and a string for 404.
            /// </summary>
            public static async Task<(int result, object? output)> SendInAppAsync(string receiptId,
                Dictionary<string, string> payload)
            {
                try
                {
                    // Failing this gate throws before any request is made, so the catch block
                    // turns it into a 404.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("No communication method has been activated"));

                    // Only the token read from SessionInfo.Js is tested here, while the form below
                    // sends Current.AccessToken.
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("Please check your internet connection and try again"));

                    // Concat appends payload after the fixed fields without merging, so a payload
                    // key such as "receipt" is sent twice. A null payload makes Concat throw, and
                    // the call ends as 404.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("id", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("product_type", "premium"),
                        new KeyValuePair<string, string>("receipt", receiptId),
                    }.Concat(payload)
                    );

                    // The HTTP status code is never inspected, so the body is parsed whatever it
                    // is. A body that is not JSON makes deserialization throw, which ends as 404.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.PathPlayTubeApiInAppPayment, formContent), 4);
                    var respond = await response.Content.ReadAsStringAsync();

                    var data = JsonConvert.DeserializeObject<MessageObject>(respond);
                    // Status is compared as the string "200". A null deserialization result also
                    // skips this branch through the null-conditional.
                    if (data?.Status == "200")
                    {
                        // The license is checked again after the server has accepted the request.
                        // If it is now false, the accepted reply is dropped and the caller
                        // receives 404.
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD("No communication method has been activated"));

                        return (200, data);
                    }

                    // The same body is parsed a second time, now as an ErrorObject, for every
                    // reply whose Status is not "200".
                    var error = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, error);
                }
                catch (Exception ex)
                {
                    SessionHelper.LogException(ex, "Api_service", "SendInAppAsync", 479);
                    return (404, "Error: " + ex.Message);
                }
            }

            /// <summary>
            /// Same flow as SendInAppAsync, but the purchase is identified by packageId, sent as
            /// "package_id", and the form posts to the VIP checkout path.
            /// </summary>
            public static async Task<(int result, object output)> SendVipCheckoutAsync(string packageId, Dictionary<string, string> payload)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("No communication method has been activated"));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("Please check your internet connection and try again"));

                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("id", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("package_id", packageId)
                    }.Concat(payload)
                    );

                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.PathPlayTubeApiVipCheckout, formContent), 4);
                    var respond = await response.Content.ReadAsStringAsync();

                    var data = JsonConvert.DeserializeObject<MessageObject>(respond);
                    if (data?.Status == "200")
                    {
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD("No communication method has been activated"));

                        return (200, data);
                    }

                    var error = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, error);
                }
                catch (Exception ex)
                {
                    SessionHelper.LogException(ex, "Api_service", "SendVipCheckoutAsync", 167);
                    return (404, "Error: " + ex.Message);
                }
            }
            
            /// <summary>
            /// Unlike the other two calls, this one takes no payload. The form holds exactly six
            /// fields, with "type" fixed to "alipay" and orderId and purchaseToken sent as given.
            /// No license re-check follows a 200 reply.
            /// </summary>
            public static async Task<(int result, object output)> SendAlipayCheckoutAsync(string orderId, string purchaseToken = null)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("No communication method has been activated"));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("Please check your internet connection and try again"));

                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("id", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("order_id", orderId),
                        new KeyValuePair<string, string>("type", "alipay"),
                        new KeyValuePair<string, string>("purchase_token ", purchaseToken)
                    });

                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.PathPlayTubeApiAlipayCheckout, formContent), 4);
                    var respond = await response.Content.ReadAsStringAsync();

                    var data = JsonConvert.DeserializeObject<MessageObject>(respond);
                    if (data?.Status == "200")
                    {
                        return (200, data);
                    }

                    var error = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, error);
                }
                catch (Exception ex)
                {
                    // As in the other methods, the trailing number passed to LogException is fixed
                    // per method.
                    SessionHelper.LogException(ex, "Api_service", "SendAlipayCheckoutAsync", 692);
                    return (404, "Error: " + ex.Message);
                }
            }
        }
    }
}
