/*
 * Sends playlist requests to the server: creating a playlist, listing a channel's playlists and
 * adding a video to a list. Each method checks the licensed billing state and a non-empty access
 * token, then builds a URL-encoded form that starts with the server key, user id and access token.
 * It posts the form to a path under the website URL through the shared client's retry helper and
 * parses the JSON reply. Results are (200, parsed object) on success, (400, ErrorObject)
 * otherwise, and (404, text) when an exception is caught. The three methods test success
 * differently: the string "success", the string "200" and the number 200.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Diagnostics;
using Network;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Playlist;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Playlist
        {
            /// <summary>
            /// Returns (200, MessageObject) when the reply's Status is "success". An empty reply
            /// body returns (404, text) without being parsed.
            /// </summary>
            public static async Task<(int apiStatus, object respondMessage)> CreatePlaylistAsync(
                string name, string description, string privacy)
            {
                try
                {
                    // A failed guard throws into the catch block, which turns its message into the
                    // 404 result.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(AppResources.Text_Connection_Exception);

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js)))
                        throw new Exception("Please Check Your API Configuration !!");

                    // name, description and privacy are passed through exactly as given; no value
                    // is checked before sending.
                    var value = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("server_key", InitializePlayTube.StringHelper.GetUserKey(InAppBilling.AppCore.SessionInfo.Js)),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("name", name),
                        new KeyValuePair<string, string>("description", description),
                        new KeyValuePair<string, string>("privacy", privacy)
                    };

                    var formContent = new FormUrlEncodedContent(value!);
                    // The one formContent instance is handed to every attempt the retry helper
                    // makes.
                    var httpClient = HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.WebsiteUrl + "/api/create-playlist", formContent), 4);
                    var result = await httpClient;
                    var respondBody = await result.Content.ReadAsStringAsync();

                    // Only this method in the class checks for an empty body before parsing.
                    if (string.IsNullOrEmpty(respondBody))
                        return (404, "Error Request" + respondBody);

                    var originalString = JsonConvert.DeserializeObject<MessageObject>(respondBody);
                    // If the body parses to null, the ?. test fails and control falls to the error
                    // branch.
                    if (originalString?.Status == "success")
                    {
                        return (200, originalString);
                    }
                    else
                    {
                        var respondList = JsonConvert.DeserializeObject<ErrorObject>(respondBody);
                        return (400, respondList);
                    }
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "CreatePlaylistAsync", "Playlist", 579);
                    return (404, "Error Request" + e.Message);
                }
            }

            /// <summary>
            /// channelId selects the channel whose playlists are requested; offset and limit are
            /// forwarded unchanged as strings.
            /// </summary>
            public static async Task<(int apiStatus, object respondMessage)> GetMyPlaylistAsync
                (string channelId, string offset, string limit)
            {

                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(AppResources.Text_Connection_Exception);

                    // Without an access token the method throws before any request is made.
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js)))
                        throw new Exception("Please Check Your API Configuration !!");

                    var value = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("server_key", InitializePlayTube.StringHelper.GetUserKey(InAppBilling.AppCore.SessionInfo.Js)),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("channel_id", channelId),
                        new KeyValuePair<string, string>("offset", offset),
                        new KeyValuePair<string, string>("limit", limit),
                    };

                    var formContent = new FormUrlEncodedContent(value!);
                    var httpClient = HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.WebsiteUrl + "/api/get-my-playlist", formContent), 4);
                    var result = await httpClient;
                    var respondBody = await result.Content.ReadAsStringAsync();

                    // The body is read and parsed whatever the HTTP status code was.
                    var respondList = JsonConvert.DeserializeObject<GetPlaylistObject>(respondBody);
                      
                    // Success needs Status to equal the string "200". A reply that parses but
                    // carries any other Status is reparsed as an error and returned with 400.
                    if (respondList != null && respondList.Status == "200")
                    {
                        return (200, respondList);
                    }
                    else
                    {
                        // The same body is parsed a second time as an error object for the caller.
                        var respondListError = JsonConvert.DeserializeObject<ErrorObject>(respondBody);
                        return (400, respondListError);
                    }
                }
                catch (Exception e)
                {
                    // The exception is logged under the method and group names, then returned as
                    // text with status 404.
                    SessionHelper.LogException(e, "GetMyPlaylistAsync", "Playlist", 981);
                    return (404, "Error Request" + e.Message);
                }

            }

            /// <summary>
            /// videoId is sent as field "id" and listUid as "list_uid". Returns (200,
            /// MyPlayListObject) when the numeric ApiStatus is 200.
            /// </summary>
            public static async Task<(int apiStatus, object respondMessage)> AddToListAsync(string videoId, string listUid)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(AppResources.Text_Connection_Exception);

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js)))
                        throw new Exception("Please Check Your API Configuration !!");

                    var value = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("server_key", InitializePlayTube.StringHelper.GetUserKey(InAppBilling.AppCore.SessionInfo.Js)),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("id", videoId),
                        new KeyValuePair<string, string>("list_uid", listUid),
                    };

                    var formContent = new FormUrlEncodedContent(value!);
                    var httpClient = HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.WebsiteUrl + "/api/add-to-list", formContent), 4);
                    var result = await httpClient;
                    var respondBody = await result.Content.ReadAsStringAsync();

                    var respondList = JsonConvert.DeserializeObject<MyPlayListObject>(respondBody);

                    // This reply is tested on ApiStatus as a number, unlike the string tests on
                    // Status in the other two methods.
                    if (respondList != null && respondList.ApiStatus == 200)
                    {
                        return (200, respondList);
                    }
                    else
                    {
                        // A null parse or any ApiStatus other than 200 lands here, and the body is
                        // reparsed as an error object.
                        var respondListError = JsonConvert.DeserializeObject<ErrorObject>(respondBody);
                        return (400, respondListError);
                    }
                }
                catch (Exception e)
                {
                    // The exception is logged under the method and group names, then returned as
                    // text with status 404.
                    SessionHelper.LogException(e, "AddToListAsync", "Playlist", 579);
                    return (404, "Error Request" + e.Message);
                }
            }
         
        }
    }
}
