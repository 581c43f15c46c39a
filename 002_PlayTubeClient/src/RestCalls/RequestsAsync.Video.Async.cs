/*
 * Sends authenticated form-encoded POST requests for the user's watch history, liked videos and a
 * filtered movie list, and returns a status code paired with dynamically typed data. Each method
 * runs the same sequence: it checks the billing state and a non-empty session access token, builds
 * the form fields, sends the POST through the shared client wrapped in RetryAsync with the
 * argument 4, and then passes the response to a reader on the thread pool. Any exception along
 * that path, including either guard failing, is logged and turned into code 404 with the exception
 * message as the data. The methods read user, token and session values held elsewhere and keep no
 * state of their own.
 */
using Decoding;
using Diagnostics;
using Network;
using Protection;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        //##########################################
        //########## CLASS: VIDEO SECTION ##########
        //##########################################
        public static partial class Video
        {
            //#################################################
            //########## FUNCTION : VIDEO SECTION ##########
            //#################################################

            public static async Task<(int Code, dynamic Data)> FetchHistoryVideosAsync(string limit, string offset) // Function To Get History Videos
            {
                // The response is assigned by the single statement governed by the using, so the
                // form content is disposed once the retried POST finishes while the response stays
                // available to the reader below.
                HttpResponseMessage hrm = null;
                (int Code, dynamic Data) obj = default;
                // The guards sit inside the try, so a failed license or token check does not reach
                // the caller as an exception but comes back as (404, message) from the catch.
                try
                {
                    // Avoid Hacking...
                    if (!SessionHelper.BillingState.IsLicensed)
                    { throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(~1150512750 ^ -1150439217), 61054))); }

                    // Only the token read from the session info is tested here, while the form
                    // below sends Current.AccessToken, so this check gates on the session value
                    // alone.
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js)))
                    { throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1967035956 ^ 1967113376), 63189))); }

                    // Make HTTP POST Request  
                    using (FormUrlEncodedContent formContent = new FormUrlEncodedContent(new KeyValuePair<string, string>[]
                    {
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(828798402 ^ 828843810), 62527), InitializePlayTube.UserId),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1332544777 ^ 1332500475), 63115), Current.AccessToken),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-821070473 >> 2 ^ -205353051), 62438), limit),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-2079288828 << 6 ^ 69587462), 63359), offset),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1035086031 ^ -1303419350 ^ 1879302669), 57810), InitializePlayTube.StringHelper.GetUserKey(InAppBilling.AppCore.SessionInfo.Js)),
                    })) hrm = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.HistoryVideosUrl, formContent), 4);

                    // Task.Run given an async delegate unwraps the inner task, so awaiting it
                    // yields the reader's (Code, Data) tuple directly. The reader starts on a
                    // thread-pool thread.
                    obj = await Task.Run(() => HttpClientProvider.ReadVideosListDataAsync(hrm));

                    // The success path returns whatever code the reader produced, which may
                    // itself be a non-success code.
                    return obj;
                }
                catch (Exception e)
                {
                    // The exception is logged before the fallback tuple is built, so the failure
                    // is still recorded even though the caller gets only a code and a message.
                    SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(883151930 ^ 883066644), 61239), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-(-798677506)) ^ 798722398), 63287), 493);
                    // Every failure maps to 404, whether it is the license guard, an empty token,
                    // a network error or a reader exception. For example, an empty session token
                    // returns (404, the guard exception's message), so callers can only tell
                    // failures apart by the text in Data.
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// Fetches the user's liked videos. It sends the same five form fields as
            /// FetchHistoryVideosAsync, in the same order, to a different endpoint, with limit
            /// and offset passed through unchanged.
            /// </summary>
            public static async Task<(int Code, dynamic Data)> FetchLikedVideosAsync(string limit, string offset) // Function To Get Liked Videos
            {
                // The same pattern as FetchHistoryVideosAsync: the response is kept outside the
                // using block and is null until the POST completes.
                HttpResponseMessage hrm = null;
                (int Code, dynamic Data) obj = default;
                // As in the history call, the try also covers both guards, so their exceptions
                // become the 404 result rather than escaping to the caller.
                try
                {
                    // Avoid Hacking...
                    if (!SessionHelper.BillingState.IsLicensed)
                    { throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(773407022 ^ 773329630), 60735))); }

                    // This tests the session-held token, while the request below sends
                    // Current.AccessToken, the same split as in the history call.
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js)))
                    { throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-(908419518)) ^ -908342530), 59038))); }

                    // Make HTTP POST Request  
                    using (FormUrlEncodedContent formContent = new FormUrlEncodedContent(new KeyValuePair<string, string>[]
                    {
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-782917927 - -372296032) ^ -410567375), 63711), InitializePlayTube.UserId),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(500697833 - 80218166) ^ 420566953), 58582), Current.AccessToken),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(~1150512750 ^ -1150434127), 63477), limit),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1136233850 ^ 1136187476), 61607), offset),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-423451117 >> 3 ^ -52902668), 62281), InitializePlayTube.StringHelper.GetUserKey(InAppBilling.AppCore.SessionInfo.Js)),
                    })) hrm = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.LikedVideos, formContent), 4);

                    // Uses the same list reader as the history call, so both endpoints are read as
                    // the same video-list response shape.
                    obj = await Task.Run(() => HttpClientProvider.ReadVideosListDataAsync(hrm));

                    // The reader's tuple is returned unchanged, so a non-success code it produces
                    // reaches the caller without passing through the catch.
                    return obj;
                }
                catch (Exception e)
                {
                    // Same logging path as the history call with its own number, 590; the fallback
                    // that follows is again (404, e.Message).
                    SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1974062602 ^ -1973984056), 58235), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-747385377 << 6 ^ -588111192), 61531), 590);
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// Fetches movies with five extra filter arguments (keyword, country, category, rating,
            /// release), sent as form fields exactly as given. Unlike the two video calls, the user
            /// key field comes first here, followed by user id, token, limit, offset and then the
            /// filters, ten fields in all.
            /// </summary>
            public static async Task<(int Code, dynamic Data)> FetchMoviesAsync(string limit, string offset, string keyword, string country, string category, string rating, string release) // Function To Get Movies
            {
                // Declared before the try for the same reason as above: the POST is assigned
                // inside the using and read after the form content has been disposed.
                HttpResponseMessage hrm = null;
                (int Code, dynamic Data) obj = default;
                // The guards and the request share one try, so any exception from them is logged
                // and returned as 404.
                try
                {
                    // Avoid Hacking...
                    if (!SessionHelper.BillingState.IsLicensed)
                    { throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(391873752 ^ 391827748), 59824))); }

                    // Same session-token guard as the other two calls. An empty token stops the
                    // call before any request is built.
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js)))
                    { throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(805827010 ^ 805742346), 60173))); }

                    // Make HTTP POST Request  
                    using (FormUrlEncodedContent formContent = new FormUrlEncodedContent(new KeyValuePair<string, string>[]
                    {
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(2094781352 ^ -1628397253 ^ -500554361), 59909), InitializePlayTube.StringHelper.GetUserKey(InAppBilling.AppCore.SessionInfo.Js)),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-30932979 ^ -30845151), 63680), InitializePlayTube.UserId),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1286984996 ^ 1286898202), 60443), Current.AccessToken),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(~-1060527645 ^ 1060571480), 61090), limit),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-460149061 ^ -460064279), 61136), offset),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(114969791 ^ 115022811), 61856), keyword),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-716311240 << 4 ^ 1423836406), 58647), country),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1676664273 ^ -1676577369), 61192), category),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(1001481392 - 1576470458) ^ -574944406), 58409), rating),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-716311240 << 4 ^ 1423836204), 57835), release),
                    })) hrm = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.Movies, formContent), 4);

                    // Uses ReadMoviesAsync rather than the video-list reader, so this endpoint's
                    // response is parsed with a different shape. Awaiting Task.Run again unwraps
                    // to the tuple.
                    obj = await Task.Run(() => HttpClientProvider.ReadMoviesAsync(hrm));

                    // Whatever code ReadMoviesAsync produced is returned as is, including any
                    // non-success code it builds itself.
                    return obj;
                }
                catch (Exception e)
                {
                    // Logs with the number 1134, matching the pattern of the other two calls,
                    // before returning the fixed fallback.
                    SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(2094781352 ^ -1628397253 ^ -500554451), 59301), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-998064455 ^ -675260481 ^ 323206872), 58784), 1134);
                    // As in the other calls, the only failure detail the caller receives is the
                    // exception message, paired with the fixed code 404.
                    return (404, e.Message);
                }
            }
        }
    }
}
