/*
 * Sends a chat message for the signed-in user and reduces the server's reply to a status code and
 * a payload. It first checks the billing license state and a session access token. It then posts a
 * form built from session values and the caller's recipient, text and image. Code 200 carries the
 * parsed SendMessageObject when its Status matches the expected text, and 400 carries the reply
 * parsed as an ErrorObject. Any exception, including a failed guard check, is logged and comes
 * back as 404 with a message string.
 */
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Messages;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using InAppBilling.AppCore;
using static PlayTubeClient.InitializePlayTube;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Messages
        {
            /// <summary>
            /// Callers get every failure back as a code rather than an exception, because every
            /// step sits inside the try block.
            /// </summary>
            public static async Task<(int Code, object Respond)> SendMessageAsync(string toWhoId, string text, string image)
            {
                try
                {
                    // Throwing here, instead of returning, sends an unlicensed state down the same
                    // log-and-404 path as a network error, and no request is sent.
                    if (!Diagnostics.SessionHelper.BillingState.IsLicensed)
                        throw new Exception(StringHelper.BinaryD(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(unchecked(-(-220717487)) ^ 220667473), 57475)));
                    // The token is read from the session JSON only for this check, while the form
                    // below sends Current.AccessToken, so both must be set for a message to go
                    // out.
                    if (string.IsNullOrEmpty(StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(StringHelper.BinaryD(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(483221931 ^ 483156321), 61175)));

                    // toWhoId, text and image are placed in the form exactly as given; nothing
                    // here rejects a null or empty value before it is posted.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(~1980405183 ^ -1980470442), 57838), StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-24076665 - 1148794854 ^ -1172936817), 63636), Current.AccessToken),
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-566755109 - -1580571729 ^ 1013795790), 57617), UserId),
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-133147418 << 2 ^ -532655444), 62921), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-1035086031 ^ -1303419350 ^ 1879289947), 57579)),
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-1998577279 + 979687369 ^ -1018824682), 62748), toWhoId),
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(852161229 ^ -1127322831 ^ -1912235900), 60891), text),
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(1135339546 ^ -1523935555 ^ -427786461), 60666), image)
                    });

                    // RetryAsync starts the PostAsync request and sends it again on a retryable
                    // status. The 4 is the value handed to the retry helper and is shared by
                    // every call in these files.
                    var response = await Network.HttpClientProvider.RetryAsync(() => Network.HttpClientProvider.GetSharedClient().PostAsync(ApiEndpoints.SendMessage, formContent), 4);
                    // The body is read whatever HTTP status came back, so an error response is
                    // still parsed by the steps below.
                    var respond = await response.Content.ReadAsStringAsync();

                    // A body that is not valid JSON makes the parser throw and ends in the catch
                    // block; a body such as "null" leaves dataObject null, and the ?. comparison
                    // then fails and falls through to the error branch.
                    var dataObject = JsonConvert.DeserializeObject<SendMessageObject>(respond);
                    if (dataObject?.Status == Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(971191114 ^ 2072930117 ^ 1114396057), 63278))
                    {
                        return (200, dataObject);
                    }

                    // The same text is parsed a second time as an error; 400 is returned even if
                    // this yields null.
                    var error = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, error);
                }
                catch (Exception exception)
                {
                    // The exception is logged with two fixed strings and the number 167 before a
                    // reply is built.
                    Diagnostics.SessionHelper.LogException(exception, Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(unchecked(-2034159612 + 1033627756) ^ -1000597040), 59933), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(1248732743 ^ 758498799 ^ 1734009362), 62170), 167);
                    // Here a fixed string is placed before the exception message, unlike the
                    // notification and payment calls, which return the bare message; the cast
                    // makes the string fit the tuple's object element.
                    return (404, (object)(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(unchecked(-1940977669 - -2024766297) ^ 83853568), 58436) + exception.Message));
                }
            }
        }
    }
}
