/*
 * Wraps the activity endpoints of the remote API: fetching activities, their comments and replies,
 * disliking an activity, and adding, editing and deleting activity comments. Each method builds a
 * form-encoded POST that carries the signed-in user id from InitializePlayTube and a key taken
 * from SessionInfo.Js. It sends the POST through a retry helper with a count of 4 and parses the
 * JSON body. Results come back as an (apiStatus, respond) tuple: 200 with the typed response, 400
 * with an ErrorObject parsed from the same body, or 404 with the message of an exception that was
 * logged. Callers must check apiStatus before casting respond, because its type depends on the
 * branch taken.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Activities;
using PlayTubeClient.Classes.Comment;
using PlayTubeClient.Classes.Global;
using Decoding;
using Diagnostics;
using Network;
using Protection;
using static PlayTubeClient.InitializePlayTube;
using static Newtonsoft.Json.JsonConvert;
using InAppBilling.AppCore;
using PlayTubeTv.Helpers.Controller;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Activities
        {
            //////////////////////////////// --Activities-- ////////////////////////////////

            /// <summary> Async > Api/setting -> Get Activities Request </summary>
            /// <returns>Task (int, object)</returns>
            public static async Task<(int apiStatus, object respond)> GetActivitiesAsync(string profileId , string limit = "10" , string offset = "0")
            {
                try
                {
                    // A client is obtained on every call, so any headers, base address or lifetime
                    // it carries come from ApiRequest and not from this method.
                    var client = ApiRequest.GetRestClient();
                    // Field names for the caller's arguments come from nameof(...).ToLower(), so
                    // renaming a parameter changes what goes on the wire: profileId is sent as
                    // "profileid", and limit and offset keep their names. The second pair uses
                    // Current.AccessToken as the field name and the user key read from
                    // SessionInfo.Js as the value.
                    var formUrl = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>(Current.AccessToken, StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>(nameof(profileId).ToLower(), profileId),
                        new KeyValuePair<string, string>(nameof(limit).ToLower(), limit),
                        new KeyValuePair<string, string>(nameof(offset).ToLower(), offset),
                    });

                    // A lambda is passed instead of a started task, so the helper can invoke
                    // PostAsync again on each attempt; the same FormUrlEncodedContent instance is
                    // handed to every attempt.
                    var response = await ApiRequest.MaxRetryAsync(() => client.PostAsync(ActivityUrls.GetActivities, formUrl), 4);

                    // The body is read once into rp so that the same text can be parsed twice,
                    // first as the success type and then as ErrorObject.
                    var rp = await response.Content.ReadAsStringAsync();
                    var dataObject = DeserializeObject<Classes.Activities.ActivitiesObject>(rp);
                    // Status is compared with the integer constant here. The null-conditional lets
                    // an empty or "null" body, which Newtonsoft deserializes to null, fall through
                    // to the error branch instead of throwing.
                    if (dataObject?.Status == ApiStatusCodes.API_STATUS_200_OK)
                        return (ApiStatusCodes.API_STATUS_200_OK, dataObject);

                    // Any body that parsed but did not report 200 is treated as an error and
                    // reported as 400, whatever HTTP status the response actually had. For an
                    // empty body the returned ErrorObject is null.
                    var error = DeserializeObject<ErrorObject>(rp);
                    return (ApiStatusCodes.API_STATUS_400_Bad_Request, error);

                }
                catch (Exception e)
                {
                    // Network failures, a failed retry sequence and malformed JSON all arrive
                    // here. They are logged and reduced to 404 plus the message text, so a caller
                    // cannot tell them apart by status alone.
                    SessionHelper.LogException(e);
                    return (ApiStatusCodes.API_STATUS_404_Not_Found, e.Message);
                }
            }

            /// <summary> Async > Api/setting -> DisLike Activity Request </summary>
            /// <param name="id"> Activities Id. </param>
            /// <returns>Task (int, object)</returns>
            public static async Task<(int apiStatus, object respond)> DisLikeActivityAsync(string id)
            {
                try
                {
                    var client = ApiRequest.GetRestClient();
                    // The payload holds only the user id, the key pair and the activity id, sent
                    // under the field name "id".
                    var formUrl = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>(Current.AccessToken, StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>(nameof(id).ToLower(), id),

                    });
                    // This uses the same four-attempt retry and the same payload shape as
                    // LikeActivityAsync, only against ActivityUrls.DisLikeActivity.
                    var response = await ApiRequest.MaxRetryAsync(() => client.PostAsync(ActivityUrls.DisLikeActivity, formUrl) ,4);
                    // The body is parsed here without being stored in a variable, so the error
                    // path below reads the response content a second time.
                    var respond = DeserializeObject<MessageIdObject>(await response.Content.ReadAsStringAsync());
                    // MessageIdObject carries Status as a string, so the constant is turned into
                    // text ("200") before the comparison. A null result from an empty body drops
                    // through to the 400 branch.
                    if (respond?.Status == ApiStatusCodes.API_STATUS_200_OK.ToString())
                        return (ApiStatusCodes.API_STATUS_200_OK, respond);

                    // The failure body is parsed again as ErrorObject and returned with 400, so a
                    // reply that parses but does not say "200" never counts as success.
                    var error = DeserializeObject<ErrorObject>(await response.Content.ReadAsStringAsync());
                    return (ApiStatusCodes.API_STATUS_400_Bad_Request, error);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e);
                    return (ApiStatusCodes.API_STATUS_404_Not_Found, e.Message);
                }
            }

            /// <summary> Async > Api/setting -> Get Reply Activity and Comments Request </summary>
            /// <param name="commentId"> Comment Id. </param>
            /// <returns>Task (int, object)</returns>
            public static async Task<(int apiStatus, object respond)> GetReplyActivityAsync(string commentId, string limit = "10", string offset = "0")
            {
                try
                {
                    var client = ApiRequest.GetRestClient();
                    // commentId is sent as "commentid". Limit and offset are passed through as the
                    // caller's strings, with defaults "10" and "0", and are not checked for being
                    // numeric here.
                    var formUrl = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>(Current.AccessToken, StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>(nameof(commentId).ToLower(), commentId),
                        new KeyValuePair<string, string>(nameof(limit).ToLower(), limit),
                        new KeyValuePair<string, string>(nameof(offset).ToLower(), offset),

                    });
                    var response = await ApiRequest.MaxRetryAsync(() => client.PostAsync(ActivityUrls.GetReply, formUrl) ,4);
                    var rp = await response.Content.ReadAsStringAsync();
                    var dataObject = DeserializeObject<ReplyObject>(rp);
                    // ReplyObject's Status is compared as an integer, like ActivitiesObject and
                    // unlike the MessageIdObject replies in this class.
                    if (dataObject?.Status == ApiStatusCodes.API_STATUS_200_OK)
                        return (ApiStatusCodes.API_STATUS_200_OK, dataObject);

                    var error = DeserializeObject<ErrorObject>(rp);
                    return (ApiStatusCodes.API_STATUS_400_Bad_Request, error);

                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e);
                    return (ApiStatusCodes.API_STATUS_404_Not_Found, e.Message);
                }
            }

            /// <summary> Async > Api/setting -> Get Comments in Activities Request </summary>
            /// <param name="activityId"> Activities Id. </param>
            /// <returns>Task (int, object)</returns>
            public static async Task<(int apiStatus, object respond)> GetCommentsActivityAsync(string activityId, string limit = "10", string offset = "0")
            {
                try
                {
                    var client = ApiRequest.GetRestClient();
                    // activityId is sent as "activityid", with the same paging fields and defaults
                    // as the other list calls.
                    var formUrl = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>(Current.AccessToken, StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>(nameof(activityId).ToLower(), activityId),
                        new KeyValuePair<string, string>(nameof(limit).ToLower(), limit),
                        new KeyValuePair<string, string>(nameof(offset).ToLower(), offset),
                    });
                    var response = await ApiRequest.MaxRetryAsync(() => client.PostAsync(ActivityUrls.GetActivityComments, formUrl), 4);
                    var rp = await response.Content.ReadAsStringAsync();
                    // On success respond is a CommentsObject. On the other branches it is an
                    // ErrorObject or a string, which is why callers need the status first.
                    var dataObject = DeserializeObject<CommentsObject>(rp);
                    if (dataObject?.Status == ApiStatusCodes.API_STATUS_200_OK)
                        return (ApiStatusCodes.API_STATUS_200_OK, dataObject);

                    var error = DeserializeObject<ErrorObject>(rp);
                    return (ApiStatusCodes.API_STATUS_400_Bad_Request, error);

                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e);
                    return (ApiStatusCodes.API_STATUS_404_Not_Found, e.Message);
                }
            }

            /// <summary> Async > Api/setting -> Edit Comment in Activities Request </summary>
            /// <param name="commentId"> comment Id. </param>
            /// <param name="newText"> written new comment </param>
            /// <returns>Task (int, object)</returns>
            public static async Task<(int apiStatus, object respond)> EditCommentActivityAsync(string commentId , string newText)
            {
                try
                {
                    var client = ApiRequest.GetRestClient();
                    // newText is sent under the field name "newtext". The text is neither trimmed
                    // nor checked for emptiness here, so an empty edit still reaches the server.
                    var formUrl = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>(Current.AccessToken, StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>(nameof(commentId).ToLower(), commentId),
                        new KeyValuePair<string, string>(nameof(newText).ToLower(), newText),
                    });
                    var response = await ApiRequest.MaxRetryAsync(() => client.PostAsync(ActivityUrls.EditCommentActivity, formUrl), 4);

                    var respond = DeserializeObject<MessageIdObject>(await response.Content.ReadAsStringAsync());
                    // The explicit null check is the same guard that the null-conditional gives in
                    // the other methods. Status is again a string compared with "200".
                    if (respond != null && respond.Status == ApiStatusCodes.API_STATUS_200_OK.ToString())
                        return (ApiStatusCodes.API_STATUS_200_OK, respond);

                    // As in DisLikeActivityAsync, the content is read a second time to build the
                    // ErrorObject for the 400 result.
                    var error = DeserializeObject<ErrorObject>(await response.Content.ReadAsStringAsync());
                    return (ApiStatusCodes.API_STATUS_400_Bad_Request, error);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e);
                    return (ApiStatusCodes.API_STATUS_404_Not_Found, e.Message);
                }
            }

            /// <summary> Async > Api/setting -> Delete Comment in Activities Request </summary>
            /// <param name="commentId"> Comment Id. </param>
            /// <returns>Task (int, object)</returns>
            public static async Task<(int apiStatus, object respond)> DeleteCommentActivityAsync(string commentId)
            {
                try
                {
                    var client = ApiRequest.GetRestClient();
                    // Only the comment id is sent to pick the comment to delete; no activity id
                    // goes with it.
                    var formUrl = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>(Current.AccessToken, StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>(nameof(commentId).ToLower(), commentId),
                    });
                    var response = await ApiRequest.MaxRetryAsync(() => client.PostAsync(ActivityUrls.DeleteCommentActivity, formUrl), 4);

                    var respond = DeserializeObject<MessageIdObject>(await response.Content.ReadAsStringAsync());
                    // Success means the MessageIdObject parsed and its string Status equals "200".
                    // Anything else becomes 400 with the parsed error.
                    if (respond != null && respond.Status == ApiStatusCodes.API_STATUS_200_OK.ToString())
                        return (ApiStatusCodes.API_STATUS_200_OK, respond);

                    var error = DeserializeObject<ErrorObject>(await response.Content.ReadAsStringAsync());
                    return (ApiStatusCodes.API_STATUS_400_Bad_Request, error);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e);
                    return (ApiStatusCodes.API_STATUS_404_Not_Found, e.Message);
                }
            }

            /// <summary> Async > Api/setting -> Add Comments in Activities Request </summary>
            /// <param name="activityId"> Activities Id. </param>
            /// <param name="text"> written Comment </param>
            /// <returns>Task (int, object)</returns>
            public static async Task<(int apiStatus, object respond)> AddCommentActivityAsync(string activityId, string text)
            {
                try
                {
                    // The license check runs before any request is built. When it fails, the
                    // thrown exception is caught below, logged and returned as (404, message), so
                    // no network call is made. The message comes from a resource string passed
                    // through StringDecoder.Decrypt and then StringHelper.BinaryD.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(99798508 ^ 99790868), 63070)));

                    // A null or empty access token taken from SessionInfo.Js stops the call in the
                    // same way, after the license check has passed.
                    if (string.IsNullOrEmpty(StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1136233850 ^ 1136260030), 63305)));

                    // This payload differs from the earlier ones. Current.AccessToken is sent as a
                    // value under a decrypted field name, the user key gets its own decrypted
                    // field name, and one extra field pairs two decrypted resource strings.
                    // activityId and text are then sent as "activityid" and "text".
                    var formUrl = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1136264007 ^ 1136295013), 57469), Current.AccessToken),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1332544777 ^ 1332574753), 58094), StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(19412880 ^ 19417296), 62742), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1226331876 ^ 1226320296), 63117)),
                        new KeyValuePair<string, string>(nameof(activityId).ToLower(), activityId),
                        new KeyValuePair<string, string>(nameof(text).ToLower(), text),

                    });
                    // Unlike the calls above, this one posts through the shared client and
                    // ApiEndpoints.Activities through RetryAsync.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(ApiEndpoints.Activities, formUrl), 4);

                    // The body is kept in rp so that the success and error parses both use the
                    // same text.
                    var rp = await response.Content.ReadAsStringAsync();
                    var respond = DeserializeObject<MessageIdObject>(rp);
                    // Success is decided by comparing Status with a decrypted resource string
                    // instead of an ApiStatusCodes constant. The status codes returned here are
                    // the literals 200, 400 and 404.
                    if (respond?.Status == StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-690689544 ^ -690710934), 62128))
                        return (200, respond);

                    // A body whose Status does not match is parsed as ErrorObject and returned
                    // with 400, the same outcome as in the other methods.
                    var error = DeserializeObject<ErrorObject>(rp);
                    return (400, error);
                }
                catch (Exception e)
                {
                    // Besides the exception, the log call gets two decrypted strings and the
                    // number 355; the licence and token failures above are logged through this
                    // call as well.
                    SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(2094781352 ^ -1628397253 ^ -500495089), 57403), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(7414145 ^ 7429711), 58071), 355);
                    return (404, e.Message);
                }
            }

            /// <summary> Async > Api/setting -> Add Comments Reply </summary>
            /// <param name="text"> reply written </param>
            /// <returns>Task (int, object)</returns>
            public static async Task<(int apiStatus, object respond)> AddReplyCommentsAsync(string activityId, string commentId, string text)
            {
                try
                {
                    // The same license gate as in AddCommentActivityAsync. Its failure skips the
                    // request and comes back as (404, message) through the catch below.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-334476759 << 5 ^ -2113288884), 57734)));

                    // A missing access token likewise ends in the catch block without any request
                    // being sent.
                    if (string.IsNullOrEmpty(StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-2060540139 << 6 ^ 1269384312), 60621)));

                    // The layout matches AddCommentActivityAsync's: a decrypted field name for
                    // Current.AccessToken, one for the user key and one fixed decrypted pair,
                    // followed by activityid, commentid and text.
                    var formUrl = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1403293138 ^ 1403259972), 60110), Current.AccessToken),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(971191114 ^ 2072930117 ^ 1114494355), 58843), StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1980405184 ^ -1980371980), 59538), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-334476759 << 5 ^ -2113288992), 59715)),
                        new KeyValuePair<string, string>(nameof(activityId).ToLower(), activityId),
                        new KeyValuePair<string, string>(nameof(commentId).ToLower(), commentId),
                        new KeyValuePair<string, string>(nameof(text).ToLower(), text),
                    });
                    // It posts to the same ApiEndpoints.Activities address as
                    // AddCommentActivityAsync, so only the form fields tell the two requests
                    // apart.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(ApiEndpoints.Activities, formUrl), 4);
                    var rp = await response.Content.ReadAsStringAsync();
                    // A successful reply is parsed as AddReplyObject instead of MessageIdObject,
                    // so callers receive that type under status 200.
                    var respond = DeserializeObject<AddReplyObject>(rp);
                    // Success again depends on Status equalling a decrypted resource string; any
                    // other value, or a null parse, leads to the 400 branch.
                    if (respond?.Status == StringDecoder.Decrypt(ResourceStringReader.GetResourceString(18341732 ^ 18308472), 61397))
                        return (200, respond);

                    var error = DeserializeObject<ErrorObject>(rp);
                    return (400, error);
                }
                catch (Exception e)
                {
                    // The log call carries two decrypted strings and the number 398 in addition to
                    // the exception, and the result is reduced to 404 with the message.
                    SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(828798402 ^ 828831716), 57951), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1718438960 ^ -1718472316), 61089), 398);
                    return (404, e.Message);
                }
            }

        }
    }
}
