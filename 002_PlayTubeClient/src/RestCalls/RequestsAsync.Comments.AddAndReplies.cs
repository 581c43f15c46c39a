/*
 * Posts comment actions to the comments endpoint and returns an (int, object) pair to the caller.
 * The pair is (200, parsed body), (400, parsed error) or (404, exception message). AddCommentUrl
 * attaches a URL to a post, AddComment posts text, and GetCommentReply pages through the replies
 * to one comment. Every method first checks the licence flag and the session's access token, then
 * builds a form of user id, access token, a resource-derived pair, the request fields and the user
 * hash. It posts that form through the shared client's retry helper and parses the body. The int
 * reflects the JSON "Status" field and the catch block, not the HTTP status line, so a non-2xx
 * reply whose body parses still takes the 200 or 400 path.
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
using PlayTubeClient.Classes.Comment;
using PlayTubeClient.Classes.Global;
using Protection;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Comments
        {
            /// <summary>
            /// Sends the video id as "post_id" with the given url; unlike AddComment, no "text"
            /// field is posted.
            /// </summary>
            public static async Task<(int, object)> AddCommentUrl(string videoId, string url)
            {
                try
                {
                    // Throws into the catch below rather than to the caller, so an unlicensed
                    // state surfaces as (404, message) and is logged.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-288431815 ^ -288479847), 59650)));

                    // Checks the token held in SessionInfo.Js, while the form below sends
                    // Current.AccessToken; both are read at call time.
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-(1773254199)) ^ -1773237083), 62130)));

                    // The anonymous pair sits between the credentials and the request fields and
                    // is built from resource strings on each call.
                    FormUrlEncodedContent formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-178092512 ^ -178109456), 61185), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1970297154 ^ 1970314398), 57844)),

                        new KeyValuePair<string, string>("post_id", videoId),
                        new KeyValuePair<string, string>("url", url),
                        new KeyValuePair<string, string>("hash", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js))
                    });
                    // Passing a lambda rather than a started task lets RetryAsync invoke PostAsync
                    // again on each attempt; 4 is handed to the helper unchanged.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.CommentsUrl, formContent), 4);

                    // The body is read whatever the HTTP status, because the outcome is decided by
                    // its JSON content.
                    string respond = await response.Content.ReadAsStringAsync();

                    // A body that is not valid JSON throws here and ends in the catch as (404,
                    // message); a literal null body yields a null data and falls to the error
                    // branch.
                    var data = JsonConvert.DeserializeObject<MessageObject>(respond);

                    // Only the string "200" counts as success; any other or missing Status is
                    // treated as an error payload.
                    if (data?.Status == "200")
                    {
                        // The licence flag is read a second time after the request, so a flag
                        // cleared during the await turns a successful reply into (404, message).
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1969550988 ^ 1935844087 ^ -101093597), 59650)));

                        return (200, data);
                    }
                    // Re-parses the same body as ErrorObject; if that body was null, the caller
                    // receives (400, null).
                    var error = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, error);
                }
                catch (Exception e)
                {
                    // The final integer is passed through to the logger as is.
                    SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(504593132 - 1968762743) ^ -1464185509), 63009), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(~-55285874 ^ 55270947), 61102), 168);
                    // 404 here means any local failure (licence, token, network, retries
                    // exhausted, JSON), not a server "not found".
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// Same flow as AddCommentUrl, except the comment body goes in a "text" field.
            /// </summary>
            public static async Task<(int, object)> AddComment(string videoId, string commentText)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1114032948 ^ 1113984472), 60642)));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1456401868 ^ -742843989 ^ -2055785505), 58670)));

                    FormUrlEncodedContent formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-123820997 ^ -123835353), 57764), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-998064455 ^ -675260481 ^ 323100974), 59872)),

                        new KeyValuePair<string, string>("post_id", videoId),
                        new KeyValuePair<string, string>("text", commentText),
                        new KeyValuePair<string, string>("hash", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js))
                    });
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.CommentsUrl, formContent), 4);

                    string respond = await response.Content.ReadAsStringAsync();
                                
                    var data = JsonConvert.DeserializeObject<MessageObject>(respond);
                                
                    // Example: a body whose Status is "200" returns (200, MessageObject), one with
                    // Status "400" or no Status returns (400, ErrorObject).
                    if (data?.Status == "200")
                    {
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-1177295597 - 1167232014) ^ 1950457833), 60642)));

                        return (200, data);
                    }
                    var error = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, error);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-(-807116469) ^ 807098051), 58703), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-566755109 - -1580571729 ^ 1013798280), 59167), 402);
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// Fetches replies for one comment id, paged by limit and offset, which are sent as
            /// strings without validation; offset defaults to "0", the start of the list.
            /// </summary>
            public static async Task<(int, object)> GetCommentReply(string commentId,string limit,string offset = "0")
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-821070473 >> 2 ^ -205306055), 58497)));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-572040209 ^ -572026159), 62410)));

                    // The hash is placed before limit and offset here; the form keeps this order.
                    FormUrlEncodedContent formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-(-1752122276) ^ 1752140294), 63422), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(13111430 ^ 2121193730 ^ 2124808234), 58253)),

                        new KeyValuePair<string, string>("comment_id", commentId),
                        new KeyValuePair<string, string>("hash", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("limit", limit),
                        new KeyValuePair<string, string>("offset", offset)
                    });
                    // All three methods post to the same CommentsUrl, so the server tells the
                    // requests apart by the form fields alone.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.CommentsUrl, formContent), 4);

                    string respond = await response.Content.ReadAsStringAsync();
                    // Successful bodies are parsed as GetRepliesObject rather than MessageObject,
                    // so callers cast the object according to the method they called.
                    var data = JsonConvert.DeserializeObject<GetRepliesObject>(respond);
                    // Example: offset "20" with limit "10" and Status "200" returns (200,
                    // GetRepliesObject) for that page.
                    if (data?.Status == "200")
                    {
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-860664439 ^ -860629011), 58497)));

                        return (200, data);
                    }

                    // A non-"200" Status, such as an invalid comment id, is parsed as ErrorObject
                    // and returned with 400.
                    var error = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, error);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(2137491967 ^ 2137474011), 60621), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1543584521 ^ 1543631183), 62418), 557);
                    // Exceptions never escape; callers must inspect the int before casting the
                    // object, since it is a string here.
                    return (404, e.Message);
                }
            }
        }
    }
}
