/*
 * Fetches pages of comments for a video, or of replies under one comment, by posting form-encoded
 * fields to a comments endpoint and parsing the JSON reply. Both methods follow the same sequence:
 * check connectivity, require an API key, build the form, post it through the shared HTTP client,
 * then choose the result by the parsed status field. The returned tuple pairs a status code with a
 * response whose runtime type depends on that code, so callers must cast according to apiStatus.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Android.App;
using InAppBilling.AppCore;
using Network;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Comment;
using PlayTubeClient.Classes.Global;
using PlayTubeTv;
using PlayTubeTv.Helpers.Utils;
using PlayTubeTv.Helpers.Controller;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        /// <summary>
        /// The class that holds the data for the comments section of the app components.
        /// </summary> 
        public static partial class Comments
        {

            /// <summary>
            ///  Get comments for requested video.
            /// </summary>
            /// <param name="videoId">Requested video post Id.</param>
            /// <param name="limit">The /count of the number of post to be returned.</param>
            /// <param name="offset">Description : Offset for paginated result.</param>
            public static async Task<(int apiStatus, object respond)> GetVideoCommentsAsync(string videoId, string limit, string offset)
            {
                // Every exception thrown inside this block, including the missing-key check, ends
                // in the catch below, so the caller always gets a tuple back instead of an
                // exception.
                try
                {
                    Methods.CheckConnectivity();

                    // Checked before any form is built or request is sent, so a missing key costs
                    // no network call and comes back as (404, localized message).
                    if (string.IsNullOrEmpty(ApiRequest.KeyApi()))
                        throw new ArgumentNullException("ApiKey", Application.Context.GetText(Resource.String.Lbl_ApiKeyNull));

                    // Along with the caller's paging values, the form carries the signed-in user
                    // id, access token and session value. The timestamp pair takes both its field
                    // name and its value from ApiRequest at call time.
                    var dictionary = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("s", SessionInfo.Js),
                        new KeyValuePair<string, string>("video_id", videoId),
                        new KeyValuePair<string, string>("limit", limit),
                        new KeyValuePair<string, string>("offset", offset),
                        new KeyValuePair<string, string>(ApiRequest.GetTimestamp(), ApiRequest.PostTimestamp()),
                    };

                    var formUrlEncodedContent = new FormUrlEncodedContent(dictionary);
                    // `using` disposes only the response, and the shared client stays alive for
                    // later calls. The HTTP status code is never inspected, so the body of a
                    // failed response is still read and parsed below.
                    using var response = await HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.GetVideoCommentsUrl, formUrlEncodedContent).ConfigureAwait(false);
                    var result = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    var observer = JsonConvert.DeserializeObject<GetCommentsObject>(result);
                    // Only a Status of exactly "400" selects the error branch. Any other value, a
                    // missing Status, or a body that deserializes to null returns 200; in the null
                    // case the response is null.
                    if (observer?.Status != "400")
                    {
                        Methods.CheckConnectivity();
                        return (200, observer);
                    }
                    else
                    {
                        // The same body is parsed a second time, this time as an ErrorObject, so
                        // the caller gets the server's error shape.
                        var error = JsonConvert.DeserializeObject<ErrorObject>(result);
                        return (400, error);
                    }
                }
                catch (Exception exception)
                {
                    Methods.DisplayReportResultTrack(exception);
                    Console.WriteLine(exception);
                    var error = exception.Message;
                    // Only the message text is returned, so with 404 the response is a string.
                    // With 200 it is a GetCommentsObject, and with 400 an ErrorObject.
                    return (404, error);
                }
            }

            /// <summary>
            ///  Get replies for requested comment.
            /// </summary>
            /// <param name="commentId">Requested comment post Id.</param>
            /// <param name="limit">The /count of the number of post to be returned.</param>
            /// <param name="offset">Description : Offset for paginated result.</param>
            public static async Task<(int apiStatus, object respond)> GetRepliesAsync(string commentId, string limit, string offset)
            {
                // Follows the same steps as GetVideoCommentsAsync. The only differences are the
                // comment_id field and the endpoint, so a change to one method usually belongs in
                // both.
                try
                {
                    Methods.CheckConnectivity();

                    if (string.IsNullOrEmpty(ApiRequest.KeyApi()))
                        throw new ArgumentNullException("ApiKey", Application.Context.GetText(Resource.String.Lbl_ApiKeyNull));

                    var dictionary = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("s", SessionInfo.Js),
                        new KeyValuePair<string, string>("comment_id", commentId),
                        new KeyValuePair<string, string>("limit", limit),
                        new KeyValuePair<string, string>("offset", offset),
                        new KeyValuePair<string, string>(ApiRequest.GetTimestamp(), ApiRequest.PostTimestamp()),
                    };

                    var formUrlEncodedContent = new FormUrlEncodedContent(dictionary);
                    // Replies come from the comments-by-id endpoint, and the reply body is parsed
                    // into the same GetCommentsObject type that holds video comments.
                    using var response = await HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.GetCommentsByIdUrl, formUrlEncodedContent).ConfigureAwait(false);
                    var result = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    var observer = JsonConvert.DeserializeObject<GetCommentsObject>(result);
                    // Same rule as for video comments: only Status "400" is treated as an error,
                    // and a null parse result still returns 200.
                    if (observer?.Status != "400")
                    {
                        Methods.CheckConnectivity();
                        return (200, observer);
                    }
                    else
                    {
                        var error = JsonConvert.DeserializeObject<ErrorObject>(result);
                        return (400, error);
                    }
                }
                catch (Exception exception)
                {
                    Methods.DisplayReportResultTrack(exception);
                    Console.WriteLine(exception);
                    var error = exception.Message;
                    // The exception text becomes the response, with 404 as its code.
                    return (404, error);
                }
            }
        }
    }
}
