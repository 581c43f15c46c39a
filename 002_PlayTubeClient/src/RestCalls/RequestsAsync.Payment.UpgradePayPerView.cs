/*
 * Sends two payment requests to the server and reduces each reply to a status code and a payload.
 * Each method first requires the licensed billing state and a non-empty access token from the
 * session. It then builds form fields that start with the server key, user id and access token,
 * sends them through the shared client's retry helper, and parses the reply body as JSON. The
 * upgrade call posts a multipart form with a receipt file, and the pay-per-view call posts a
 * URL-encoded form. Both return 200 with the parsed success object, 400 with an error object, or
 * 404 with a text message when an exception is caught.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Decoding;
using Diagnostics;
using Network;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Payment;
using Protection;
using PlayTubeTv;
using MimeTypes;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Payment
        {
            /// <summary>
            /// formFieldOne picks the payment type and is sent as "type"; formFieldTwo and
            /// formFieldThree are used only by the types tested below, and filePath names a local
            /// file uploaded as the receipt. Returns (200, MessageObject) when the reply's Status
            /// is "success", (400, ErrorObject) for any other parsed reply, and (404, text) on an
            /// empty body or any exception.
            /// </summary>
            public static async Task<(int apiStatus, object respondMessage)> UpgradeToProAsync(string formFieldOne, string formFieldTwo, string formFieldThree, string filePath)
            {
                try
                {
                    // Both guards throw instead of returning, so their messages reach the caller
                    // through the catch block as a 404 result carrying the message text.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(AppResources.Text_Connection_Exception);

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js)))
                        throw new Exception("Please Check Your API Configuration !!");

                    var dataVars = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("server_key", InitializePlayTube.StringHelper.GetUserKey(InAppBilling.AppCore.SessionInfo.Js)),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("type", formFieldOne)
                    };

                    // value refers to the same list object as dataVars, so the adds below extend
                    // the four base fields built above.
                    var value = dataVars;
                    // Each known type appends its own extra fields. For example, "cashu" with
                    // formFieldTwo "10" adds price=10 and link=cashu. A type not listed here sends
                    // only the four base fields, and formFieldThree is then unused.
                    if (formFieldOne == "coinpal")
                    {
                        value.Add(new KeyValuePair<string, string>("email", formFieldTwo));
                    }
                    else if (formFieldOne == "ccbill")
                    {
                        value.Add(new KeyValuePair<string, string>("price", formFieldTwo));
                    }
                    else if (formFieldOne == "cashu")
                    {
                        value.Add(new KeyValuePair<string, string>("price", formFieldTwo));
                        value.Add(new KeyValuePair<string, string>("link", "cashu"));
                    }
                    else if (formFieldOne == "paystack")
                    {
                        value.Add(new KeyValuePair<string, string>("link", formFieldThree));
                    }

                    // The file name is the text after the last slash or backslash, e.g.
                    // "/sdcard/r.png" gives "r.png".
                    var fileName = filePath.Split('\\', '/').Last();
                    // The extension given to the lookup is the text after the last dot, so
                    // "/sdcard/r.png" gives "png"; a path with no dot passes the whole path.
                    string mimeType = MimeTypeMap.GetMimeType(filePath.Split('.').Last());

                    // The file is opened before any request is built, so a missing or unreadable
                    // path throws here and ends in the 404 result.
                    var audioContent = new StreamContent(System.IO.File.OpenRead(filePath));
                    audioContent.Headers.ContentType = new MediaTypeHeaderValue(mimeType);
                    audioContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data")
                    {
                        Name = "receipt_file",
                        FileName = fileName
                    };

                    // A fresh GUID serves as the multipart boundary. Disposing formData at the end
                    // of the method also disposes every part added to it, which closes the opened
                    // file stream.
                    using var formData = new MultipartFormDataContent(Guid.NewGuid().ToString());
                    foreach (var item in value)
                    {
                        // Each field becomes its own form-data part named by its key, in list
                        // order.
                        formData.Add(new StringContent(item.Value), item.Key);
                    }

                    // The file part goes in after all text fields, under the name receipt_file set
                    // on its header above.
                    formData.Add(audioContent);

                    // One message can be sent only once, so each attempt of the retry helper makes
                    // its own. The second argument is 4, passed to the retry helper.
                    HttpRequestMessage NewRequest()
                    {
                        var request = new HttpRequestMessage
                        {
                            RequestUri = new Uri(InitializePlayTube.WebsiteUrl + "/api/go-to-pro"),
                            Method = HttpMethod.Post,
                            Content = formData
                        };

                        // The app's language setting is sent as Accept-Language on every attempt.
                        request.Headers.Add("Accept-Language", new[] { AppSettings.Lang });
                        return request;
                    }

                    var httpClient = HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().SendAsync(NewRequest()), 4);
                    var result = await httpClient;
                    // The body is read as text whatever the HTTP status, so the outcome below
                    // depends on the JSON content and not on the status code.
                    var respondBody = await result.Content.ReadAsStringAsync();

                    if (string.IsNullOrEmpty(respondBody))
                        return (404, "Error Request" + respondBody);

                    var messageData = JsonConvert.DeserializeObject<MessageObject>(respondBody);
                    // If the body parses to null, the ?. test fails and control falls through to
                    // the error branch.
                    if (messageData?.Status == "success")
                    {
                        return (200, messageData);
                    }
                    else
                    {
                        // The same body is parsed a second time as an error object, which becomes
                        // the 400 payload.
                        var respondList = JsonConvert.DeserializeObject<ErrorObject>(respondBody);
                        return (400, respondList);
                    }
                }
                catch (Exception e)
                {
                    // The exception is logged under the method and group names, then returned as
                    // text with status 404.
                    SessionHelper.LogException(e, "UpgradeToProAsync", "Payment", 579);
                    return (404, "Error Request" + e.Message);
                }
            }

            /// <summary>
            /// Posts the given fields URL-encoded to the configured pay-per-view endpoint. Returns
            /// (200, InitializeSecurionPayObject) when the reply's numeric Status is 200, (400,
            /// ErrorObject) otherwise, and (404, text) on any exception.
            /// </summary>
            public static async Task<(int apiStatus, object respondMessage)> PayPerViewAsync(string cardHolder, string cardNumber, string expiryMonth, string expiryYear, string cvcCode, string amount, string currency, string description, string email, string phone, string address)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(AppResources.Text_Connection_Exception);

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js)))
                        throw new Exception("Please Check Your API Configuration !!");

                    var value = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("server_key", InitializePlayTube.StringHelper.GetUserKey(InAppBilling.AppCore.SessionInfo.Js)),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("paymentID", cardHolder),
                        new KeyValuePair<string, string>("payerID", cardNumber),
                        new KeyValuePair<string, string>("videoid", expiryMonth),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(78976), 60918), expiryYear),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(79004), 62655), cvcCode),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(79024), 57883), amount),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(79044), 61506), currency),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(79060), 61746), description),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(79078), 60129), email),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(79092), 57894), phone),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(79114), 63329), address),
                    };

                    // FormUrlEncodedContent escapes every key and value, so spaces and symbols in
                    // the address or description arrive intact.
                    var formContent = new FormUrlEncodedContent(value!);
                    var httpClient = HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.PayPerViewUrl, formContent), 4);

                    var result = await httpClient;
                    var respondBody = await result.Content.ReadAsStringAsync();

                    var respondList = JsonConvert.DeserializeObject<InitializeSecurionPayObject>(respondBody);
                    // Unlike the upgrade call, success here means a numeric Status of 200, and the
                    // body is parsed with no prior empty check.
                    if (respondList != null && respondList.Status == 200)
                    {
                        // The license state is checked again after the reply. If it changed during
                        // the request, a successful reply still becomes the 404 result.
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(AppResources.Text_Connection_Exception);

                        return (200, respondList);
                    }
                    else
                    {
                        var respondListError = JsonConvert.DeserializeObject<ErrorObject>(respondBody);
                        return (400, respondListError);
                    }
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "PayPerViewAsync", "Payment", 981);
                    return (404, "Error Request" + e.Message);
                }
            }
        }
    }
}
