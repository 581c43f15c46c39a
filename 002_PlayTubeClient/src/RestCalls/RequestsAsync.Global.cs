/*
 * Sends form-encoded POST requests for three operations (reading a channel, listing sessions and
 * sending a message) and turns each outcome into a (Code, Response) pair. Each method first
 * requires SessionHelper.BillingState.IsLicensed and a non-empty access token read from
 * SessionInfo.Js. It then builds form content from InitializePlayTube.UserId, Current.AccessToken
 * and the user key, posts it through HttpClientProvider.RetryAsync, and reads the body as a
 * string. A body whose Status matches gives 200 with the parsed object; any other body is parsed
 * again as ErrorObject and returned with 400. Any exception, including a failed guard, is logged
 * and returned as 404 with its message, so callers get a tuple instead of a thrown error.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Decoding;
using Diagnostics;
using InAppBilling.AppCore;
using Network;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Video;
using Protection;

namespace PlayTubeClient.RestCalls;

public static partial class RequestsAsync
{
    public static partial class Global
    {
        /// <summary>
        /// Looks up one channel: channelId travels in the URL, while the credentials travel in the
        /// form body.
        /// </summary>
        public static async Task<(int Code, object Response)> GetChannel(string channelId)
        {
            try
            {
                // Both guards throw instead of returning, so their decoded messages reach the
                // catch below and come back to the caller with code 404.
                if (!SessionHelper.BillingState.IsLicensed)
                {
                    throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(~-1973715435 ^ 1973706086), 62697)));
                }

                // The token checked here comes from SessionInfo.Js, while the form below sends
                // Current.AccessToken; the two are read from separate places.
                if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                {
                    throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(114969791 ^ 114987495), 61871)));
                }

                // The field names are decoded from resources on every call; the values are the
                // user id, the current access token and the user key taken from the session data.
                var values = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-(908419518)) ^ -908442650), 59507), InitializePlayTube.UserId),
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-2060540139 << 6 ^ 1269373174), 57772), Current.AccessToken),
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1889507397 ^ -1889486329), 61161), InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js))
                });

                // channelId is appended as is after a decoded path segment on ChannelUrl. The POST
                // is wrapped in a lambda and handed to RetryAsync with 4. The HTTP status of the
                // response is never examined; only the body decides the result.
                var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.ChannelUrl + StringDecoder.Decrypt(ResourceStringReader.GetResourceString(828798402 ^ 828811286), 62373) + channelId, values), 4);
                // The whole body is read into memory before parsing, so an empty body reaches the
                // deserializer as an empty string.
                var responseString = await response.Content.ReadAsStringAsync();

                // A body that is not valid JSON makes DeserializeObject throw, and the catch turns
                // that into 404. A body of "null" gives a null data, which falls through to the
                // error branch through the null-conditional check.
                var data = JsonConvert.DeserializeObject<GetChannelInfoObject>(responseString);
                // This is an exact, case-sensitive string comparison, so a Status that differs
                // only in letter case still leads to the 400 branch.
                if (data?.Status == StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-123820997 ^ -123831861), 58232))
                {
                    return (200, data);
                }

                // The same text is parsed a second time as ErrorObject, so a 400 result carries
                // whatever fields the server sent, and it may be null.
                var error = JsonConvert.DeserializeObject<ErrorObject>(responseString);
                return (400, error);
            }
            catch (Exception e)
            {
                // The exception is logged with two decoded strings and a fixed integer, and then
                // only its message goes back to the caller.
                SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(~-55285874 ^ 55264651), 62890), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-782917927 - -372296032) ^ -410601955), 58249), 54);
                return (404, e.Message);
            }
        }

        /// <summary>
        /// Lists sessions. Unlike the other two methods, the form carries a fourth field whose
        /// value is itself a decoded constant.
        /// </summary>
        public static async Task<(int Code, object Response)> FetchSessions()
        {
            try
            {
                if (!SessionHelper.BillingState.IsLicensed)
                {
                    throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(673024775 ^ 673011133), 62998)));
                }

                if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                {
                    throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(782513896 ^ 782559598), 62975)));
                }

                var values = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1647028619 ^ -1537795355 ^ 964950686), 60974), InitializePlayTube.UserId),
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(673024775 ^ 673010901), 60644), Current.AccessToken),
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1135339546 ^ -1523935555 ^ -427712129), 62799), InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(918364905 ^ 918420761), 63361), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1532129939 ^ -1532145007), 60901))
                });

                // FetchSessionsUrl is used unchanged; no identifier is added to it, so the server
                // can tell whose sessions these are only from the form fields.
                var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.FetchSessionsUrl, values), 4);
                var responseString = await response.Content.ReadAsStringAsync();

                var data = JsonConvert.DeserializeObject<FetchSessionsObject>(responseString);
                // Success is decided the same way as in GetChannel, by matching Status against a
                // decoded constant; the parsed FetchSessionsObject is returned only on a match.
                if (data?.Status == StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1274912689 >> 5 ^ -39783676), 60322))
                {
                    return (200, data);
                }

                var error = JsonConvert.DeserializeObject<ErrorObject>(responseString);
                return (400, error);
            }
            catch (Exception e)
            {
                SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1967035956 ^ 1967027748), 59783), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(583757643 ^ 583765887), 63579), 563);
                // Unlike GetChannel and SendMessage, the returned text here is a decoded prefix
                // joined to e.Message, so callers see a longer string for the same exception.
                return (404, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1035086031 ^ -1303419350 ^ 1879200209), 59072) + e.Message);
            }
        }

        /// <summary>
        /// Sends message text to the user named by userid. Neither argument is checked locally
        /// before both are placed in the form body.
        /// </summary>
        public static async Task<(int Code, object Response)> SendMessage(string userid, string message)
        {
            try
            {
                if (!SessionHelper.BillingState.IsLicensed)
                {
                    throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-976884584 - -1118728451) ^ 141868357), 61647)));
                }

                if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                {
                    throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-1817347886 - -1843152613) ^ 25779741), 59495)));
                }

                // This form has five fields: the sender id and access token, the target userid,
                // the message text, and the user key.
                var values = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1873718625 ^ 1873693847), 59190), InitializePlayTube.UserId),
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-(1863403562)) ^ -1863428642), 61323), Current.AccessToken),
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1316470567 << 5 ^ 822671662), 62778), userid),
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1873718625 ^ 1873694591), 60985), message),
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(655789217 ^ 655781517), 58276), InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js))
                });

                var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.SendMessageUrl, values), 4);
                var responseString = await response.Content.ReadAsStringAsync();

                // A reply that parses as MessageObject with the matching Status is returned with
                // 200; any other reply goes on to the ErrorObject parse.
                var data = JsonConvert.DeserializeObject<MessageObject>(responseString);
                if (data?.Status == StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-(1075161408)) ^ -1075123016), 60530))
                {
                    return (200, data);
                }

                var error = JsonConvert.DeserializeObject<ErrorObject>(responseString);
                return (400, error);
            }
            catch (Exception e)
            {
                // Logged with its own integer tag, as in the other methods; the caller receives
                // the bare e.Message with code 404.
                SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1403293138 ^ 1403285398), 60505), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-(-1752122276)) ^ 1752146382), 61205), 249);
                return (404, e.Message);
            }
        }
    }
}
