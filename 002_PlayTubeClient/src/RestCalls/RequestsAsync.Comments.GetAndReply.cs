/*
 * Fetches comments and posts replies for the Comments REST group. Both methods follow the same
 * path: license and access-token checks, a form-encoded POST to the shared API URL through a
 * retrying shared client, then JSON deserialization. They report outcomes as a tuple: 200 with the
 * typed response object, 400 with an ErrorObject, or 404 with an exception message. Callers branch
 * on the code before casting the object result.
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

namespace PlayTubeClient.RestCalls;

public static partial class RequestsAsync
{
    public static partial class Comments
    {
        /// <summary>
        /// Gets a page of comments for a video; offset selects the page, and postId defaults to
        /// empty when no post applies.
        /// </summary>
        public static async Task<(int APIStatus, object APIResult)> GetCommentsAsync(string videoId,string offset, string postId = "")
        {
            try
            {
                // An unlicensed billing state aborts before any network call, and the catch block
                // turns it into a 404 result.
                if (!SessionHelper.BillingState.IsLicensed)
                    throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-821070473 >> 2 ^ -205318211), 59027)));

                // A missing access token in the session data stops the call the same way, so no
                // unauthenticated request is sent.
                if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                    throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-334476759 << 5 ^ -2113302900), 61844)));

                // Sends a fixed value, the user id, the current access token, the video id,
                // offset, post id and user key as form fields.
                var data = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-1346103420 - -2050883538) ^ 704830638), 63269), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-716311240 << 4 ^ 1423941508), 59852)),
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-451824789 ^ 913277243 ^ -746652044), 62049), InitializePlayTube.UserId),
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(852161229 ^ -1127322831 ^ -1912318518), 59972), Current.AccessToken),
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-551545044 >> 4 ^ -34419378), 59459), videoId),
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1246874405 ^ 1246824309), 59451), offset),
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1420441136 << 1 ^ 1454071806), 61577), postId),
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(2019192008 ^ 2019205286), 59671), InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                });

                // Passes 4 to RetryAsync with a lambda, so each attempt issues a fresh PostAsync
                // on the shared client.
                var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.ApiUrl, data), 4);
                var json = await response.Content.ReadAsStringAsync();
                // result is null when the body deserializes to nothing, and the ?. comparison then
                // fails and falls through to the error path.
                var result = JsonConvert.DeserializeObject<GetCommentsObject>(json);
                // Only a Status equal to the expected success string counts as success; any other
                // value is treated as an API error.
                if (result?.Status == StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-976884584 - -1118728451) ^ 141857053), 60824))
                {
                    // The license is checked again after a successful response, so even a good
                    // reply yields a 404 if the billing state is no longer licensed.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(483221931 ^ 483240779), 59027)));

                    return (200, result);
                }

                // Reparses the same JSON as an ErrorObject, so a non-success body is handed back
                // to the caller with code 400.
                var error = JsonConvert.DeserializeObject<ErrorObject>(json);
                return (400, error);
            }
            catch (Exception e)
            {
                // Any failure, including the guard exceptions, deserialization errors and network
                // errors, is logged and then reported as 404 with the exception message.
                SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-566755109 - -1580571729) ^ 1013797308), 58316), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1286984996 ^ 1286936986), 60010), 503);
                return (404, e.Message);
            }
        }

        /// <summary>
        /// Posts a reply with text and a GIF URL to the item identified by id, using the same
        /// guard, retry and status-code scheme as GetCommentsAsync.
        /// </summary>
        public static async Task<(int APIStatus, object APIResult)> AddReplyAsync(string id, string text, string gifUrl)
        {
            try
            {
                if (!SessionHelper.BillingState.IsLicensed)
                    throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1202039824 ^ -1202020696), 61760)));

                if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                    throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1546783878 ^ 1546830498), 57975)));

                // The form carries the user key, user id, access token, a fixed value, then id,
                // text and gifUrl, in that order.
                var data = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-353667143 - -2141904314 ^ 1788254979), 61034), InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(~-1060527645 ^ 1060540564), 61855), InitializePlayTube.UserId),
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1136264007 ^ 1136315869), 63717), Current.AccessToken),
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1676664273 ^ -1676612465), 57748), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1643453230 - -1743251738 ^ 99746624), 57747)),
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1167499217 ^ 1167479147), 59553), id),
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1136233850 ^ 1136214964), 63029), text),
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1406558858 ^ 1296602450 ^ -513685822), 59515), gifUrl),
                });

                // Uses the same shared client, API URL and retry count of 4 as the comment fetch.
                var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.ApiUrl, data), 4);
                var json = await response.Content.ReadAsStringAsync();
                var result = JsonConvert.DeserializeObject<AddReplyObject>(json);
                // A reply counts as successful only when the deserialized AddReplyObject reports
                // the expected status string.
                if (result?.Status == StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-353667143 - -2141904314) ^ 1788255105), 60312))
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1246874405 ^ 1246824061), 61760)));

                    return (200, result);
                }

                // Any other status yields 400 with the body parsed as an ErrorObject.
                var error = JsonConvert.DeserializeObject<ErrorObject>(json);
                return (400, error);
            }
            catch (Exception e)
            {
                // Logs under a distinct tag and code, so reply failures can be told apart from
                // comment-fetch failures in the log.
                SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(918364905 ^ 918416405), 61727), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-551545044 >> 4 ^ -34419108), 61381), 352);
                return (404, e.Message);
            }
        }
    }
}
