/*
 * Sends three authenticated form-encoded POSTs for articles: a like/dislike, a single-article
 * fetch and article creation. Each reply becomes an (apiStatus, respond) pair. Every method
 * follows the same order: a licence check on SessionHelper.BillingState, a check that an access
 * token is present, a FormUrlEncodedContent built from the user id, the token and the request
 * fields, and then a POST through HttpClientProvider's retry helper on the shared client. A
 * matching status field gives 200, any other parsed reply gives 400 with an ErrorObject, and any
 * exception gives 404 with the exception message. Creation hands its reply to an ArticleWorker
 * instead of parsing it inline.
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
using Protection;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Articles
        {
            /// <summary>
            /// Posts a post id and body for a like or dislike. On success the respond value is the
            /// raw reply string, not a parsed object.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> AddLikeDislikeAsync(string postId, string body)
            {
                try
                {
                    // Guards run before any network work. A failing guard throws into the catch
                    // below, so the caller gets (404, message) rather than an exception.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-1643453230 - -1743251738) ^ 99769312), 60312)));

                    // The token checked here is read from SessionInfo.Js, while the form below
                    // posts Current.AccessToken.
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(967281350 ^ 967253022), 57497)));

                    // Array order is the order of fields in the encoded body: the current user id,
                    // the token, the key from GetUserKey(SessionInfo.Js), then postId and body.
                    FormUrlEncodedContent formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(2137491967 ^ 2137464539), 60849), InitializePlayTube.UserId),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(2137491967 ^ 2137464521), 58240), Current.AccessToken),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1420441136 << 1 ^ 1454048412), 58016), InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-(-397533539)) ^ 397506103), 60916), postId),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(501174854 ^ 501204256), 59786), body),
                    });
                    // The POST is handed to the shared client's retry
                    // helper. The whole call waits for it to finish.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.AddLikeDislikeArticle, formContent), 4);

                    // The body is read as text once and kept, because it is either returned as is
                    // or parsed a second time below.
                    var responseData = await response.Content.ReadAsStringAsync();
                    // The reply is read as a loose dictionary. If the looked-up status key is
                    // absent, the indexer throws KeyNotFoundException and the call ends as 404. A
                    // JSON null reply leaves dataResult null and ends the same way.
                    var dataResult = JsonConvert.DeserializeObject<Dictionary<string, object>>(responseData);
                    if (dataResult[StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-(1863403562)) ^ -1863442268), 59993)]?.ToString() == StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(504593132 - 1968762743) ^ -1464197889), 63615))
                    {
                        // The licence flag is checked again after a matching reply. If it is now
                        // false, the throw turns a 200 outcome into a 404.
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-1401625366 - 562621807) ^ -1964285577), 60312)));

                        return (200, responseData);
                    }
                    // For any other status value, the same text is parsed as ErrorObject and
                    // returned with 400.
                    return (400, JsonConvert.DeserializeObject<ErrorObject>(responseData));
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(773407022 ^ 773445306), 59689), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1375833538 ^ -1375804032), 63184), 318);
                    // All failures share this exit: guard throws, network errors, retry failures
                    // and JSON parse errors.
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// Fetches one article by id. On success it returns the typed GetArticleObject itself,
            /// unlike the like call, which returns the raw string.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> GetArticleAsync(string id)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-566755109 - -1580571729) ^ 1013777780), 61144)));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1704683395 ^ -1704722087), 61308)));

                    FormUrlEncodedContent formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(501174854 ^ 501205814), 62300), InitializePlayTube.UserId),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(1454819922 - -627651347) ^ 2082432231), 61309), Current.AccessToken),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1420441136 << 1 ^ 1454049832), 58436), InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1248732743 ^ 758498799 ^ 1734048264), 57543), id),
                    });
                    // The lambda calls PostAsync again each time the helper invokes it, and every
                    // attempt reuses the same formContent instance.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.GetArticle, formContent), 4);

                    var responseData = await response.Content.ReadAsStringAsync();
                    var getResult = JsonConvert.DeserializeObject<GetArticleObject>(responseData);

                    // The ?. operator makes a null deserialization result fall through to the 400
                    // branch instead of throwing.
                    if (getResult?.Status == StringDecoder.Decrypt(ResourceStringReader.GetResourceString(247941310 ^ 247972244), 59534))
                        return (200, getResult);
                    // A reply whose Status does not match is parsed again as ErrorObject, so the
                    // 400 value has a different type from the 200 value.
                    return (400, JsonConvert.DeserializeObject<ErrorObject>(responseData));
                }
                catch (Exception e)
                {
                    // The error is logged with a per-method tag and number before the message is
                    // handed back as the 404 value.
                    SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-960572848 ^ -960607240), 61209), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1975113137 ^ 1975078011), 57740), 52);
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// Creates an article from title, content, category and tags. Parsing of the reply is
            /// left to ArticleWorker, so the shape of the 200 and 400 values comes from its
            /// ParseResponseAsync.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> CreateArticleAsync(string title, string content, string category, string tags)
            {
                try
                {
                    // The worker is created before the guards, so a failing guard simply drops it
                    // unused.
                    var worker = new ArticleWorker();

                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(2019192008 ^ 2019227308), 58497)));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1718438960 ^ -1718474528), 62185)));

                    // Here the key from GetUserKey is sent after title and content, not third as
                    // in the other two forms.
                    FormUrlEncodedContent formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(248617988 ^ 248579960), 62575), InitializePlayTube.UserId),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(2056573825 + 969976840) ^ -1268390905), 60300), Current.AccessToken),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-423451117 >> 3 ^ -52900010), 59334), title),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(2137491967 ^ 2137461341), 63148), content),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1940977669 - -2024766297 ^ 83761382), 58384), InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-537773078 ^ -537747424), 58799), category),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(~1150512750 ^ -1150547339), 63468), tags),
                    });
                    // The same retry helper and shared client are used as in the other methods,
                    // only with the CreateArticle endpoint.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.CreateArticle, formContent), 4);

                    // Response is set before the parse is queued, so the worker already holds this
                    // reply when ParseResponseAsync starts.
                    worker.Response = response;
                    // Task.Run runs the parse on the thread pool and its (int, object) result is
                    // returned unchanged. Because it is awaited here, an exception thrown by the
                    // parse still reaches the catch below.
                    return await Task.Run(new Func<Task<(int, object)>>(worker.ParseResponseAsync));
                }
                catch (Exception e)
                {
                    // The failure path is the same as in the other methods: log with this method's
                    // tag and number, then return (404, e.Message).
                    SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-860664439 ^ -860629377), 60529), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1543584521 ^ 1543612179), 60807), 98);
                    return (404, e.Message);
                }
            }
        }
    }
}
