/*
 * Fetches notifications for the signed-in user through two calls that post to the same
 * ApiEndpoints.GetNotifications address. Each call checks the billing license state and a session
 * access token, then builds a form from UserId, Current.AccessToken and the user key.
 * GetCountNotificationsAsync adds a fixed field, and GetTypeNotificationsAsync adds the caller's
 * typeGet. Both parse the reply as a GetNotificationsObject, returning 200 when its Status matches
 * the expected text and 400 with an ErrorObject otherwise. A thrown exception is logged and
 * returned as 404 with its bare message.
 */
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using InAppBilling.AppCore;
using PlayTubeClient.SQLiteClasses;
using static PlayTubeClient.InitializePlayTube;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Notifications
        {
            /// <summary>
            /// The fourth form field is a fixed value rather than caller input, so every call sends
            /// the same request for the current session.
            /// </summary>
            public static async Task<(int Code, object Respond)> GetCountNotificationsAsync()
            {
                try
                {
                    // A failed license check throws into the catch below, so the caller sees 404
                    // and no network call is made.
                    if (!Diagnostics.SessionHelper.BillingState.IsLicensed)
                        throw new Exception(StringHelper.BinaryD(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(857320272 ^ 857254200), 61496)));
                    // The token is checked in the session JSON, but the value posted is
                    // Current.AccessToken; the two are read from different places.
                    if (string.IsNullOrEmpty(StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(StringHelper.BinaryD(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-1274912689 >> 5 ^ -39776202), 60472)));

                    // The field order differs from SendMessageAsync, with UserId first, but a form
                    // post carries named fields, so only the names and values matter.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-905943215 - -1918819443 ^ 1012809796), 58280), UserId),
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(7414145 ^ 7462297), 58367), Current.AccessToken),
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(~1150512750 ^ -1150447101), 63285), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-(-397533539) ^ 397468355), 60577)),
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-2034159612 + 1033627756 ^ -1000596516), 59681), StringHelper.GetUserKey(SessionInfo.Js)),
                    });

                    // RetryAsync starts the request and sends it again on a retryable status, with 4
                    // as the retry value.
                    var response = await Network.HttpClientProvider.RetryAsync(() => Network.HttpClientProvider.GetSharedClient().PostAsync(ApiEndpoints.GetNotifications, formContent), 4);
                    // The body is read without looking at the HTTP status, so a non-success reply
                    // still reaches the parser.
                    var respond = await response.Content.ReadAsStringAsync();

                    // Both methods in this file parse into GetNotificationsObject; a null result
                    // or a Status that does not match leads to the 400 branch.
                    var dataObject = JsonConvert.DeserializeObject<GetNotificationsObject>(respond);
                    if (dataObject?.Status == Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(unchecked(-(-807116469)) ^ 807050609), 63380))
                    {
                        return (200, dataObject);
                    }

                    // The reply text is parsed again as an ErrorObject; 400 is returned even when
                    // that result is null.
                    var error = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, error);
                }
                catch (Exception exception)
                {
                    // The number 49 is passed to the logger along with two fixed strings;
                    // GetTypeNotificationsAsync passes 88 in the same place.
                    Diagnostics.SessionHelper.LogException(exception, Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(1546783878 ^ 1546850120), 60660), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-1969550988 ^ 1935844087 ^ -101142651), 60848), 49);
                    // Only the message text is returned, with no prefix, unlike the 404 reply of
                    // SendMessageAsync.
                    return (404, exception.Message);
                }
            }

            /// <summary>
            /// typeGet is sent as given in its own form field, with no check for null or empty.
            /// </summary>
            public static async Task<(int Code, object Respond)> GetTypeNotificationsAsync(string typeGet)
            {
                try
                {
                    // The guard order matches the other calls: license first, then token, and
                    // either failure ends as a 404.
                    if (!Diagnostics.SessionHelper.BillingState.IsLicensed)
                        throw new Exception(StringHelper.BinaryD(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(unchecked(-203821395 - -984690183) ^ 780802078), 61713)));
                    if (string.IsNullOrEmpty(StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(StringHelper.BinaryD(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-1667618449 ^ -1667552231), 60396)));

                    // The user key is sent last here, as in the count call; typeGet takes the
                    // place of that call's fixed field.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-998064455 ^ -675260481 ^ 323218628), 63231), UserId),
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(unchecked(-1643453230 - -1743251738) ^ 99862584), 59932), Current.AccessToken),
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(2010622552 ^ 2010558338), 60032), typeGet),
                        new KeyValuePair<string, string>(Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-1274912689 >> 5 ^ -39774490), 60453), StringHelper.GetUserKey(SessionInfo.Js)),
                    });

                    // The request goes to the same endpoint as the count call, so the form fields
                    // are what set the two requests apart.
                    var response = await Network.HttpClientProvider.RetryAsync(() => Network.HttpClientProvider.GetSharedClient().PostAsync(ApiEndpoints.GetNotifications, formContent), 4);
                    var respond = await response.Content.ReadAsStringAsync();

                    // A JSON parse failure throws into the catch block rather than reaching the
                    // 400 branch.
                    var dataObject = JsonConvert.DeserializeObject<GetNotificationsObject>(respond);
                    // Success depends on the text of Status, not on the HTTP status code of the
                    // response.
                    if (dataObject?.Status == Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(~1980405183 ^ -1980393758), 58857))
                    {
                        return (200, dataObject);
                    }

                    var error = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    // A 400 may carry a null ErrorObject if the reply does not parse into that
                    // shape.
                    return (400, error);
                }
                catch (Exception exception)
                {
                    // The exception is logged with two fixed strings and the number 88 before the
                    // bare message is returned.
                    Diagnostics.SessionHelper.LogException(exception, Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(828798402 ^ 828862526), 61858), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(782513896 ^ 782577882), 58929), 88);
                    // The caller gets exception.Message as the payload, so a 404 always carries a
                    // string.
                    return (404, exception.Message);
                }
            }
        }
    }
}
