/*
 * Wraps four chat calls: listing chats, paging one conversation's messages, sending a message and
 * deleting a chat. Each call posts a URL-encoded form to the website URL joined with an endpoint
 * path through the shared HTTP client. Every call first checks the billing license and a stored
 * access token, then sends the user id, the session's user key and a fixed resource value ahead of
 * its own arguments. Replies become (code, respond) pairs: 200 with the reply when the success
 * test passes and the license still holds, 400 with an ErrorObject otherwise, and 404 with the
 * exception message when anything throws. Unlike the live calls, these are sent once with no
 * retry.
 */
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Messages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Diagnostics;
using InAppBilling.AppCore;
using Network;
using Newtonsoft.Json;
using Protection;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Messages
        {
            /// <summary>
            /// limit and offset are passed through as strings without any checks; the defaults
            /// request 20 chats starting at offset 0.
            /// </summary>
            public static async Task<(int code, object respond)> GetChats(string limit = "20", string offset = "0")
            {
                try
                {
                    // A failed check throws into the catch block, so the caller gets 404 and the
                    // exception message rather than an exception.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(ResourceStringReader.GetResourceString(2092261853 ^ 1124454855 ^ 1068516496)));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(ResourceStringReader.GetResourceString(-451824789 ^ 913277243 ^ -746666234)));

                    // Field values go out in this order, with the caller's limit and offset sent
                    // exactly as given.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>(ResourceStringReader.GetResourceString(1970297154 ^ 1970318584), InitializePlayTube.UserId),
                        new KeyValuePair<string, string>(ResourceStringReader.GetResourceString(1572471097 << 1 ^ -1372776176), InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>(ResourceStringReader.GetResourceString(unchecked(-(-396372398)) ^ -396413818), ResourceStringReader.GetResourceString(-133835217)),
                        new KeyValuePair<string, string>(ResourceStringReader.GetResourceString(1128056820 << 2 ^ -1454640399), limit),
                        new KeyValuePair<string, string>(ResourceStringReader.GetResourceString(1070734692 << 1 ^ -1510538221), offset)
                    });

                    // Posted once with no retry, so a network failure throws and ends in 404.
                    var response = await HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.WebsiteUrl + InitializePlayTube.ApiGetChats, formContent);
                    var content = await response.Content.ReadAsStringAsync();

                    // The whole raw reply is written to debug output before it is parsed.
                    System.Diagnostics.Debug.WriteLine(content);

                    // Success is tested on the parsed Status field, so the HTTP status code of the
                    // reply plays no part.
                    var respond = JsonConvert.DeserializeObject<ChatsObject>(content);
                    if (respond?.Status == ResourceStringReader.GetResourceString(unchecked(-(-634529708)) ^ 634516332))
                    {
                        // The license is checked again after the reply, so success requires it to
                        // hold both before and after the request.
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD(ResourceStringReader.GetResourceString(286034037 ^ 286031103)));

                        return (200, respond);
                    }

                    // The body is parsed a second time; a body that is not JSON has already thrown
                    // above and ends in 404.
                    var errorObject = JsonConvert.DeserializeObject<ErrorObject>(content);
                    return (400, errorObject);
                }
                catch (Exception e)
                {
                    // Every caught exception, whether from a check, the network or JSON parsing,
                    // is logged and mapped to 404.
                    SessionHelper.LogException(e, ResourceStringReader.GetResourceString(unchecked(-1987547964 - 362177000 ^ -945183867)), ResourceStringReader.GetResourceString(-860664439 ^ -860636555), 246);
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// By default this asks for 30 messages with firstId and lastId empty. The empty
            /// strings are still sent as fields with blank values rather than left out.
            /// </summary>
            public static async Task<(int code, object respond)> GetUserMessages(string recipientId, string limit = "30", string firstId = "", string lastId = "")
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(ResourceStringReader.GetResourceString(unchecked(-683703381 - -469331824) ^ -214414367)));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(ResourceStringReader.GetResourceString(unchecked(-905943215 - -1918819443) ^ 1012905186)));

                    // recipientId, limit, firstId and lastId follow the three fixed fields, in
                    // this order.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>(ResourceStringReader.GetResourceString(883151930 ^ 883106736), InitializePlayTube.UserId),
                        new KeyValuePair<string, string>(ResourceStringReader.GetResourceString(-(-18341732) ^ 18294806), InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>(ResourceStringReader.GetResourceString(unchecked(-905943215 - -1918819443) ^ 1012905062), ResourceStringReader.GetResourceString(unchecked(-221462236 - -1579935182) ^ 1358471803)),
                        new KeyValuePair<string, string>(ResourceStringReader.GetResourceString(297298971 ^ 297223939), recipientId),
                        new KeyValuePair<string, string>(ResourceStringReader.GetResourceString(-968347514 << 3 ^ 843150222), limit),
                        new KeyValuePair<string, string>(ResourceStringReader.GetResourceString(unchecked(-(-1698578295)) ^ 1698634661), firstId),
                        new KeyValuePair<string, string>(ResourceStringReader.GetResourceString(1123162507 ^ 1123125761), lastId),
                    });

                    // Posted once with no retry, like the other calls in this class.
                    var response = await HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.WebsiteUrl + InitializePlayTube.ApiGetUserMessages, formContent);
                    var content = await response.Content.ReadAsStringAsync();

                    System.Diagnostics.Debug.WriteLine(content);

                    // Uses the same Status test as GetChats, compared against a resource string
                    // read on each call.
                    var respond = JsonConvert.DeserializeObject<UserMessagesObject>(content);
                    if (respond?.Status == ResourceStringReader.GetResourceString(unchecked(-(-893941979)) ^ 893924707))
                    {
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD(ResourceStringReader.GetResourceString(1456401868 ^ -742843989 ^ -2055779171)));

                        return (200, respond);
                    }

                    // Reached when Status does not match, including when the body parses to null.
                    var errorObject = JsonConvert.DeserializeObject<ErrorObject>(content);
                    return (400, errorObject);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, ResourceStringReader.GetResourceString(unchecked(-1987547964 - 362177000)), ResourceStringReader.GetResourceString(-860664439 ^ -860636555), 246);
                    return (404, e.Message);
                }
            }
             
            /// <summary>
            /// Returns 200 with a SendMessageObject, 400 with an ErrorObject or 404 with an
            /// exception message. text and hashId are sent unchanged apart from form encoding.
            /// </summary>
            public static async Task<(int code, object respond)> SendMessage(string recipientId, string text, string hashId)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(ResourceStringReader.GetResourceString(unchecked(-1987547964 - 362177000 ^ -945183867))));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(ResourceStringReader.GetResourceString(unchecked(-(-29097381)) ^ 29060059)));

                    // FormUrlEncodedContent URL-encodes the message text, so the caller does not
                    // have to escape spaces or symbols in it.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>(ResourceStringReader.GetResourceString(1246552144 ^ -388173440), InitializePlayTube.UserId),
                        new KeyValuePair<string, string>(ResourceStringReader.GetResourceString(985074832 << 1 ^ -923222695), InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>(ResourceStringReader.GetResourceString(889632586 ^ 1311886227 ^ -448094801), ResourceStringReader.GetResourceString(unchecked(-(-1209755471)) ^ 1209809323)),
                        new KeyValuePair<string, string>(ResourceStringReader.GetResourceString(-(-910677719) ^ 910695157), recipientId),
                        new KeyValuePair<string, string>(ResourceStringReader.GetResourceString(-696119625 ^ -1797629524 ^ 1418953411), text),
                        new KeyValuePair<string, string>(ResourceStringReader.GetResourceString(unchecked(-(-1698578295)) ^ 1698634661), hashId),
                    });

                    // Sent once with no retry, so any resend after a failure is left to the
                    // caller.
                    var response = await HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.WebsiteUrl + InitializePlayTube.ApiSendMessage, formContent);
                    var content = await response.Content.ReadAsStringAsync();

                    System.Diagnostics.Debug.WriteLine(content);

                    // The parsed reply is returned to the caller only if its Status matches and
                    // the license still holds.
                    var respond = JsonConvert.DeserializeObject<SendMessageObject>(content);
                    if (respond?.Status == ResourceStringReader.GetResourceString(840954496 << 1 ^ -360155147))
                    {
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD(ResourceStringReader.GetResourceString(660468690 << 1 ^ -1806550616 ^ -1769762195)));

                        return (200, respond);
                    }

                    var errorObject = JsonConvert.DeserializeObject<ErrorObject>(content);
                    return (400, errorObject);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, ResourceStringReader.GetResourceString(420660125 << 2 ^ -342461725), ResourceStringReader.GetResourceString(-860664439 ^ -860636555), 246);
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// Unlike the other three calls, success returns the raw body string rather than a
            /// parsed model, so respond is a string for 200 as well as for 404.
            /// </summary>
            public static async Task<(int code, object respond)> DeleteChat(string recipientId)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(ResourceStringReader.GetResourceString(unchecked(-1987547964 - 362177000))));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(ResourceStringReader.GetResourceString(156498419 << 1 ^ -76428557)));

                    // Only four fields are sent: the three fixed ones and the recipient whose chat
                    // is deleted.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>(ResourceStringReader.GetResourceString(unchecked(-1001291988 - -1832623220) ^ 831343434), InitializePlayTube.UserId),
                        new KeyValuePair<string, string>(ResourceStringReader.GetResourceString(-(-1313502070) ^ -1313549334), InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>(ResourceStringReader.GetResourceString(unchecked(-1276005998 - -1852098478) ^ 576266119), ResourceStringReader.GetResourceString(unchecked(-(-1206015988)) ^ -1206049372)),
                        new KeyValuePair<string, string>(ResourceStringReader.GetResourceString(-966936250 ^ -1762243697 ^ 1002397929), recipientId),
                    });

                    // The response body is read in full before the success test.
                    var response = await HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.WebsiteUrl + InitializePlayTube.ApiDeleteChat, formContent);
                    var content = await response.Content.ReadAsStringAsync();

                    // Success is a plain substring search of the raw body for a resource string,
                    // so no JSON parsing happens on this path.
                    if (content.Contains(ResourceStringReader.GetResourceString(unchecked(-742062679 - 620518104) ^ -125267711)))
                    {
                        // The license is checked again after the reply, as in the other calls.
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD(ResourceStringReader.GetResourceString(1799466433 ^ 885607550 ^ 1154666788)));

                        return (200, content);
                    }

                    // Here the error branch is the first JSON parse of the body, so a non-JSON
                    // body that lacks the success text throws and ends in 404.
                    var errorObject = JsonConvert.DeserializeObject<ErrorObject>(content);
                    return (400, errorObject);
                }
                catch (Exception e)
                {
                    // All exceptions, including a failed license or token check, are logged and
                    // returned as 404 with their message.
                    SessionHelper.LogException(e, ResourceStringReader.GetResourceString(unchecked(-1987547964 - 362177000 ^ -945183867)), ResourceStringReader.GetResourceString(-860664439 ^ -860636555), 246);

                    return (404, e.Message);
                }
            }
        }
    }
}
