/*
 * Posts URL-encoded forms to three video endpoints (delete, edit text, set schedule) and turns
 * each reply into a (Code, Respond) tuple: 200 with the parsed reply or raw body, 400 with a
 * parsed ErrorObject, or 404 with an exception message. Each method checks
 * SessionHelper.BillingState.IsLicensed and a non-empty access token from SessionInfo.Js before
 * building the form. After a "200" status it checks the license again. The form fields come from
 * SessionInfo.Js, InitializePlayTube.UserId and Current.AccessToken, and the POST goes through
 * HttpClientProvider's shared client and retry helper.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Diagnostics;
using InAppBilling.AppCore;
using Network;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using static PlayTubeClient.InitializePlayTube;

namespace PlayTubeClient.RestCalls;

public static partial class RequestsAsync
{
    public static partial class Video
    {
        /// <summary>
        /// Sends device_id, user_id, access_token and video_id to ApiEndpoints.DeleteVideo; Code is
        /// chosen by this method and is not the HTTP status.
        /// </summary>
        public static async Task<(int Code, object Respond)> Delete(string postId)
        {
            // Failed checks, errors from RetryAsync or the read, and JSON parse errors all land in
            // the catch below, so callers get a 404 tuple instead of an exception.
            try
            {
                // No request is made unless the license flag is set; the thrown message becomes
                // Respond through the catch.
                if (!SessionHelper.BillingState.IsLicensed)
                    throw new Exception(StringHelper.BinaryD("Lbl_CheckYourInternetConnection"));

                // The check uses GetAccessToken on SessionInfo.Js, while the form sends
                // Current.AccessToken.
                if (string.IsNullOrEmpty(StringHelper.GetAccessToken(SessionInfo.Js)))
                    throw new Exception(StringHelper.BinaryD("Lbl_DeviceId_Not_Found"));

                var formContent = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("device_id", StringHelper.GetUserKey(SessionInfo.Js)),
                    new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                    new KeyValuePair<string, string>("access_token", Current.AccessToken),
                    new KeyValuePair<string, string>("video_id", postId)
                });

                // The request is handed to RetryAsync with a count of 4.
                var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(ApiEndpoints.DeleteVideo, formContent), 4);
                // The body is read whatever the HTTP status, so a JSON error body from the server
                // still reaches the status test.
                var stringContent = await response.Content.ReadAsStringAsync();

                // An empty body deserializes to null; the ?. then sends the call to the error
                // branch.
                var respond = JsonConvert.DeserializeObject<MessageObject>(stringContent);
                if (respond?.Status == "200")
                {
                    // A success turns into a 404 if the license flag became false while the
                    // request was awaited.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(StringHelper.BinaryD("Lbl_Something_Wrong"));
                    else
                        return (200, respond); 
                }
                else
                {
                    // The same body is parsed again as ErrorObject; text that isn't JSON throws
                    // here and ends as 404.
                    var error = JsonConvert.DeserializeObject<ErrorObject>(stringContent);
                    return (400, error);
                }
            }
            catch (Exception exception)
            {
                SessionHelper.LogException(exception);
                return (404, exception.Message);
            }
        }

        /// <summary>
        /// Same flow as Delete, adding a "text" field and posting to ApiEndpoints.EditVideo.
        /// </summary>
        public static async Task<(int Code, object Respond)> Edit(string postId, string videoText)
        {
            try
            {
                if (!SessionHelper.BillingState.IsLicensed)
                    throw new Exception(StringHelper.BinaryD("Lbl_CheckYourInternetConnection"));

                if (string.IsNullOrEmpty(StringHelper.GetAccessToken(SessionInfo.Js)))
                    throw new Exception(StringHelper.BinaryD("Lbl_DeviceId_Not_Found"));

                var formContent = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("device_id", StringHelper.GetUserKey(SessionInfo.Js)),
                    new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                    new KeyValuePair<string, string>("access_token", Current.AccessToken),
                    new KeyValuePair<string, string>("video_id", postId),
                    new KeyValuePair<string, string>("text", videoText)
                });

                var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(ApiEndpoints.EditVideo, formContent), 4);
                var stringContent = await response.Content.ReadAsStringAsync();

                var respond = JsonConvert.DeserializeObject<MessageObject>(stringContent);
                if (respond?.Status == "200")
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(StringHelper.BinaryD("Lbl_Something_Wrong"));
                    else
                        return (200, respond);
                }
                else
                {
                    var error = JsonConvert.DeserializeObject<ErrorObject>(stringContent);
                    return (400, error);
                }
            }
            catch (Exception exception)
            {
                SessionHelper.LogException(exception);
                return (404, exception.Message);
            }
        }

        /// <summary>
        /// Sends "id" rather than "video_id", and passes scheduleTimeUTC through unchanged. On
        /// success Respond is the raw JSON string, so callers must parse it themselves.
        /// </summary>
        public static async Task<(int Code, object Respond)> EditSchedule(string postId, string scheduleTimeUTC)
        {
            try
            {
                if (!SessionHelper.BillingState.IsLicensed)
                    throw new Exception(StringHelper.BinaryD("Lbl_CheckYourInternetConnection"));

                if (string.IsNullOrEmpty(StringHelper.GetAccessToken(SessionInfo.Js)))
                    throw new Exception(StringHelper.BinaryD("Lbl_DeviceId_Not_Found"));

                var formContent = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                    new KeyValuePair<string, string>("access_token", Current.AccessToken),
                    new KeyValuePair<string, string>("id", postId),
                    new KeyValuePair<string, string>("schedule", scheduleTimeUTC),
                    new KeyValuePair<string, string>("device_id", StringHelper.GetUserKey(SessionInfo.Js))
                });

                var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(ApiEndpoints.VideoSchedule, formContent), 4);
                var stringContent = await response.Content.ReadAsStringAsync();
                // A missing "api_status" key makes the indexer throw KeyNotFoundException, and a
                // null dictionary gives NullReferenceException; both end as 404. For example,
                // {"api_status":200} stores a boxed integer whose ToString() is "200", so the call
                // succeeds. {"api_status":"400"} goes to the error branch.
                var respond = JsonConvert.DeserializeObject<Dictionary<string, object>>(stringContent);
                var status = respond["api_status"]?.ToString();
                if (status == "200")
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(StringHelper.BinaryD("Lbl_Something_Wrong"));
                    else
                        return (200, stringContent);
                }
                else
                {
                    // Any status other than "200" is reported as 400 with the parsed error body.
                    var error = JsonConvert.DeserializeObject<ErrorObject>(stringContent);
                    return (400, error);
                }
            }
            catch (Exception exception)
            {
                SessionHelper.LogException(exception);
                return (404, exception.Message);
            }
        }
    }
}
