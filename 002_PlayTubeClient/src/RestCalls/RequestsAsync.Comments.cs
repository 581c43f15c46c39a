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
using PlayTubeClient.Library;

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
            ///  Delete a reply for the requested comment.
            /// </summary>
            /// <param name="replyId">Id for the comment reply.</param>
            public static async Task<(int apiStatus, object respond)> DeleteReplyAsync(string replyId)
            {
                try
                {
                    // Runs before the key check and before anything is sent, so an exception
                    // thrown here returns 404 without a request being made.
                    CheckConnectivity();
                    
                    if (string.IsNullOrEmpty(ApiRequest.KeyApi()))
                        throw new ArgumentNullException("ApiKey", Application.Context.GetText(Resource.String.Lbl_ApiKeyNull));

                    // Every call sends the signed-in user id, access token and session. These are
                    // read when the call runs, so a sign-out in between sends whatever values are
                    // current.
                    var dictionary = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("s", InitializePlayTube.Session),
                        new KeyValuePair<string, string>("reply_id", replyId),
                        new KeyValuePair<string, string>(ApiRequest.GetTimestamp(), ApiRequest.PostTimestamp()),
                    };

                    var formUrlEncodedContent = new FormUrlEncodedContent(dictionary);
                    // The shared client must not be wrapped in using; only the response is
                    // disposed here. ConfigureAwait(false) means the code after this may run off
                    // the UI thread.
                    using var response = await HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.DeleteReplyCommentUrl, formUrlEncodedContent).ConfigureAwait(false);
                    var result = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    var observer = JsonConvert.DeserializeObject<MessageIdObject>(result);
                    // A null parse result (for example a body of just "null") does not equal
                    // "400", so it counts as success and the caller gets 200 with a null result.
                    // Only the exact string "400" in Status selects the error path.
                    if (observer?.Status != "400")
                    {
                        // Connectivity is checked again after the response arrives. If it throws,
                        // a request that already succeeded is still reported as 404.
                        CheckConnectivity();
                        // The respond value holds a different type per status: the parsed object
                        // with 200, an ErrorObject with 400, and the exception message string with
                        // 404. Callers must check apiStatus before casting.
                        return (200, observer);
                    }
                    else
                    {
                        // The same body is parsed a second time as an ErrorObject, so the caller
                        // gets the server's error fields instead of the success type.
                        var respons = JsonConvert.DeserializeObject<ErrorObject>(result);
                        return (400, respons);
                    }
                }
                catch (Exception exception)
                {
                    Methods.DisplayReportResultTrack(exception);
                    Console.WriteLine(exception);
                    var error = exception.Message;
                    // Every failure ends up here: the missing API key, connectivity failures, HTTP
                    // errors and JSON parse errors. All of them become 404 with only the message
                    // text, so callers cannot tell these failures apart by status.
                    return (404, error);
                }
            }

            /// <summary>
            ///  Get comments for requested video.
            /// </summary>
            /// <param name="videoId">Requested video post Id.</param>
            /// <param name="limit">The /count of the number of post to be returned.</param>
            /// <param name="offset">Description : Offset for paginated result.</param>
            public static async Task<(int apiStatus, object respond)> GetVideoCommentsAsync(string videoId, string limit, string offset)
            {
                try
                {
                    CheckConnectivity();

                    if (string.IsNullOrEmpty(ApiRequest.KeyApi()))
                        throw new ArgumentNullException("ApiKey", Application.Context.GetText(Resource.String.Lbl_ApiKeyNull));

                    var dictionary = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("s", InitializePlayTube.Session),
                        new KeyValuePair<string, string>("video_id", videoId),
                        new KeyValuePair<string, string>("limit", limit),
                        new KeyValuePair<string, string>("offset", offset),
                        new KeyValuePair<string, string>(ApiRequest.GetTimestamp(), ApiRequest.PostTimestamp()),
                    };

                    var formUrlEncodedContent = new FormUrlEncodedContent(dictionary);
                    using var response = await HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.GetVideoCommentsUrl, formUrlEncodedContent).ConfigureAwait(false);
                    var result = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    var observer = JsonConvert.DeserializeObject<VideoCommentsObject>(result);
                    // Status is compared as a string, so a numeric 400 would only match if it is
                    // read back as the text "400". A null parse result counts as success.
                    if (observer?.Status != "400")
                    {
                        CheckConnectivity();
                        return (200, observer);
                    }
                    else
                    {
                        var respons = JsonConvert.DeserializeObject<ErrorObject>(result);
                        return (400, respons);
                    }
                }
                catch (Exception exception)
                {
                    Methods.DisplayReportResultTrack(exception);
                    Console.WriteLine(exception);
                    var error = exception.Message;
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
                try
                {
                    CheckConnectivity();

                    if (string.IsNullOrEmpty(ApiRequest.KeyApi()))
                        throw new ArgumentNullException("ApiKey", Application.Context.GetText(Resource.String.Lbl_ApiKeyNull));

                    var dictionary = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("s", InitializePlayTube.Session),
                        new KeyValuePair<string, string>("comment_id", commentId),
                        new KeyValuePair<string, string>("limit", limit),
                        new KeyValuePair<string, string>("offset", offset),
                        new KeyValuePair<string, string>(ApiRequest.GetTimestamp(), ApiRequest.PostTimestamp()),
                    };

                    var formUrlEncodedContent = new FormUrlEncodedContent(dictionary);
                    using var response = await HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.GetCommentsByIdUrl, formUrlEncodedContent).ConfigureAwait(false);
                    var result = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    var observer = JsonConvert.DeserializeObject<VideoCommentsObject>(result);
                    // Replies come back in the same shape as video comments. A null parse result
                    // still falls through to 200.
                    if (observer?.Status != "400")
                    {
                        CheckConnectivity();
                        return (200, observer);
                    }
                    else
                    {
                        var respons = JsonConvert.DeserializeObject<ErrorObject>(result);
                        return (400, respons);
                    }
                }
                catch (Exception exception)
                {
                    Methods.DisplayReportResultTrack(exception);
                    Console.WriteLine(exception);
                    var error = exception.Message;
                    return (404, error);
                }
            }
        }
    }
}
