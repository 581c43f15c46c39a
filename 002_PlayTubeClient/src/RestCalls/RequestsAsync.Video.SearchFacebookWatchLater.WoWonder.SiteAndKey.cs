/*
 * Provides async calls to the PlayTube REST API for searching videos, fetching Facebook and
 * PlayTube videos, and listing watch-later videos, plus a static holder for a WoWonder site
 * address and key. Each call first checks the licence state and the session's access token, then
 * posts a form with the user id, access token and user key through the shared HTTP client with
 * retry. Each call returns a tuple of a status code and a payload. 200 means success, 400 means
 * the server reported an error, and 404 means an exception, whose message becomes the payload. The
 * WoWonder part keeps its two values in static fields that are shared by every caller and set
 * together by one method.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Decoding;
using Diagnostics;
using Network;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Video;
using Protection;
using static PlayTubeClient.InitializePlayTube;
using Exception = System.Exception;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        /// <summary>
        ///  Videos Get
        /// </summary>
        public static partial class Video
        {
            /// <summary>
            /// The category goes in the form body, and the text, label and source go in the URL.
            /// The final status and payload are produced by SearchVideosRelay rather than parsed
            /// here, so this method never returns 200 or 400 itself.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> SearchVideosAsync(string category, string text, string label, string source)
            {
                try
                {
                    var relay = new SearchVideosRelay();
                    // Without a licence, the call throws before any network work. The catch block
                    // below turns this into a 404 result carrying the resource message.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(432572800 ^ 432668542), 61526)));
                    // The token checked here comes from the session info, but the body sends
                    // Current.AccessToken. Both must be usable for a real request.
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1136264007 ^ 1136358541), 60561)));

                    // UserId and Current.AccessToken are read when the form is built. Changing
                    // them later does not affect a request already in flight.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-203821395 - -984690183 ^ 780821666), 58845), UserId),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(391873752 ^ 391838960), 59214), Current.AccessToken),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(7414145 ^ 7362991), 58136), InitializePlayTube.StringHelper.GetUserKey(InAppBilling.AppCore.SessionInfo.Js)),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1998577279 + 979687369 ^ -1018855156), 63108), category)
                    });

                    // text is escaped and label and source are appended to the endpoint as they are
                    // given. The category, user id, access token and user key go in the form body.
                    HttpResponseMessage response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.SearchVideos + StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1375833538 ^ -1375794580), 61035) + Uri.EscapeDataString(text) + StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1546783878 ^ 1546876142), 59120) + label + StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-123820997 ^ -123741119), 57871) + source, formContent), 4);
                    relay.Response = response;

                    // The relay gets the raw response before it runs, because Relay reads it from
                    // the Response property. Setting Response after this call would leave the
                    // relay without it.
                    return await Task.Run(new Func<Task<(int apiStatus, object respond)>>(relay.Relay));
                }
                catch (Exception e)
                {
                    // Every failure path ends here: the licence check, a missing token, network
                    // errors, or an exception thrown inside the relay. After logging, the caller
                    // gets 404 and the exception message as a string.
                    SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1489266253 ^ -1489313475), 58917), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(964652659 ^ 964564677), 57997), 265);
                    return (Api_status: 404, Respond: e.Message);
                }
            }

            /// <summary>
            /// limit and type are sent as form fields without changes. A null limit or type is
            /// passed on to FormUrlEncodedContent as it is.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> GetFacebookAndPlayTubeVideosAsync(string limit, string type)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(852161229 ^ -1127322831 ^ -1912328926), 63475)));
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(~-1060527645 ^ 1060579158), 63727)));

                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(444266363 + 1342592436 ^ 1786777627), 63534), InitializePlayTube.StringHelper.GetUserKey(InAppBilling.AppCore.SessionInfo.Js)),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1543584521 ^ 1543520927), 57801), UserId),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(852161229 ^ -1127322831 ^ -1912217516), 57752), Current.AccessToken),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-908419518 ^ -908335124), 60771), limit),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(2056573825 + 969976840) ^ -1268513229), 63563), type)
                    });

                    // The form content object is captured by the lambda, so each attempt through
                    // RetryAsync (given an argument of 4) posts the same instance.
                    HttpResponseMessage response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.FacebookVideos, formContent), 4);
                    var respond = await response.Content.ReadAsStringAsync();

                    // The body is read as a string once and then parsed up to twice: first as a
                    // MessageObject, then as an ErrorObject if the status does not match.
                    var json = JsonConvert.DeserializeObject<MessageObject>(respond);
                    // The null-conditional check matters when the body parses to null, for example
                    // an empty body. That case falls through to the error branch instead of
                    // throwing here.
                    if (json?.Status == StringDecoder.Decrypt(ResourceStringReader.GetResourceString(964652659 ^ 964578453), 60866))
                    {
                        // The licence is checked again after a successful response. If the check
                        // now fails, the 200 result is thrown away and the catch returns 404.
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(~440215875 ^ -440245662), 63475)));
                        return (Api_status: 200, Respond: json);
                    }

                    // Any status other than the expected one, including a missing status, ends up
                    // here. If the body does not fit ErrorObject, the payload may be null or
                    // parsing may throw, which then leads to 404.
                    var message = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (Api_status: 400, Respond: message);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(967281350 ^ 967242504), 59613), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(852161229 ^ -1127322831 ^ -1912217592), 57826), 1318);
                    // Here the exception message is returned as the payload in place of a response
                    // object. Callers must check the code before they cast the payload.
                    return (Api_status: 404, Respond: e.Message);
                }
            }

            /// <summary>
            /// offset defaults to null and is still added as a form field. A first page can
            /// therefore be requested without giving an offset.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> GetWatchLaterVideosAsync(string limit, string offset = null)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(504593132 - 1968762743) ^ -1464077827), 62438)));
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(504593132 - 1968762743) ^ -1464078303), 59508)));

                    // Next to the caller's values, one field has a fixed value taken from the
                    // resource table rather than from a parameter.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(182769772 >> 6 ^ 2812097), 62802), InitializePlayTube.StringHelper.GetUserKey(InAppBilling.AppCore.SessionInfo.Js)),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1967035956 ^ 1967022014), 62581), UserId),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(~-55285874 ^ 55239625), 59460), Current.AccessToken),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1543584521 ^ 1543520439), 61040), limit),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-2079288828 << 6 ^ 69597900), 60639), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(7414145 ^ 7363161), 58324)),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-1987547964 - 362177000) ^ 1945334074), 62520), offset)
                    });

                    // The post goes to the watch-later list endpoint with the same retry wrapper
                    // and argument as the other calls. Only the endpoint and form fields differ.
                    HttpResponseMessage response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.WatchLaterVideosList, formContent), 4);
                    string respond = await response.Content.ReadAsStringAsync();

                    var json = JsonConvert.DeserializeObject<WatchLaterVideosListObject>(respond);
                    // The match is an exact string comparison on the parsed Status. If the status
                    // differs in case or spelling, the method returns 400.
                    if (json?.Status == StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1704683395 ^ -1704598645), 59263))
                    {
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-353667143 - -2141904314) ^ 1788293115), 62438)));

                        // The returned payload is the whole parsed WatchLaterVideosListObject, not
                        // a single list field from it.
                        return (Api_status: 200, Respond: json);
                    }

                    // The same body string is parsed a second time into ErrorObject. Its shape
                    // differs from the success type, so the success model is not reused here.
                    var message = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (Api_status: 400, Respond: message);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(2050323033 ^ 2050231897), 58590), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1248732743 ^ 758498799 ^ 1733992326), 62857), 883);
                    return (Api_status: 404, Respond: e.Message);
                }
            }
        }

        public static partial class WoWonder
        {
            /// <summary>
            /// website and apiKey are static. They hold one value for the whole process and start
            /// as null until SetClientWoWonder succeeds.
            /// </summary>
            private static string website;
            private static string apiKey;

            /// <summary>
            /// The private accessors only read or write the two static fields. They add no checks,
            /// so the checks live in SetClientWoWonder.
            /// </summary>
            private static string GetWebsite()
            {
                return website;
            }

            private static void SetWebsite(string value)
            {
                website = value;
            }

            private static string GetApiKey()
            {
                return apiKey;
            }

            private static void SetApiKey(string value)
            {
                apiKey = value;
            }

            /// <summary>
            /// Both arguments are validated before either field is written. A call that throws
            /// therefore leaves the earlier website and key unchanged rather than updating only one
            /// of them.
            /// </summary>
            public static void SetClientWoWonder(string website, string key)
            {
                // null and "" are both rejected here. A string made only of whitespace passes this
                // check.
                if (string.IsNullOrEmpty(website))
                    throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-2060540139 << 6 ^ 1269348738), 58889)));

                // This message is used without the BinaryD step that the website check applies.
                if (string.IsNullOrEmpty(key))
                    throw new Exception(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(857320272 ^ 857265758), 61762));

                // The website is written before the key. The check and the two writes are not
                // locked, so concurrent calls may interleave.
                SetWebsite(website);
                SetApiKey(key);
            }
        }
    }
}
