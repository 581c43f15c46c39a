/*
 * Sends payment and premium-subscription requests to the server as URL-encoded POST forms and
 * reports each outcome as a status code paired with a response object. Each method first checks
 * the billing license state and that SessionInfo.Js yields an access token. It then builds a form
 * from the shared session values (user key, UserId, Current.AccessToken) plus its own fields, and
 * posts it through the shared HttpClient via HttpClientProvider.RetryAsync with a count of 4. The
 * body is read as a string and parsed once as the success type. If the status does not match, it
 * is parsed again as an ErrorObject.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Payment;
using InAppBilling.AppCore;
using Decoding;
using Diagnostics;
using Network;
using Protection;
using static PlayTubeClient.InitializePlayTube;
using static PlayTubeClient.InitializePlayTube.StringHelper;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Payment
        {
            /// <summary>
            /// Returns (200, InitializeSecurionPayObject) on a 200 status and (400, ErrorObject)
            /// otherwise. Any thrown exception, including the guard failures below, becomes (404,
            /// message string), so callers must check the code before casting respond.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> Payment_InitializeSecurionPayAsync(string Amount, string Currency)
            {
                try
                {
                    // Both guards throw instead of returning, so a missing license or an empty
                    // access token reaches the catch block and yields the 404 tuple without
                    // sending any request.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(BinaryD("The application has been completely sold"));

                    if (string.IsNullOrEmpty(GetAccessToken(SessionInfo.Js)))
                        throw new Exception(BinaryD("The current value of your classes has been changed"));
                    
                    // The first three fields are common to all three methods; only the trailing
                    // pairs differ per call.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("hash", GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("user_id", UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("card_number", Amount),
                        new KeyValuePair<string, string>("card_expiry", Currency),
                    });

                    // The lambda builds a new PostAsync call, so RetryAsync can invoke it again.
                    // The same formContent instance is passed on every call.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(ApiEndpoints.InitializePaymentUrl, formContent), 4);
                    // The body is read whatever the HTTP status, because success or failure is
                    // decided from the JSON Status field rather than the transport status.
                    var respond = await response.Content.ReadAsStringAsync();

                    // An empty body deserializes to null, and the null-conditional check below
                    // then falls through to the error branch. A body that is not JSON throws and
                    // ends in the 404 path.
                    var data = JsonConvert.DeserializeObject<InitializeSecurionPayObject>(respond);
                    if (data?.Status == 200)
                    {
                        // The license is checked again after a successful reply, so a state change
                        // during the await still turns a success into the 404 exception path.
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(BinaryD("The application has been completely sold"));

                        return (200, data);
                    }
                    else
                    {
                        // The same text is parsed a second time as ErrorObject. For an empty body
                        // this yields (400, null).
                        var error = JsonConvert.DeserializeObject<ErrorObject>(respond);

                        return (400, error);
                    }
                }
                catch (Exception exception)
                {
                    // The exception is logged through SessionHelper before the tuple is built, so
                    // the caller receives only the message text.
                    SessionHelper.LogException(exception, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(2056573825 + 969976840) ^ -1268488135), 58943), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(247941310 ^ 247881558), 61833), 831);
                    // Here 404 marks a local failure rather than a server reply, and respond is a
                    // string such as "Failed. timeout" instead of a typed object.
                    return (404, "Failed. " + exception.Message);
                }
            }
            
            /// <summary>
            /// Follows the same guard, post, parse and status-mapping sequence as the SecurionPay
            /// method. It returns InitializeYooMoneyObject on success and posts to the same
            /// InitializePaymentUrl endpoint.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> Payment_InitializeYooMoneyAsync(string Amount, string Currency)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(BinaryD("The application has been completely sold"));

                    if (string.IsNullOrEmpty(GetAccessToken(SessionInfo.Js)))
                        throw new Exception(BinaryD("The current value of your classes has been changed"));

                    // Only the last two keys differ from the SecurionPay form, so the server tells
                    // the two requests apart by these field names.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("hash", GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("user_id", UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("currency", Amount),
                        new KeyValuePair<string, string>("payment_token", Currency),
                    });

                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(ApiEndpoints.InitializePaymentUrl, formContent), 4);
                    var respond = await response.Content.ReadAsStringAsync();

                    // Status is compared with the integer 200 here, the same as in the SecurionPay
                    // method.
                    var data = JsonConvert.DeserializeObject<InitializeYooMoneyObject>(respond);
                    if (data?.Status == 200)
                    {
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(BinaryD("The application has been completely sold"));

                        return (200, data);
                    }
                    else
                    {
                        var error = JsonConvert.DeserializeObject<ErrorObject>(respond);

                        return (400, error);
                    }
                }
                catch (Exception exception)
                {
                    SessionHelper.LogException(exception, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(501174854 ^ 501107646), 58175), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-690689544 ^ -690621486), 63555), 926);
                    return (404, "Failed. " + exception.Message);
                }
            }
            
            /// <summary>
            /// Posts a premium subscription update to MonetizationUrl and returns (200,
            /// MessageObject), (400, ErrorObject) or (404, message), following the same rules as
            /// the two methods above.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> Payment_UpdateMonetizationSubscriptionDataAsync(string Amount, string Currency, string Email)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(BinaryD("The application has been completely sold"));

                    if (string.IsNullOrEmpty(GetAccessToken(SessionInfo.Js)))
                        throw new Exception(BinaryD("The current value of your classes has been changed"));

                    // Here payment_type is fixed to "Premium", and the Email argument is sent
                    // under a key read from resources at call time.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("hash", GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("user_id", UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("payment_type", "Premium"),
                        new KeyValuePair<string, string>("payment_method", Amount),
                        new KeyValuePair<string, string>("payment_token", Currency),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1344506921 ^ -2130821132 ^ 790843509), 62634), Email),
                    });

                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(ApiEndpoints.MonetizationUrl, formContent), 4);
                    var respond = await response.Content.ReadAsStringAsync();

                    var data = JsonConvert.DeserializeObject<MessageObject>(respond);
                    // MessageObject.Status is compared with the string "200", unlike the integer
                    // comparisons above. A reply whose Status is null or any other text takes the
                    // error branch.
                    if (data?.Status == "200")
                    {
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(BinaryD("The application has been completely sold"));

                        return (200, data);
                    }
                    else
                    {
                        var error = JsonConvert.DeserializeObject<ErrorObject>(respond);

                        return (400, error);
                    }
                }
                catch (Exception exception)
                {
                    // The catch block differs from the ones above only in the arguments passed to
                    // LogException; the returned 404 tuple has the same shape.
                    SessionHelper.LogException(exception, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-380940157 ^ -381006605), 61828), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1344506921 ^ -2130821132 ^ 790843567), 58577), 1078);
                    return (404, "Failed. " + exception.Message);
                }
            }
        }
    }
}
