/*
 * Fetches a user's profile from a WoWonder-style site and packs a profile into a string.
 * GetUserDataWoWonderAsync checks the site and key settings, posts a form to the user-data
 * endpoint, and maps the outcome to a code: 200 with the parsed profile, 400 with a parsed error,
 * or 404 with a message when anything throws. GetAccessToken empties a profile's relationship
 * lists, serializes it to JSON and encodes the result.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Diagnostics;
using Network;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Auth;
using PlayTubeClient.Classes.Global;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class WoWonder
        {
            /// <summary>
            /// Callers must check Code before casting Object: it holds a WoWonderUserDataObject on
            /// 200, a WoWonderErrorObject on 400, and a string starting with "Error" on 404.
            /// </summary>
            public static async Task<(int Code, object Object)> GetUserDataWoWonderAsync(string userId, string accessToken, string fetch = "user_data")
            {
                try
                {
                    // Both settings are checked before any request is sent; a missing value throws
                    // into the catch, so the caller gets 404.
                    if (string.IsNullOrEmpty(GetWebsite()))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("error_WoWonder_Link_Not_Valid"));

                    if (string.IsNullOrEmpty(GetApiKey()))
                        throw new Exception("error_WoWonder_AccessToken_Not_Valid");

                    var formContent = new FormUrlEncodedContent(new[]
                    {
                         // App API Key
                        new KeyValuePair<string, string>("s", GetApiKey()),
                         // Get User data by
                        new KeyValuePair<string, string>("fetch", fetch),
                        // Get User data by
                        new KeyValuePair<string, string>("user_id", userId),
                    });

                    // The access token is appended to the endpoint path, while the key, fetch mode
                    // and user id go in the form body.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(GetWebsite() + InitializePlayTube.ApiEndpoints.APP_GET_USER_DATA + accessToken, formContent), 4);

                    string getResponse = await response.Content.ReadAsStringAsync();
                    var userData = JsonConvert.DeserializeObject<WoWonderUserDataObject>(getResponse);
                    // A body that deserializes to null or carries any other status takes the error
                    // branch.
                    if (userData?.Status == 200)
                    {
                        // A 200 response is still rejected when the session is not licensed; the
                        // throw is caught below and returned as 404.
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD("error_ShowDebuggingLogs"));

                        return (200, userData);
                    }
                    else
                    { 
                        // Auth failed.
                        var errorObject = JsonConvert.DeserializeObject<WoWonderErrorObject>(getResponse);
                        return (400, errorObject);
                    }
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "", "", 165);
                    return (404, "Error" + e.Message);
                }
            }

            public static string GetAccessToken(WoWonderUserDataObject dataObject)
            {
                try
                {
                    if (dataObject != null)
                    {
                        // The lists are replaced on the caller's own object, so both the encoded
                        // string and that object lose them.
                        dataObject.Family = new List<FamilyObject>();
                        dataObject.Followers = new List<UserDataObject>();
                        dataObject.Following = new List<UserDataObject>();
                        dataObject.JoinedGroups = new List<GroupClass>();
                        dataObject.LikedPages = new List<PageClass>();
                        var json = JsonConvert.SerializeObject(dataObject);
                        return new SessionHelper().EncodeToBase64(json);
                    }
                    // Null input and any exception both give an empty string, so callers cannot
                    // tell them apart.
                    return "";
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "", "", 189);
                    return "";
                }
            }
        }
    }
}
