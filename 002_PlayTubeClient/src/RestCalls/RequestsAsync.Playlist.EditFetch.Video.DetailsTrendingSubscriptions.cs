/*
 * Wraps playlist and video calls to the server API. Each method checks its preconditions, posts a
 * form-encoded body through a retried HTTP call, and folds the reply into a (status, object)
 * tuple. The playlist methods require SessionHelper.BillingState.IsLicensed and an access token
 * read from SessionInfo.Js, build parts of their URLs and field names from resource strings passed
 * through StringDecoder.Decrypt, and send through HttpClientProvider. The video methods require
 * connectivity and Current.AccessToken, and send through ApiRequest.MaxRetryAsync with Client. A
 * caller switches on the code: 200 carries the typed reply, 400 an ErrorObject parsed from the
 * same body, and 404 the message of any exception, which is logged first.
 */
using Decoding;
using Diagnostics;
using InAppBilling.AppCore;
using Network;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Playlist;
using PlayTubeClient.Classes.Video;
using Protection;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using static PlayTubeClient.RestCalls.Requests;
using PlayTubeTv;
using PlayTubeTv.Helpers.Utils;
using PlayTubeTv.Helpers.Controller;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        #region PlayList

        public static partial class Playlist
        {

            /// <summary>
            /// Sends the new name, description and privacy for playlist listId, and returns (200,
            /// MessageObject) only when the reply's Status equals the string "200". Every failure,
            /// including the precondition throws, ends in the catch and comes back as (404,
            /// message). The method never throws, so callers need no try block of their own.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> EditPlaylistAsync(string listId, string name, string description, string privacy)
            {
                // Everything, including the precondition checks, sits inside the try, so their
                // messages become the 404 payload.
                try
                {
                    // The license is checked before anything is built, so an unlicensed session
                    // sends no request at all.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-1987547964 - 362177000) ^ 1945319082), 58390)));

                    // Only the token held in SessionInfo.Js is tested here; the value actually
                    // posted as access_token comes from Current.AccessToken.
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-133147418 << 2 ^ -532648230), 60109)));

                    // Two field names are not literals but come from decrypted resource strings:
                    // one carries listId and the other carries the user key taken from
                    // SessionInfo.Js.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-(1489266253) ^ -1489329131), 58721), listId),
                        new KeyValuePair<string, string>("name", name),
                        new KeyValuePair<string, string>("description", description),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-(-397533539) ^ 397466803), 60572), InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("privacy", privacy),
                    });
                    // RetryAsync gets a factory lambda, so each attempt issues a fresh PostAsync
                    // on the shared client, with 4 passed as the retry argument; the same
                    // formContent instance is captured and reused by every attempt.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.EditPlaylist, formContent), 4);
                    var respondString = await response.Content.ReadAsStringAsync();
                    // For an empty body DeserializeObject yields null, and the ?. turns the Status
                    // test false, so the method falls to the error branch instead of throwing.
                    var respondObject = JsonConvert.DeserializeObject<MessageObject>(respondString);
                    if (respondObject?.Status == "200")
                    {
                        return (200, respondObject);
                    }
                    else
                    {
                        // The raw string is parsed a second time as ErrorObject; for an empty body
                        // this is null as well, so a caller can receive (400, null).
                        var data = JsonConvert.DeserializeObject<ErrorObject>(respondString);
                        return (400, data);
                    }
                }
                catch (Exception e)
                {
                    // Logs under two decrypted resource strings with a fixed number argument, then
                    // hands back only the exception message, not the exception.
                    SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(655789217 ^ 655864155), 62958), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1975113137 ^ 1975053201), 59481), 190);
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// Fetches one playlist. playlistId, videoId and suffix are joined into the URL as
            /// given, with no encoding, rather than sent in the body. The result is (200,
            /// GetPlaylistObject), (400, ErrorObject) or (404, message).
            /// </summary>
            public static async Task<(int apiStatus, object respond)> FetchPlaylistAsync(string playlistId, string videoId, string suffix)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(857320272 ^ 857249258), 60624)));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1332544777 ^ 1332492943), 57774)));

                    // The fetch field carries the user key from SessionInfo.Js, not a literal
                    // flag.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("fetch", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js))
                    });
                    // The URL is built as the FetchPlaylist endpoint, separator, playlistId,
                    // separator, videoId, separator, suffix, where each separator is a decrypted
                    // resource string. An empty argument still leaves its separators in place, so
                    // two separators end up adjacent.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.FetchPlaylist + StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1246874405 ^ 1246792487), 60396) + playlistId + StringDecoder.Decrypt(ResourceStringReader.GetResourceString(182769772 >> 6 ^ 2806647), 61715) + videoId + StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-2060540139 << 6 ^ 1269335400), 63683) + suffix, formContent), 4);
                    var respondString = await response.Content.ReadAsStringAsync();
                    // The reply is parsed straight into GetPlaylistObject; its Status decides the
                    // branch exactly as in EditPlaylistAsync.
                    var respondObject = JsonConvert.DeserializeObject<GetPlaylistObject>(respondString);
                    if (respondObject?.Status == "200")
                    {
                        // The license is checked again after a good reply; if it no longer holds,
                        // the parsed reply is discarded and the caller gets (404, message) from
                        // the catch.
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(~-721625095 ^ 721559228), 60624)));

                        return (200, respondObject);
                    }
                    else
                    {
                        var data = JsonConvert.DeserializeObject<ErrorObject>(respondString);
                        return (400, data);
                    }
                }
                catch (Exception e)
                {
                    // Logs with a different fixed number than the other methods, so log entries
                    // can be told apart by method.
                    SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1543584521 ^ 1543535431), 58721), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(504593132 - 1968762743) ^ -1464087805), 62198), 103);
                    return (404, e.Message);
                }
            }

            /// <summary> Fetch Playlists Videos </summary>
            public static async Task<(int apiStatus, object respond)> FetchPlaylistVideosAsync(string playlistId, string second, string third)
            {
                // Follows the same flow as FetchPlaylistAsync, but posts to the FetchPlaylistVideo
                // endpoint and parses the reply as GetVideoPlaylistObject.
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1486372132 ^ 1486453812), 59907)));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-747385377 << 6 ^ -588106212), 62674)));

                    // The third field's name comes from a decrypted resource string, and its value
                    // is the user key from SessionInfo.Js.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1892339184 ^ -1892299626), 62793), InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js))
                    });
                    // playlistId, second and third are joined into the URL in that order, each
                    // after its own decrypted separator, with no encoding.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.FetchPlaylistVideo + StringDecoder.Decrypt(ResourceStringReader.GetResourceString(~-469065551 ^ 468983054), 57664) + playlistId + StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-24076665 - 1148794854) ^ -1172953865), 58141) + second + StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1114032948 ^ 1114081628), 59569) + third, formContent), 4);
                    var respondString = await response.Content.ReadAsStringAsync();
                    var respondObject = JsonConvert.DeserializeObject<GetVideoPlaylistObject>(respondString);
                    if (respondObject?.Status == "200")
                    {
                        // This repeats the license check after success, so a license lost while
                        // the request is in flight yields 404 instead of data.
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-1998577279 + 979687369) ^ -1018840998), 59907)));

                        return (200, respondObject);
                    }
                    else
                    {
                        var data = JsonConvert.DeserializeObject<ErrorObject>(respondString);
                        return (400, data);
                    }
                }
                catch (Exception e)
                {
                    // Logged, then reduced to (404, message) like every other failure here.
                    SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1332544777 ^ 1332496271), 60344), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(~-1973715435 ^ 1973797714), 63657), 273);
                    return (404, e.Message);
                }
            }
        }
        
        #endregion

        #region Video 

        public static partial class Video
        {
            
            /// <summary> Fetch Videos Info  </summary>
            public static async Task<(int apiStatus, object respond)> GetVideosDetailsAsync(string videoId, string androidId)
            {
                // The token check reads Current.AccessToken directly, unlike the playlist methods,
                // which test the token in SessionInfo.Js.
                try
                {
                    // Connectivity is tested before any network work, so an offline device fails
                    // fast with the not-connected resource string as the 404 payload.
                    if (!Methods.CheckConnectivity())
                        throw new Exception(R(nameof(Resource.String.Lbl_IsNotConnected)));

                    if (string.IsNullOrEmpty(Current.AccessToken))
                        throw new Exception(R(nameof(Resource.String.Lbl_InvalidToken)));

                    // The body carries the video id and the caller's androidId together with the
                    // user id and access token.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("video_id", videoId),
                        new KeyValuePair<string, string>("android_id", androidId),
                    });
                    // ConfigureAwait(false) lets the code after each await resume off the caller's
                    // context, so a caller that touches UI must marshal back itself.
                    var response = await ApiRequest.MaxRetryAsync(async () => await Client.PostAsync(Methods.API.VideoInfo, formContent), 4).ConfigureAwait(false);
                    var respondString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    var respondObject = JsonConvert.DeserializeObject<GetVideosDetailsObject>(respondString);
                    // A reply whose Status is anything but "200", or a body that parses to null,
                    // goes to the error branch.
                    if (respondObject?.Status == "200")
                    {
                        // Connectivity is checked again after a good reply; if the connection
                        // dropped in the meantime, the parsed details are discarded and the result
                        // becomes (404, not-connected message).
                        if(!Methods.CheckConnectivity())
                            throw new Exception(R(nameof(Resource.String.Lbl_IsNotConnected)));
                        
                        return (200, respondObject);
                    }
                    else
                    {
                        var data = JsonConvert.DeserializeObject<ErrorObject>(respondString);
                        return (400, data);
                    }
                }
                catch (Exception e)
                {
                    // The log tag is built from nameof values, so renaming the method changes the
                    // tag; the second argument is left empty.
                    SessionHelper.LogException(e, nameof(RequestsAsync) + " --> " + nameof(GetVideosDetailsAsync), "", 413);
                    return (404, e.Message);
                }
            }
            
            /// <summary> Fetch Trending Videos </summary>
            public static async Task<(int apiStatus, object respond)> GetTrendingVideosAsync(string offset, string limit)
            {
                // Paging is left to the caller: offset and limit are posted as strings exactly as
                // passed, with no range checks.
                try
                {
                    if (!Methods.CheckConnectivity())
                        throw new Exception(R(nameof(Resource.String.Lbl_IsNotConnected)));

                    if (string.IsNullOrEmpty(Current.AccessToken))
                        throw new Exception(R(nameof(Resource.String.Lbl_InvalidToken)));

                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("offset", offset),
                        new KeyValuePair<string, string>("limit", limit)
                    });
                    // The request is retried through ApiRequest.MaxRetryAsync with 4 as the retry
                    // argument, and each attempt reposts the same form to the Trending endpoint.
                    var response = await ApiRequest.MaxRetryAsync(async () => await Client.PostAsync(Methods.API.Trending, formContent), 4).ConfigureAwait(false);
                    var respondString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // A good reply is parsed as GetVideosListDataObject; unlike the details and
                    // subscriptions calls, no second connectivity check follows.
                    var respondObject = JsonConvert.DeserializeObject<GetVideosListDataObject>(respondString);
                    if (respondObject?.Status == "200")
                    {
                        return (200, respondObject);
                    }
                    else
                    {
                        var data = JsonConvert.DeserializeObject<ErrorObject>(respondString);
                        return (400, data);
                    }
                }
                catch (Exception e)
                {
                    // Logs with its own fixed number, then returns the exception message as the
                    // 404 payload.
                    SessionHelper.LogException(e, nameof(RequestsAsync) + " --> " + nameof(GetTrendingVideosAsync), "", 240);
                    return (404, e.Message);
                }
            }
            
            /// <summary> Fetch Subscription Video Or Channel Video  </summary>
            public static async Task<(int apiStatus, object respond)> GetSubscriptionsVideosOrChannelAsync(string channel, string offset, string limit)
            {
                // One call serves two reply types, chosen by the channel argument after the
                // request succeeds.
                try
                {
                    if (!Methods.CheckConnectivity())
                        throw new Exception(R(nameof(Resource.String.Lbl_IsNotConnected)));

                    if (string.IsNullOrEmpty(Current.AccessToken))
                        throw new Exception(R(nameof(Resource.String.Lbl_InvalidToken)));

                    // This body has no user_id field, unlike the other requests here; the server
                    // gets only the token and the paging values.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("offset", offset),
                        new KeyValuePair<string, string>("limit", limit)
                    });
                    // The URL ends with RemoveWhiteSpace(channel), while the type choice below
                    // compares the raw channel with "1", so the two can see different strings.
                    var response = await ApiRequest.MaxRetryAsync(async () => await Client.PostAsync(Methods.API.Subscriptions + RemoveWhiteSpace(channel), formContent), 4).ConfigureAwait(false);
                    var respondString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // The status is read from the GetYoutubeVideosObject shape; the reply itself is
                    // the channel list for "1" and the video list otherwise.
                    var respondObject = JsonConvert.DeserializeObject<GetYoutubeVideosObject>(respondString);
                    // This status test follows the same null-safe rule as the other methods.
                    if (respondObject?.Status == "200")
                    {
                        // As in GetVideosDetailsAsync, a lost connection after a good reply turns
                        // the result into a 404.
                        if(!Methods.CheckConnectivity())
                            throw new Exception(R(nameof(Resource.String.Lbl_IsNotConnected)));
                        
                        // The body is parsed once more into the final type: channel "1" gives
                        // GetSubscriptionsChannelObject, and any other value, such as "0" or null,
                        // gives GetVideosListDataObject.
                        return (200, channel == "1" ? JsonConvert.DeserializeObject<GetSubscriptionsChannelObject>(respondString) : JsonConvert.DeserializeObject<GetVideosListDataObject>(respondString));
                    }
                    else
                    {
                        var data = JsonConvert.DeserializeObject<ErrorObject>(respondString);
                        return (400, data);
                    }
                }
                catch (Exception e)
                {
                    // Logged with an empty second argument, then reduced to (404, message).
                    SessionHelper.LogException(e, nameof(RequestsAsync) + " --> " + nameof(GetSubscriptionsVideosOrChannelAsync), "", 205);
                    return (404, e.Message);
                }
            }
        }

        #endregion
    }
}
