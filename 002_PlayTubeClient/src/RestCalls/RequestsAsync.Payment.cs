/*
 * Sends payment requests for the signed-in user to three server endpoints: RazorPay, PayStack
 * setup and PayStack. Each call checks the billing license state and a session access token. It
 * then posts a form of session values, Method.Api.LoadImagesApi and the caller's data; in the
 * PayStack calls, the caller's dictionary entries are appended after the fixed fields. Replies are
 * parsed into a payment-specific type, and a matching status text gives 200, otherwise 400 with an
 * ErrorObject. Any exception is logged and returned as 404 with its message.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.SQLiteClasses;
using static PlayTubeClient.InitializePlayTube;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Payment
        {
            /// <summary>
            /// On success this method returns the raw reply string rather than the parsed
            /// PaymentObject, so callers must parse it themselves.
            /// </summary>
            public static async Task<(int Code, object Respond)> RazorPayAsync(string paymentId, string type, string price)
            {
                try
                {
                    // Unlike the other files, calls here are qualified with InitializePlayTube and
                    // InAppBilling.AppCore; they name the same helpers that the other files reach
                    // through using directives.
                    if (!Diagnostics.SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(95789017 ^ 95854779), 61980)));
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(1348159141 ^ 1348225383), 61287)));

                    // paymentId, type and price are posted as strings exactly as given; price is
                    // not parsed or range-checked here, so any format the caller supplies reaches
                    // the server.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-(-1723792108) ^ 1723727196), 62231), InitializePlayTube.StringHelper.GetUserKey(InAppBilling.AppCore.SessionInfo.Js)),
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-573774499 ^ -1697707223 ^ 1124099388), 58398), Current.AccessToken), 
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-(-969781860) - -611383931 ^ 2008132791), 63963), paymentId), 
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(1748005036 ^ -227085684 ^ 1975544348), 59013), type),
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-(-1515136498) ^ 1248297832 ^ -2061766313), 60219), Method.Api.LoadImagesApi),
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(unchecked(-(-1701714556)) - 204745414 ^ 2014887852), 63973), price)
                    });

                    // All three payment calls send their form through the same retry helper with
                    // the value 4.
                    var response = await Network.HttpClientProvider.RetryAsync(() => Network.HttpClientProvider.GetSharedClient().PostAsync(ApiEndpoints.RazorPay, formContent), 4);
                    var respond = await response.Content.ReadAsStringAsync();

                    // The reply is parsed only to read Status; this parsed object is not what the
                    // caller receives.
                    var dataObject = JsonConvert.DeserializeObject<Classes.Global.Payment.PaymentObject>(respond);
                    // Success is decided by the Status text alone, whatever the HTTP status code.
                    if (dataObject?.Status == Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(unchecked(-(-1034412487)) ^ 781698650 ^ 442219105), 60467))
                    {
                        // The user data stored here is Current.UserData as the session already
                        // holds it; nothing from the reply is copied into it first. If this write
                        // throws, the catch below reports 404 even though the server replied with
                        // success.
                        Users.InsertOrReplace_MyProUser(Current.UserData); // Update user data
                        // respond is the same text that was parsed above, so the caller gets the
                        // full reply body.
                        return (200, respond);
                    }

                    // A failed Status check leads here; a body that is not valid JSON has already
                    // thrown into the catch block.
                    var error = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, error);
                }
                catch (Exception exception)
                {
                    // The exception is logged with two fixed strings and the number 248.
                    Diagnostics.SessionHelper.LogException(exception, Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(1569656529 ^ 1569590375), 62585), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-520609158 - -1027312778 ^ 1690390498), 58332), 248);
                    return (404, exception.Message);
                }
            }

            /// <summary>
            /// The caller's dict supplies the fields that vary from one payment to the next; type
            /// and the LoadImagesApi value are added as fixed fields.
            /// </summary>
            public static async Task<(int Code, object Respond)> InitializePayStackAsync(string type, Dictionary<string, string> dict)
            {
                try
                {
                    if (!Diagnostics.SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-1501660995 ^ 1501594819), 62258)));
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-(-1832965512) ^ 2017937934 ^ -1671891519), 63289)));

                    // A List is used here instead of an array so that the entries from dict can be
                    // added after these four fixed fields.
                    var keyValues = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-905343307 ^ -1336047598 ^ -478659111), 57179), InitializePlayTube.StringHelper.GetUserKey(InAppBilling.AppCore.SessionInfo.Js)),
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(unchecked(-(-565629228) + 1209075590 - -643401075) ^ 643395619), 62174), Current.AccessToken), 
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-909370119 ^ 1932354135 ^ 1060704512), 62375), type), 
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-1257072600 ^ 1846284258 ^ 1027577652), 61441), Method.Api.LoadImagesApi)
                    };

                    // Entries are appended in the dictionary's enumeration order. A key that
                    // matches a fixed field is sent a second time, because FormUrlEncodedContent
                    // encodes every pair, duplicates included. A null dict throws here and returns
                    // 404.
                    foreach (var keyPair in dict)
                        keyValues.Add(new KeyValuePair<string, string>(keyPair.Key, keyPair.Value));

                    // The form is built only after all entries are in the list, so later changes
                    // to dict do not affect this request.
                    var formContent = new FormUrlEncodedContent(keyValues);

                    // PayStack setup is posted to ApiEndpoints.InitializePayStack, and the payment
                    // step in PayStackAsync uses ApiEndpoints.PayStack.
                    var response = await Network.HttpClientProvider.RetryAsync(() => Network.HttpClientProvider.GetSharedClient().PostAsync(ApiEndpoints.InitializePayStack, formContent), 4);
                    var respond = await response.Content.ReadAsStringAsync();

                    // Success is read from api_status on this type, not from a Status field as in
                    // the other calls.
                    var dataObject = JsonConvert.DeserializeObject<ClassPayStackTrasaction.InitializePayStakObject>(respond);
                    // A match returns the parsed InitializePayStakObject itself, unlike
                    // RazorPayAsync, which returns the raw text.
                    if (dataObject?.api_status == Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(1768946757 ^ -1590453834 ^ -686589608), 63604))
                    {
                        return (200, dataObject);
                    }
                    // A mismatch or a null parse result leads to 400, with the reply parsed again
                    // as an ErrorObject.
                    var error = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, error);
                }
                catch (Exception exception)
                {
                    // The exception is logged with two fixed strings and the number 296.
                    Diagnostics.SessionHelper.LogException(exception, Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-424629475 - -386939779 ^ 38018674), 58958), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(94136115 ^ 15270692 ^ 112080371), 58968), 296);
                    return (404, exception.Message);
                }
            }

            /// <summary>
            /// This method follows InitializePayStackAsync step for step, but sends the caller's
            /// request string in place of type and posts to ApiEndpoints.PayStack.
            /// </summary>
            public static async Task<(int Code, object Respond)> PayStackAsync(string request, Dictionary<string, string> dict)
            {
                try
                {
                    // The guard checks use the same resource values as InitializePayStackAsync, so
                    // a failure gives the same exception text.
                    if (!Diagnostics.SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-1501660995 ^ 1501594819), 62258)));
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-(-1832965512) ^ 2017937934 ^ -1671891519), 63289)));

                    // The first two fields are built the same way as in InitializePayStackAsync;
                    // only the third field name and its value, request, differ.
                    var keyValues = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-905343307 ^ -1336047598 ^ -478659111), 57179), InitializePlayTube.StringHelper.GetUserKey(InAppBilling.AppCore.SessionInfo.Js)),
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(unchecked(-(-565629228) + 1209075590 - -643401075) ^ 643395619), 62174), Current.AccessToken),
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-577382167 ^ -682842592 ^ -1749422273), 59738), request), 
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(1914294340 ^ 653379959 ^ -1363190244), 59089), Method.Api.LoadImagesApi)
                    };

                    // As in InitializePayStackAsync, dict entries follow the fixed fields,
                    // duplicate keys are sent twice, and a null dict ends in 404.
                    foreach(var keyPair in dict)
                        keyValues.Add(new KeyValuePair<string, string>(keyPair.Key, keyPair.Value));

                    var formContent = new FormUrlEncodedContent(keyValues);

                    // The form is posted through the same retry helper with the value 4.
                    var response = await Network.HttpClientProvider.RetryAsync(() => Network.HttpClientProvider.GetSharedClient().PostAsync(ApiEndpoints.PayStack, formContent), 4);
                    var respond = await response.Content.ReadAsStringAsync();

                    // The reply is parsed as a PaystackTransactionObject and checked through its
                    // api_status field.
                    var dataObject = JsonConvert.DeserializeObject<ClassPayStackTrasaction.PaystackTransactionObject>(respond);
                    // Only the api_status text decides success; a null parse result falls through
                    // to the error branch.
                    if (dataObject?.api_status == Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(unchecked(-(-962131353)) - 1890184675 - -1138097777 ^ -37587771), 58225))
                    {
                        return (200, dataObject);
                    }
                    var error = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, error);
                }
                catch (Exception exception)
                {
                    Diagnostics.SessionHelper.LogException(exception, Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(unchecked(-1308312543 - -884272290) ^ 424040318), 63075), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(1838093975 ^ 1837962891), 60557), 345);
                    // The bare exception message is returned as the payload, after logging with
                    // the number 345.
                    return (404, exception.Message);
                }
            }
        } 
    }
}
