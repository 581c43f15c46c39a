using Diagnostics;
using InAppBilling.AppCore;
using Network;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PlayTubeClient.Classes.Channel;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Library;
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
            /// <summary>
            /// Sends the edited name, privacy and description for one playlist. Returns 200 with
            /// the complete_playlist value (a string, or null when the reply lacks it), 400 with
            /// the server's ErrorObject, or 404 with the exception message for any local failure.
            /// </summary>
            public static async Task<(int Code, object Result)> EditPlaylistAsync(string listId, string name, string description, string privacy)
            {
                try
                {
                    // The licence check comes before any network work, so an unlicensed app never
                    // contacts the server and callers get code 404 with the status notice.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(Current.Settings.StatusNotice);

                    // A missing stored access token aborts the call here, although the form posts
                    // Current.AccessToken rather than the value tested.
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(Current.Settings.AuthenticationFailedNotice);

                    var client = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("list_id", listId),
                        new KeyValuePair<string, string>("name", name),
                        new KeyValuePair<string, string>("privacy", privacy),
                        new KeyValuePair<string, string>("server_key", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("description", description)
                    });
                    // The post task is handed to RetryAsync with 4 as its second argument;
                    // non-success HTTP statuses are not checked here, so an error page body
                    // reaches the JSON parse and ends as a 404 through the catch.
                    var response = await HttpClientProvider.RetryAsync(HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.EDIT_PLAYLIST, client), 4);
                    var respond = await response.Content.ReadAsStringAsync();
                    // The reply is parsed once per lookup; a body that is not JSON throws and is
                    // reported as 404, not 400.
                    var statusCode = JObject.Parse(respond)["status"]?.ToString();
                    // The status is compared as text, so a numeric 200 and a string "200" in the
                    // reply both match.
                    if (statusCode == "200")
                    {
                        var completeUrl = JObject.Parse(respond)["complete_playlist"]?.ToString();
                        return (200, completeUrl);
                    }

                    var error = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, error);
                }
                catch (Exception e)
                {
                    // The file name, method label and number are passed through as given to the
                    // logger.
                    SessionHelper.LogException(e, "RequestsAsync.cs", "EditPlaylist", 145);
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// Deletes one playlist by id; success returns the whole MessageObject rather than a
            /// single field.
            /// </summary>
            public static async Task<(int Code, object Result)> DeletePlaylistAsync(string listId)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(Current.Settings.StatusNotice);

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(Current.Settings.AuthenticationFailedNotice);

                    var client = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("list_id", listId),
                        new KeyValuePair<string, string>("server_key", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                    });

                    var response = await HttpClientProvider.RetryAsync(HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.DELETE_PLAYLIST, client), 4);
                    var respond = await response.Content.ReadAsStringAsync();
                    var data = JsonConvert.DeserializeObject<MessageObject>(respond);
                    // The null-conditional covers a body of "null", which deserializes to null and
                    // then falls through to the error branch.
                    if (data?.Status == "200")
                        return (200, data);

                    var error = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, error);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "RequestsAsync.cs", "DeletePlaylist", 230);
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// Pages through a playlist's videos; offset and limit are sent as strings exactly as
            /// given, with no range check.
            /// </summary>
            public static async Task<(int Code, object Result)> GetVideoByPlaylistAsync(string listId, string offset, string limit)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(Current.Settings.StatusNotice);

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(Current.Settings.AuthenticationFailedNotice);

                    var client = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("list_id", listId),
                        new KeyValuePair<string, string>("limit", limit),
                        new KeyValuePair<string, string>("offset", offset),
                        new KeyValuePair<string, string>("server_key", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                    });

                    var response = await HttpClientProvider.RetryAsync(HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.GET_VIDEOS, client), 4);
                    var respond = await response.Content.ReadAsStringAsync();
                    // This endpoint reports success under api_status, not status as the playlist
                    // edit reply does.
                    var statusCode = JObject.Parse(respond)["api_status"]?.ToString();
                    if (statusCode == "200")
                    {
                        // Success returns the data node as raw JSON text, left for the caller to
                        // deserialize; a missing node yields null.
                        var content = JObject.Parse(respond)["data"]?.ToString();
                        return (200, content);
                    }

                    var error = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, error);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "RequestsAsync.cs", "GetVideoByCategory", 59);
                    return (404, e.Message);
                }
            }
        }
    }
}
