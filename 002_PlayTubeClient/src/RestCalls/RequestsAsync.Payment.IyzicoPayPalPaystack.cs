/*
 * Sends payment-setup requests for Iyzico, PayPal and Paystack to the PlayTube API and turns each
 * reply into a status code and an object. All three methods follow the same steps. Each one checks
 * the license and access token, then sends a form-encoded POST with the session's server key, user
 * id and access token plus the amount and provider fields. The POST goes through the shared HTTP
 * client with retry, and the JSON reply is parsed. Callers tell the outcomes apart by the first
 * tuple item: 200 carries the typed provider object, 400 an ErrorObject, and 404 a text message
 * built from whatever failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Decoding;
using Diagnostics;
using InAppBilling.AppCore;
using Network;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Payment;
using Protection;
using Exception = System.Exception;

namespace PlayTubeClient.RestCalls
{
    public static partial class  RequestsAsync
    {
        /// <summary>
        ///  PayTube Api - Payment
        /// </summary>
        public static partial class Payment
        {
            /// <summary>
            /// The type and price are posted exactly as given, with no checks or conversion here,
            /// so formatting the amount is the caller's job.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> Iyzico(string type, string price)
            {
                // A failed license or token check, a network error, a RetryAsync that gives up and
                // malformed JSON all land in the catch below instead of reaching the caller.
                try
                {
                    // Both conditions must hold before any request is built: an unlicensed billing
                    // state or an empty access token throws at once, so no network call is made.
                    if (!SessionHelper.BillingState.IsLicensed || string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("6265617574697E"));

                    // Besides the named fields, one pair has a key and value produced by
                    // StringDecoder.Decrypt over resource strings, and it is sent with every
                    // Iyzico request.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("server_key", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(69790), 60125), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(69808), 60123)),
                        new KeyValuePair<string, string>("type", type),
                        new KeyValuePair<string, string>("amount", price),
                    });

                    // The request lambda goes to RetryAsync with the argument 4, so each attempt
                    // posts the same form content object. The HTTP status code is never read, and
                    // only the body decides the result.
                    HttpResponseMessage response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.InitializeIyzipay, formContent), 4);
                    var respond = await response.Content.ReadAsStringAsync();

                    // Data object 
                    var data = JsonConvert.DeserializeObject<InitializeIyzipayObject>(respond);
                    // A null data, from an empty body or a JSON null, fails this test and falls
                    // through to the error parse, as does any other Status such as 400 or 500.
                    if (data?.Status == 200)
                    {
                        // The license is checked again after a good reply, so a billing state that
                        // changed during the await turns the success into the 404 result.
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD("6265617574697E"));

                        return (Api_Status:200, respond: data);
                    }

                    // The same body is read again as an ErrorObject; an empty body gives null
                    // here, so a 400 result can carry a null respond.
                    var dataError = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (Api_Status:400, respond: dataError);
                }
                catch (Exception exception)
                {
                    // The three methods log with the same two hex arguments and differ only in the
                    // number (1032 here, 428 for PayPal, 117 for Paystack), which tells the catch
                    // sites apart.
                    SessionHelper.LogException(exception, "6953747BCE77A9597463CB4DB40F3B8FD0", "6F6A8BCBBE43770246082F4F4A", 1032);
                    // The 404 respond is a string, a decrypted resource prefix followed by the
                    // exception message, not an ErrorObject, so callers must check the status
                    // before casting.
                    return (Api_Status:404, respond: StringDecoder.Decrypt(ResourceStringReader.GetResourceString(70060), 62845) + exception.Message);
                }
            }

            /// <summary>
            /// keyValues holds the provider-specific fields and is added after the fixed ones. A
            /// null dictionary makes Select throw and returns 404, and a key that repeats a fixed
            /// field is sent as a second entry, not a replacement.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> PayPal(string price, Dictionary<string, string> keyValues)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed || string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("6265617574697E"));

                    // Unlike Iyzico, the amount goes under price, and the decrypted pair comes
                    // from other resource ids.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("server_key", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(70360), 61546), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(70378), 61865)),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("price", price),
                    }.Concat(keyValues.Select(o => new KeyValuePair<string, string>(o.Key, o.Value))));

                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.InitializePayPal, formContent), 4);
                    var respond = await response.Content.ReadAsStringAsync();

                    // Data object 
                    var data = JsonConvert.DeserializeObject<InitializePaymentObject>(respond);
                    // A reply is read as InitializePaymentObject, the same type Paystack uses, and
                    // only Status 200 counts as success.
                    if (data?.Status == 200)
                    {
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD("6265617574697E"));

                        return (Api_Status:200, respond: data);
                    }

                    var dataError = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (Api_Status:400, respond: dataError);
                }
                catch (Exception exception)
                {
                    SessionHelper.LogException(exception, "6953747BCE77A9597463CB4DB40F3B8FD0", "6F6A8BCBBE43770246082F4F4A", 428);
                    return (Api_Status:404, respond: StringDecoder.Decrypt(ResourceStringReader.GetResourceString(70620), 62187) + exception.Message);
                }
            }

            /// <summary>
            /// Works like PayPal, but the amount is sent under amount and the extra fields come
            /// from datapaystack, which adds the same null and duplicate-key results.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> Paystack(string amount, Dictionary<string, string> datapaystack)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed || string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("6265617574697E"));

                    // The fixed fields are in a different order here, with server_key third; the
                    // form keeps that order when it encodes the pairs.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("server_key", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(70968), 61103), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(70986), 62684)),
                        new KeyValuePair<string, string>("amount", amount),
                    }.Concat(datapaystack.Select(o => new KeyValuePair<string, string>(o.Key, o.Value))));

                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.InitializePaystack, formContent), 4);
                    var respond = await response.Content.ReadAsStringAsync();

                    // Data object 
                    var data = JsonConvert.DeserializeObject<InitializePaymentObject>(respond);
                    if (data?.Status == 200)
                    {
                        // As in the other methods, success still needs the license at this point,
                        // or the result becomes 404.
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD("6265617574697E"));

                        return (Api_Status:200, respond: data);
                    }

                    var dataError = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (Api_Status:400, respond: dataError);
                }
                catch (Exception exception)
                {
                    SessionHelper.LogException(exception, "6953747BCE77A9597463CB4DB40F3B8FD0", "6F6A8BCBBE43770246082F4F4A", 117);
                    // The prefix comes from its own resource id, so the three methods' failure
                    // messages can start with different text.
                    return (Api_Status:404, respond: StringDecoder.Decrypt(ResourceStringReader.GetResourceString(71224), 59098) + exception.Message);
                }
            }
        }
    }
}
