/*
 * Three async calls post URL-encoded forms to the messages endpoint and return an (apiStatus,
 * respond) tuple. Each call follows the same path: a licensing gate, an access-token gate, a form
 * built from session values (SessionInfo.Js, Current.AccessToken, InitializePlayTube.UserId), a
 * POST through the shared client wrapped in HttpClientProvider.RetryAsync, then deserialization of
 * the body. A body whose Status is "200" yields (200, typed object), any other parsed body yields
 * (400, ErrorObject), and any exception is logged and yields (404, decoded prefix plus the
 * exception message).
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Decoding;
using Diagnostics;
using InAppBilling.AppCore;
using Network;
using Protection;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Messages;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Messages
        {
            /// <summary>
            /// Sends recipientId under a key read from resources and decoded, plus a fifth pair
            /// whose key and value are both decoded, and returns a MessageObject on success.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> GetMessageNotificationAsync(string recipientId)
            {
                try
                {
                    // Both gates throw instead of returning, so a failed gate goes through the
                    // catch block: it is logged and comes back as (404, prefix + message).
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1248732743 ^ 758498799 ^ 1734023974), 61126)));

                    // The check reads the token through SessionInfo.Js, while the form sends
                    // Current.AccessToken, so only the first source is validated here.
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(1001481392 - 1576470458) ^ -574970452), 62928)));

                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("hash", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-782917927 - -372296032 ^ -410611203), 62696), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1643453230 - -1743251738 ^ 99759164), 59964)),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId), 
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-123820997 ^ -123839033), 63121), recipientId)
                    });

                    // PostAsync is passed as a lambda so RetryAsync can issue the request again,
                    // and every attempt reuses the same formContent instance. The HTTP status code
                    // is never inspected; the body is read and parsed whatever the code, and a
                    // non-JSON body makes DeserializeObject throw, which ends in the 404 branch.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.MessagesUrl, formContent), 4);
                    var respondBody = await response.Content.ReadAsStringAsync();

                    var respond = JsonConvert.DeserializeObject<MessageObject>(respondBody);
                    // The status is compared as a string, and the null-conditional lets a null
                    // result fall through. For example, an empty body deserializes to null, skips
                    // this branch, deserializes to null again as ErrorObject, and the method
                    // returns (400, null).
                    if (respond?.Status == "200")
                    {
                        return (200, respond);
                    }

                    // The body is parsed a second time with a different type, so respond is a
                    // MessageObject, an ErrorObject or a string depending on apiStatus. Callers
                    // must check apiStatus before casting.
                    var error = JsonConvert.DeserializeObject<ErrorObject>(respondBody);
                    return (400, error);
                }
                catch (Exception e)
                {
                    // The two decoded strings and the number are passed straight to LogException;
                    // the returned text joins another decoded prefix to e.Message.
                    SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(444266363 + 1342592436) ^ 1786885901), 63464), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1136233850 ^ 1136228160), 58510), 212);
                    return (404, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-24076665 - 1148794854) ^ -1172857739), 61894) + e.Message);
                }
            }

            /// <summary>
            /// Requests the messages exchanged with idFriend that come before beforeMessageId, with
            /// a "fetch" value read from resources, and returns a GetChatsObject on success.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> GetMessageAsync(string idFriend, string beforeMessageId)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(2094781352 ^ -1628397253 ^ -500463493), 62242)));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1475956745 ^ 1475980221), 61240)));

                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("hash", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId), 
                        new KeyValuePair<string, string>("recipient_id", idFriend),
                        new KeyValuePair<string, string>("before_message_id", beforeMessageId), 
                        new KeyValuePair<string, string>("fetch", StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1114032948 ^ 1113995134), 61265))
                    });

                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.MessagesUrl, formContent), 4);
                    var respondBody = await response.Content.ReadAsStringAsync();

                    // Unlike the other two methods, an empty body is caught here and returns 404
                    // with the decoded prefix, instead of ending as (400, null).
                    if (string.IsNullOrEmpty(respondBody))
                        return (404, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-747385377 << 6 ^ -588018784), 58079) + respondBody);

                    var respond = JsonConvert.DeserializeObject<GetChatsObject>(respondBody);
                    if (respond?.Status == "200")
                    {
                        return (200, respond);
                    }

                    var error = JsonConvert.DeserializeObject<ErrorObject>(respondBody);
                    return (400, error);
                }
                catch (Exception e)
                {
                    // The logging call is built the same way as in the first method but uses its
                    // own resource ids and the number 61.
                    SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-(1489266253)) ^ -1489279713), 59087), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(~1150512750 ^ -1150522031), 62002), 61);
                    return (404, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-123820997 ^ -123840159), 60545) + e.Message);
                }
            }

            /// <summary>
            /// Sends the same base form as GetMessageAsync, plus two optional ids, and returns a
            /// GetUserMessagesObject on success.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> GetMessagesAsync(string idFriend, string beforeMessageId, string firstMessageId, string lastMessageId)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-976884584 - -1118728451) ^ 141861109), 62241)));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1667618449 ^ -1667573931), 60582)));

                    // A List is used instead of an array so the optional pairs can be appended
                    // after the six fixed ones.
                    var formList = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("hash", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("recipient_id", idFriend),
                        new KeyValuePair<string, string>("before_message_id", beforeMessageId),
                        new KeyValuePair<string, string>("fetch", StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-288431815 ^ -288481323), 60531))
                    };

                    // Null or empty ids are left out entirely rather than sent as empty values.
                    // For example, firstMessageId "" and lastMessageId "57" produce seven pairs,
                    // with only the last id added.
                    if (!string.IsNullOrEmpty(firstMessageId))
                        formList.Add(new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-(1075161408)) ^ -1075140142), 59619), firstMessageId));

                    if (!string.IsNullOrEmpty(lastMessageId))
                        formList.Add(new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(2137491967 ^ 2137487065), 60313), lastMessageId));

                    // The content is created only after every optional pair is added, because
                    // FormUrlEncodedContent encodes its pairs when it is constructed, so later
                    // changes to formList would not be sent.
                    var formContent = new FormUrlEncodedContent(formList);

                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.MessagesUrl, formContent), 4);
                    var respondBody = await response.Content.ReadAsStringAsync();

                    // There is no empty-body guard here, so an empty response follows the same
                    // (400, null) path as in GetMessageNotificationAsync.
                    var respond = JsonConvert.DeserializeObject<GetUserMessagesObject>(respondBody);
                    if (respond?.Status == "200")
                    {
                        return (200, respond);
                    }

                    var error = JsonConvert.DeserializeObject<ErrorObject>(respondBody);
                    return (400, error);
                }
                catch (Exception e)
                {
                    // The failure is logged with this method's own decoded arguments and the
                    // number 118. It then returns 404, so a licensing failure, a missing token, a
                    // network error or a parse error all look the same to the caller except for
                    // the message text.
                    SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-1987547964 - 362177000) ^ 1945302430), 59945), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1406558858 ^ 1296602450 ^ -513673408), 60092), 118);
                    return (404, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-572040209 ^ -572030551), 58933) + e.Message);
                }
            }
        }
    }
}
