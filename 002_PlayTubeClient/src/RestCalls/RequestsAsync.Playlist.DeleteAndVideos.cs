/*
 * Sends two playlist requests to the PlayTube API: one deletes a playlist and one fetches a page
 * of a playlist's videos. Both methods first check a license flag and a stored access token. They
 * then post a form-encoded body through the shared HTTP client via a retry helper and return a
 * tuple of a numeric code and a result. The code is 200 with the parsed success object, 400 with a
 * parsed error object, or 404 with the exception message when any step throws.
 */
using Diagnostics;
using InAppBilling.AppCore;
using Network;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Playlist;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Playlist
        {

            public static async Task<(int Code, object Result)> DeletePlaylistAsync(string listId)
            {
                try
                {
                    // Both gate checks throw rather than return, so a failure lands in the catch
                    // block and reaches the caller as 404 with the notice text.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(Current.Settings.StatusNotice);

                    // Only the emptiness of this token is checked; the access_token value actually
                    // sent comes from Current.AccessToken.
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(Current.Settings.AuthenticationFailedNotice);

                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("list_id", listId),
                        new KeyValuePair<string, string>("server_key", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                    });

                    // The lambda makes a fresh PostAsync call each time the helper invokes it,
                    // with 4 as the helper's argument and the same form content object each time.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.DELETE_PLAYLIST, formContent), 4);
                    var respond = await response.Content.ReadAsStringAsync();
                    var data = JsonConvert.DeserializeObject<MessageObject>(respond);
                    // The null-conditional covers a body that deserializes to null, which then
                    // falls through to the error parse.
                    if (data?.Status == "200")
                        return (200, data);

                    // The same body is reparsed as an error; a body that is not valid JSON throws
                    // here and becomes 404.
                    var error = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, error);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "RequestsAsync.cs", "DeletePlaylist", 230);
                    return (404, e.Message);
                }
            }

            public static async Task<(int Code, object Result)> GetVideoByPlaylistAsync(string listId, string offset, string limit)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(Current.Settings.StatusNotice);

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(Current.Settings.AuthenticationFailedNotice);

                    // Offset and limit are forwarded as given, with no validation on the client
                    // side.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("list_id", listId),
                        new KeyValuePair<string, string>("limit", limit),
                        new KeyValuePair<string, string>("offset", offset),
                        new KeyValuePair<string, string>("server_key", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                    });

                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.GetPlaylistVideos, formContent), 4);
                    var respond = await response.Content.ReadAsStringAsync();
                    // Unlike the delete path, success is read from the raw api_status field; a
                    // missing field gives null and takes the 400 branch, while non-object JSON
                    // makes JObject.Parse throw and ends as 404.
                    var statusCode = JObject.Parse(respond)["api_status"]?.ToString();
                    if (statusCode == "200")
                    {
                        // Success returns the playlist's videos read from the data node.
                        var content = JsonConvert.DeserializeObject<GetVideoPlaylistObject>(respond);
                        return (200, content);
                    }

                    var error = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, error);
                }
                catch (Exception e)
                {
                    // Network, parsing and gate failures all arrive here and are logged before
                    // being returned as 404.
                    SessionHelper.LogException(e, "RequestsAsync.cs", "GetVideoByCategory", 59);
                    return (404, e.Message);
                }
            }
        }
    }
}
