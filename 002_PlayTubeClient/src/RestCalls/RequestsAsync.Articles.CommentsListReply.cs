/*
 * Sends article comment and article list requests to the PlayTube server as form POSTs, and maps
 * each outcome to a (status, object) pair. A status of 200 comes with the typed response, 400 with
 * an ErrorObject parsed from the same body, and 404 with an exception message. Before building its
 * form, each method requires SessionHelper.BillingState.IsLicensed and a non-empty access token
 * from SessionInfo.Js, and throws otherwise. Requests go through the shared HttpClient inside
 * HttpClientProvider.RetryAsync with an argument of 4, and exceptions are logged through
 * SessionHelper.LogException instead of escaping.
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
using PlayTubeClient.Classes.Articles;
using PlayTubeClient.Classes.Comment;
using PlayTubeClient.Classes.Global;
using Protection;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Articles
        {
            /// <summary>
            /// Fetches one page of comments for an article. Callers branch on apiStatus: respond is
            /// a GetCommentsObject for 200, an ErrorObject for 400 and a string for 404, and must
            /// be cast to match.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> GetCommentsAPIAsync(string articlesId, string offset, string limit)
            {
                try
                {
                    // Both guards throw instead of returning, so they land in the catch below, and
                    // a failed guard reaches the caller as (404, message), not as a 400.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(857320272 ^ 857290724), 63279)));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1486372132 ^ 1486397604), 63208)));

                    // The guard reads the token through StringHelper from SessionInfo.Js, while
                    // the form sends Current.AccessToken. The article id travels under the key
                    // wallet_id, and offset and limit are passed through as strings without any
                    // parsing.
                    var formData = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("s", StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-(-1226331876) ^ 1226361660), 57345)),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("wallet_id", articlesId),
                        new KeyValuePair<string, string>("offset", offset),
                        new KeyValuePair<string, string>("limit", limit),
                        new KeyValuePair<string, string>("hash", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js))
                    });

                    // RetryAsync receives a lambda, so each invocation starts a new PostAsync with
                    // the same formData object. The HTTP status code is not inspected before the
                    // body is read.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.Articles, formData), 4);

                    string stringJson = await response.Content.ReadAsStringAsync();
                    var respondWithJsonStructure = JsonConvert.DeserializeObject<GetCommentsObject>(stringJson);
                    // Status is compared as the string "200". If the body deserializes to null,
                    // the null-conditional fails the test and control falls through to the error
                    // parse.
                    if (respondWithJsonStructure?.Status == "200")
                    {
                        // The licence is checked again after a successful reply, so a server 200
                        // can still reach the caller as (404, message).
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(~440215875 ^ -440251896), 63279)));

                        return (200, respondWithJsonStructure);
                    }

                    var errorApi = JsonConvert.DeserializeObject<ErrorObject>(stringJson);
                    return (400, errorApi);
                }
                catch (Exception e)
                {
                    // Whatever was thrown, including a guard failure, is logged and its message
                    // becomes the 404 payload.
                    SessionHelper.LogException(e, "RestCalls >> GetCommentsAPIAsync", StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(1454819922 - -627651347) ^ 2082431987), 59293), 187);
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// Loads the article list. Unlike the comment calls, parsing is handed to
            /// ArticleFetcher, and its ParseResponseAsync result is returned as-is.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> GetArticlesAsync()
            {
                try
                {
                    var fetcher = new ArticleFetcher();

                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-(1863403562)) ^ -1863440154), 59300)));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1486372132 ^ 1486398168), 63602)));

                    var formData = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(583757643 ^ 583782147), 62307), InitializePlayTube.UserId),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(247941310 ^ 247982308), 59339), Current.AccessToken),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(286034037 ^ 286009365), 62881), InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js))
                    });

                    // Posts to ApiEndpoints.ArticlesList with three fields built from
                    // InitializePlayTube.UserId, Current.AccessToken and GetUserKey, and no paging
                    // values.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.ArticlesList, formData), 4);
                    fetcher.Response = response;

                    // Task.Run unwraps the Task returned by ParseResponseAsync, so the await
                    // yields its tuple directly. A parsing exception is rethrown here and handled
                    // by the catch below.
                    return await Task.Run(() => fetcher.ParseResponseAsync());
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-(1489266253)) ^ -1489290805), 58412), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(13111430 ^ 2121193730 ^ 2124835126), 58851), 141);
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// Posts a reply to an existing comment, with articlesId sent as wallet_id and recordId
            /// as record_id. It follows the same guard, post and parse steps as
            /// GetCommentsAPIAsync, returns an AddReplyObject on success and has no second licence
            /// check.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> AddCommentReplyAPIAsync(string articlesId, string recordId, string comment)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(7414145 ^ 7438541), 57771)));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1532631496 ^ 1532672976), 61290)));

                    var formData = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("hash", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("s", StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-777210635 ^ -777251243), 62999)),
                        new KeyValuePair<string, string>("wallet_id", articlesId),
                        new KeyValuePair<string, string>("record_id", recordId),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-24076665 - 1148794854) ^ -1172847495), 63157), comment),
                    });

                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.Articles, formData), 4);

                    string stringJson = await response.Content.ReadAsStringAsync();
                    var respondWithJsonStructure = JsonConvert.DeserializeObject<AddReplyObject>(stringJson);
                    if (respondWithJsonStructure?.Status == "200")
                        return (200, respondWithJsonStructure);

                    var errorApi = JsonConvert.DeserializeObject<ErrorObject>(stringJson);
                    return (400, errorApi);
                }
                catch (Exception e)
                {
                    // As in the other methods, the exception is logged and its message becomes the
                    // 404 payload.
                    SessionHelper.LogException(e, "RestCalls >> AddCommentReplyAPIAsync", StringDecoder.Decrypt(ResourceStringReader.GetResourceString(~-469065551 ^ 469105768), 57513), 272);
                    return (404, e.Message);
                }
            }

        }
    }
}
