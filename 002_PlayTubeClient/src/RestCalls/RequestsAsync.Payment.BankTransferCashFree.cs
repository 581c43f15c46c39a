/*
 * Sends two kinds of payment request to the website and turns each outcome into a status code
 * paired with a response object. Bank_TransferAsync posts a transfer receipt in one request.
 * CashFree_RequestAsync first posts to an API endpoint to get order details and a signature, then
 * forwards them with the caller's key to a website endpoint that returns a payment link. Both
 * methods check licence state and a stored access token before sending, and check the licence
 * again after a successful reply. Exceptions are logged and returned as code 404 with a localised
 * message, and a reply without a success status gives 400.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Diagnostics;
using InAppBilling.AppCore;
using Network;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Payment;
using PlayTubeTv;
using PlayTubeTv.Helpers.Utils;


namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Payment
        {
            /// <summary>
            /// Returns (200, parsed object) only when the reply's Status string is "200", otherwise
            /// (400, raw body text), or 404 on any exception.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> Bank_TransferAsync(string AppId, string OrderId, string OrderId2, string Environment)
            {
                try
                {
                    // A failed check throws instead of returning, so control goes to the catch and
                    // the caller gets 404 with the message appended.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new System.Exception(InitializePlayTube.StringHelper.BinaryD("license_error"));

                    // The token read from SessionInfo.Js is only tested for presence; the form
                    // itself carries Current.AccessToken.
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new System.Exception(InitializePlayTube.StringHelper.BinaryD("key_error"));

                    // The parameter names differ from the argument names: AppId is sent as "type",
                    // OrderId as "receipt" and OrderId2 as "id".
                    var formContent = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("type", AppId), 
                        new KeyValuePair<string, string>("receipt", OrderId),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId), 
                        new KeyValuePair<string, string>("access_token", Current.AccessToken), 
                        new KeyValuePair<string, string>("id", OrderId2),
                    };

                    var content = new FormUrlEncodedContent(formContent);

                    // Matching is exact and case-sensitive: "wallet" selects add_funds=1, while
                    // "Wallet", null or any other unmatched value falls to the go_pro=1 default.
                    var url = Environment switch
                    {
                        "post" => InitializePlayTube.WebsiteUrl + "/aj/payment/bank_transfer?post_id=",
                        "wallet" => InitializePlayTube.WebsiteUrl + "/aj/payment/bank_transfer?add_funds=1",
                        _ => InitializePlayTube.WebsiteUrl + "/aj/payment/bank_transfer?go_pro=1"
                    };

                    // The POST is handed to RetryAsync with a count of 4, which sends it again on a
                    // retryable status.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(url, content), 4);

                    // The body is read whatever the HTTP status is, so the outcome depends only on
                    // the JSON Status field.
                    var respond = await response.Content.ReadAsStringAsync();
                    // A body of "null" makes respondObject null and leads to 400, while a body
                    // that is not JSON throws and leads to 404.
                    var respondObject = JsonConvert.DeserializeObject<CashFreeGetStatusObject>(respond);

                    if (respondObject?.Status == "200")
                    {
                        // Because the licence is checked again here, a successful reply can still
                        // end as 404.
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new System.Exception(InitializePlayTube.StringHelper.BinaryD("license_error"));

                        return (200, respondObject);
                    }

                    // On this path the caller gets the raw body string, not a parsed object.
                    return (400, respond);
                }
                catch (System.Exception exception)
                {
                    SessionHelper.LogException(exception);
                    return (404, MainSettings.ApplicationContext.GetText(Resource.String.Lbl_Invalid) + " " + exception.Message);
                }
            }
            
            /// <summary>
            /// Runs two POSTs in sequence, and fields from the first reply fill the second form.
            /// Results are (200, CashFreeObject with JsonForm set to the link), (400, reason text
            /// or ErrorObject) or (404, message).
            /// </summary>
            public static async Task<(int apiStatus, object respond)> CashFree_RequestAsync(string SecretKey, string OrderId, Dictionary<string, string> Parameters, string Currency, string Environment)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new System.Exception(InitializePlayTube.StringHelper.BinaryD("license_error"));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new System.Exception(InitializePlayTube.StringHelper.BinaryD("key_error"));

                    // An empty key is reported as no payment type selected, and this happens
                    // before any network call.
                    if (string.IsNullOrEmpty(SecretKey))
                        throw new System.Exception(MainSettings.ApplicationContext.GetText(Resource.String.Lbl_Please_select_a_payment_type));

                    // plan_id is fixed at "3", and OrderId is sent as post_id.
                    var formContent = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("key", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)), 
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId), 
                        new KeyValuePair<string, string>("access_token", Current.AccessToken), 
                        new KeyValuePair<string, string>("plan_id", "3"), 
                        new KeyValuePair<string, string>("post_id", OrderId),
                    };

                    // Caller parameters come after the fixed fields. A key that matches a fixed
                    // one is sent twice, not replaced. A null Parameters throws inside the query
                    // and ends as 404.
                    formContent.AddRange(from entry in Parameters select new KeyValuePair<string, string>(entry.Key, entry.Value));

                    var content = new FormUrlEncodedContent(formContent);

                    var respond = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.CashFreeRequestUrl, content), 4);
                    var respond2 = await respond.Content.ReadAsStringAsync();

                    var respondObject = JsonConvert.DeserializeObject<CashFreeObject>(respond2);

                    // Status is compared as a number here, unlike the string comparisons in the
                    // other replies.
                    if (respondObject?.Status == 200)
                    {
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new System.Exception(InitializePlayTube.StringHelper.BinaryD("license_error"));

                        var appId = respondObject.AppId;
                        var orderId = respondObject.OrderId;
                        var orderAmount = respondObject.OrderAmount;
                        var customerName = respondObject.CustomerName;
                        var customerEmail = respondObject.CustomerEmail;
                        var customerPhone = respondObject.CustomerPhone;
                        var returnUrl = respondObject.ReturnUrl;
                        var notifyUrl = respondObject.NotifyUrl;
                        var signature = respondObject.Signature;

                        // Currency comes from the caller rather than from the first reply, and
                        // orderNote is always empty.
                        var content2 = new FormUrlEncodedContent(new[]
                        {
                            new KeyValuePair<string, string>("appId", appId), 
                            new KeyValuePair<string, string>("secretKey", SecretKey), 
                            new KeyValuePair<string, string>("orderId", orderId), 
                            new KeyValuePair<string, string>("orderAmount", orderAmount), 
                            new KeyValuePair<string, string>("orderCurrency", Currency), 
                            new KeyValuePair<string, string>("orderNote", ""), 
                            new KeyValuePair<string, string>("customerName", customerName), 
                            new KeyValuePair<string, string>("customerEmail", customerEmail), 
                            new KeyValuePair<string, string>("customerPhone", customerPhone), 
                            new KeyValuePair<string, string>("returnUrl", returnUrl), 
                            new KeyValuePair<string, string>("notifyUrl", notifyUrl), 
                            new KeyValuePair<string, string>("signature", signature),
                        });

                        // The mapping matches Bank_TransferAsync: "wallet" selects add_funds,
                        // "post" selects post_id, and anything else selects go_pro.
                        var url = Environment switch
                        {
                            "wallet" => InitializePlayTube.WebsiteUrl + "/aj/payment/cashfree?add_funds=1",
                            "post" => InitializePlayTube.WebsiteUrl + "/aj/payment/cashfree?post_id=",
                            _ => InitializePlayTube.WebsiteUrl + "/aj/payment/cashfree?go_pro=1"
                        };

                        var respond3 = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(url, content2), 4);
                        var respond4 = await respond3.Content.ReadAsStringAsync();

                        var jsonLink = JsonConvert.DeserializeObject<CashFreePaymentLinkObject>(respond4);

                        // Success needs this second reply too. The link is stored in JsonForm on
                        // the first reply's object, which is what the caller receives.
                        if (jsonLink?.Status == "200")
                        {
                            respondObject.JsonForm = jsonLink.PaymentLink;
                            return (200, respondObject);
                        }

                        // If the second body deserialises to null, the result is (400, null).
                        return (400, jsonLink?.Reason);
                    }

                    // When the first reply is not 200, the same body is parsed again as an
                    // ErrorObject and returned with 400.
                    var jsonError = JsonConvert.DeserializeObject<ErrorObject>(respond2);
                    return (400, jsonError);
                }
                catch (System.Exception exception)
                {
                    // Here 404 marks a local exception, not an HTTP status from the server.
                    SessionHelper.LogException(exception);
                    return (404, MainSettings.ApplicationContext.GetText(Resource.String.Lbl_Invalid) + " " + exception.Message);
                }
            }
        }
    }
}
