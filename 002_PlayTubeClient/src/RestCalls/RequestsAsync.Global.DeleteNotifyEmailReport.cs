/*
 * Sends form posts to the PlayTube server that delete requests, open a notification web link, save
 * email settings and report a post. Each method first checks
 * SessionHelper.BillingState.IsLicensed. It then builds a form with the user id,
 * Current.AccessToken and the user key read from SessionInfo.Js, and posts it through the shared
 * client from HttpClientProvider wrapped in RetryAsync. The reply is parsed as a MessageObject: a
 * "success" status gives (200, message), and anything else gives (400, ErrorObject parsed from the
 * same body). Exceptions are logged with SessionHelper.LogException and returned as codes, so
 * callers branch on the integer instead of catching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Diagnostics;
using InAppBilling.AppCore;
using Network;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Global
        {
            /// <summary>
            /// Posts only the identity fields to WebsiteUrl with the caller's request string
            /// appended as-is, so the request string alone chooses the endpoint.
            /// </summary>
            public static async Task<(int respond, object respondList)> DeleteRequests(string request)
            {
                try
                {
                    // Failing this check throws inside the try, so the caller gets (404, decoded
                    // message) rather than an exception.
                    if (!SessionHelper.BillingState.IsLicensed)
                    {
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(GlobalClass.NoInternetConnection));
                    }

                    // Only checks that the token from SessionInfo.Js is non-empty. The form sends
                    // Current.AccessToken, which this check does not test.
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                    {
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(GlobalClass.PleaseAddAtLeastOneServerSite));
                    }
                     
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("s", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                    });

                    // The lambda builds a new PostAsync call each time RetryAsync invokes it, and
                    // every attempt reuses the same formContent instance.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.WebsiteUrl + request, formContent), 4);
                    var result = await response.Content.ReadAsStringAsync();

                    var respond = JsonConvert.DeserializeObject<MessageObject>(result);
                    // If deserialization gives null, the null-conditional makes the comparison
                    // false, so a null or non-success reply is parsed again as ErrorObject with
                    // code 400.
                    return respond?.Status == "success" ? (200, respond) : (400, JsonConvert.DeserializeObject<ErrorObject>(result));
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e);
                    // Every failure returns 404 with the exception text, including the licence and
                    // token checks above as well as network and JSON errors.
                    return (404, e.Message);
                }
            }


            /// <summary>
            /// Same flow as DeleteRequests but with a fixed endpoint. The form adds a constant type
            /// field and the given pageId as id.
            /// </summary>
            public static async Task<(int respond, object respondList)> NotificationWebLink(string pageId)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                    {
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(GlobalClass.NoInternetConnection));
                    }

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                    {
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(GlobalClass.PleaseAddAtLeastOneServerSite));
                    }

                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("s", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("type", "TYPE_VALUE"),
                        new KeyValuePair<string, string>("id", pageId),
                    });

                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.OpenNotificationWebFromApp, formContent), 4);
                    var result = await response.Content.ReadAsStringAsync();

                    var respond = JsonConvert.DeserializeObject<MessageObject>(result);
                    return respond?.Status == "success" ? (200, respond) : (400, JsonConvert.DeserializeObject<ErrorObject>(result));
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e);
                    // Unlike the other methods, this one puts a fixed prefix before the exception
                    // message, so callers comparing error text must allow for it.
                    return (404, "ERROR_PREFIX " + e.Message);
                }
            }


            /// <summary>
            /// Sends the three identity fields followed by every caller-supplied pair to the
            /// EmailSettings endpoint.
            /// </summary>
            public static async Task<(int respond, object respondList)> EmailSettings(Dictionary<string, string> keyValues)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                    {
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(GlobalClass.NoInternetConnection));
                    }

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                    {
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(GlobalClass.PleaseAddAtLeastOneServerSite));
                    }
                     
                    var settingsContent = new List<KeyValuePair<string, string>>();
                    settingsContent.Add(new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId));
                    settingsContent.Add(new KeyValuePair<string, string>("access_token", Current.AccessToken));
                    settingsContent.Add(new KeyValuePair<string, string>("s", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)));
                    // Caller pairs follow the base fields in dictionary enumeration order. For
                    // example, two entries give five form fields. A key such as user_id is not
                    // replaced but sent a second time. If keyValues is null, Select throws, and
                    // the catch below turns that into 404.
                    settingsContent.AddRange(keyValues.Select(pair => new KeyValuePair<string, string>(pair.Key, pair.Value)));

                    // FormUrlEncodedContent URL-encodes each pair of the list in order into one
                    // body.
                    var formContent = new FormUrlEncodedContent(settingsContent);
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.EmailSettings, formContent), 4);
                    var result = await response.Content.ReadAsStringAsync();

                    var respond = JsonConvert.DeserializeObject<MessageObject>(result);
                    return respond?.Status == "success" ? (200, respond) : (400, JsonConvert.DeserializeObject<ErrorObject>(result));
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e);
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// Reports a post, sending idType as type and postId as id to the ReportPost endpoint.
            /// </summary>
            public static async Task<(int respond, object respondList)> PostReport(string idType, string postId)
            {
                // This licence check sits outside the try and returns code 0 with
                // GlobalClass.NoInternetConnection as it is, not passed through BinaryD. No
                // access-token check follows before posting.
                if (!SessionHelper.BillingState.IsLicensed)
                {
                    return (0, GlobalClass.NoInternetConnection);
                }

                try
                {
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("s", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("type", idType),
                        new KeyValuePair<string, string>("id", postId)
                    });

                    // ConfigureAwait(false) here and on the read below means the rest of the
                    // method may continue off the caller's synchronization context, unlike the
                    // other methods.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.ReportPost, formContent), 4).ConfigureAwait(false);
                    var result = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    var respond = JsonConvert.DeserializeObject<MessageObject>(result);
                    return respond?.Status == "success" ? (200, respond) : (400, JsonConvert.DeserializeObject<ErrorObject>(result));
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e);
                    return (404, e.Message);
                }
            }

        }
    }
}
