/*
 * Wraps the server's account endpoints (password change, account deletion, logout, TV code login
 * and password reset) as form-encoded POSTs over a shared HttpClient. Each method first checks
 * SessionHelper.BillingState.IsLicensed and that an access token can be read from SessionInfo.Js.
 * It then builds a form from values such as UserId, Current.AccessToken and the key from
 * StringHelper.GetUserKey, sends it through HttpClientProvider.RetryAsync, and judges the reply by
 * its JSON status field. Results are a tuple whose first item is a local code, not the HTTP
 * status: 200 with the parsed success object, 400 with an ErrorObject, or 404 with an exception
 * message or raw text. A confirmed deletion, a successful logout and a logout that throws all end
 * in StringHelper.ClearSession.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PlayTubeClient.Classes.Auth;
using PlayTubeClient.Classes.Global;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using PlayTubeClient;
using Network;
using Diagnostics;
using InAppBilling.AppCore;
using static PlayTubeClient.InitializePlayTube;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Auth
        {
            /// <summary>
            /// change password
            /// </summary>
            /// <param name="newPassword"></param>
            /// <param name="confirmNewPassword"></param>
            /// <param name="currentPassword"></param>
            /// <returns></returns>
            public static async Task<(int apiStatus, object respond)> ChangePasswordAsync(string newPassword, string confirmNewPassword, string currentPassword)
            {
                // Every failure inside the try, including the guard exceptions below, becomes
                // (404, message) in the catch, so callers never receive an exception from this
                // method.
                try
                {
                    // The guard throws instead of returning so that the catch produces the same
                    // 404 result as any other failure; the message text comes from
                    // StringHelper.BinaryD.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(StringHelper.BinaryD("Please wait"));

                    // Only the presence of a token in SessionInfo.Js is checked here; the value
                    // actually posted below is Current.AccessToken.
                    if (string.IsNullOrEmpty(StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(StringHelper.BinaryD("Input required"));

                    // FormUrlEncodedContent URL-encodes each pair, so passwords containing
                    // characters such as & or = arrive as typed.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", UserId),
                        new KeyValuePair<string, string>("access_token", global::PlayTubeClient.Current.AccessToken),
                        new KeyValuePair<string, string>("new_password", newPassword),
                        new KeyValuePair<string, string>("confirm_new_password", confirmNewPassword),
                        new KeyValuePair<string, string>("current_password", currentPassword),
                        new KeyValuePair<string, string>("server_key", StringHelper.GetUserKey(SessionInfo.Js))
                    });
                    // The lambda lets RetryAsync start a fresh PostAsync on each attempt; the
                    // response it returns is read whatever its HTTP status code, because success
                    // is decided from the JSON body.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(ApiEndpoints.ChangePassword, formContent), 4);
                    var json = await response.Content.ReadAsStringAsync();

                    // ReSharper disable once PossibleNullReferenceException 
                    var data = JsonConvert.DeserializeObject<MessageObject>(json);
                    // A null body or a missing status makes data?.Status null, which falls to the
                    // default branch. Example: {"status":"success"} gives (200, MessageObject),
                    // while {"status":"error"} gives (400, ErrorObject).
                    switch (data?.Status)
                    {
                        case "success":
                            return (200, data);
                        default:
                            // The same text is parsed again into the error shape; a body that is
                            // not valid JSON would already have thrown at the first
                            // DeserializeObject and reached the catch.
                            var error = global::Newtonsoft.Json.JsonConvert.DeserializeObject<ErrorObject>(json);
                            return (400, error);  
                    }
                }
                catch (Exception e)
                {
                    // The failure is logged with class and method names before it is turned into
                    // the 404 result.
                    SessionHelper.LogException(e, "RequestsAsync.Auth", "ChangePasswordAsync", 344);
                    return (404, e.Message);
                }
            }
            
            /// <summary>
            /// Delete user account
            /// </summary>
            /// <param name="id"></param>
            /// <param name="currentPassword"></param>
            /// <returns></returns>
            public static async Task<(int apiStatus, object respond)> DeleteUserAsync(string id, string currentPassword)
            {
                // Follows the same guard, post and 200/400/404 pattern as ChangePasswordAsync.
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(StringHelper.BinaryD("Please wait"));

                    if (string.IsNullOrEmpty(StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(StringHelper.BinaryD("Input required"));

                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", UserId),
                        new KeyValuePair<string, string>("access_token", global::PlayTubeClient.Current.AccessToken),
                        new KeyValuePair<string, string>("id", id),
                        new KeyValuePair<string, string>("current_password", currentPassword),
                        new KeyValuePair<string, string>("server_key", StringHelper.GetUserKey(SessionInfo.Js))
                    });
                    // The account to delete is sent as id, separately from the caller's user_id.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(ApiEndpoints.DeleteAccount, formContent), 4);
                    var json = await response.Content.ReadAsStringAsync();

                    // ReSharper disable once PossibleNullReferenceException
                    var data = JsonConvert.DeserializeObject<MessageObject>(json);
                    switch (data?.Status)
                    {
                        case "success":
                            // The local session is cleared only after the server reports success,
                            // so a refused deletion leaves the user signed in locally.
                            StringHelper.ClearSession();
                            return (200, data);
                        default:
                            var error = global::Newtonsoft.Json.JsonConvert.DeserializeObject<ErrorObject>(json);
                            return (400, error);
                    }
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "RequestsAsync.Auth", "DeleteUserAsync", 387);
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// Log out the current user
            /// </summary>
            /// <returns></returns>
            public static async Task UserLogoutAsync()
            {
                // Returns nothing, so callers can observe the outcome only through the session
                // state.
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(StringHelper.BinaryD("Please wait"));

                    if (string.IsNullOrEmpty(StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(StringHelper.BinaryD("Input required"));

                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", UserId),
                        new KeyValuePair<string, string>("access_token", global::PlayTubeClient.Current.AccessToken),
                        new KeyValuePair<string, string>("server_key", StringHelper.GetUserKey(SessionInfo.Js))
                    });
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(ApiEndpoints.Logout, formContent), 4);
                    string json = await response.Content.ReadAsStringAsync();
                    
                    // ReSharper disable once PossibleNullReferenceException
                    var data = JsonConvert.DeserializeObject<MessageObject>(json);
                    // A reply whose status is not "success" leaves the local session untouched.
                    if (data?.Status == "success")
                        StringHelper.ClearSession();
                }
                catch (Exception)
                {
                    // Any exception, including a failed guard or a network error, still clears the
                    // local session, so the user ends signed out locally even if the server was
                    // never reached.
                    StringHelper.ClearSession();
                }
            }

            /// <summary>
            /// Log in on a TV with a code
            /// </summary>
            /// <param name="code"></param>
            /// <returns></returns>
            public static async Task<(int apiStatus, object respond)> RequestLoginTvCodeAsync(string code)
            {
                // Unlike the other methods here, failures are returned as (404, message) without a
                // call to SessionHelper.LogException.
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(StringHelper.BinaryD("Please wait"));

                    if (string.IsNullOrEmpty(StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(StringHelper.BinaryD("Input required"));

                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", UserId),
                        new KeyValuePair<string, string>("access_token", global::PlayTubeClient.Current.AccessToken),
                        new KeyValuePair<string, string>("code", code),
                        new KeyValuePair<string, string>("server_key", StringHelper.GetUserKey(SessionInfo.Js))
                    });
                    // The TV login endpoint is named through InitializePlayTube.ApiEndpoints in
                    // full, the same class the other methods reach through the static using.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.TvLoginUrl, formContent), 4);
                    string json = await response.Content.ReadAsStringAsync();

                    var data = JsonConvert.DeserializeObject<MessageObject>(json);
                    switch (data?.Status)
                    {
                        case "success":
                            return (200, data);
                        default:
                            var error = JsonConvert.DeserializeObject<ErrorObject>(json);
                            return (400, error);
                    }
                }
                catch (Exception e)
                {
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// Request a password reset
            /// </summary>
            /// <param name="email"></param>
            /// <returns></returns>
            public static async Task<(int apiStatus, object respond)> ResetPasswordAsync(string email)
            {
                // The form below sends only email and server key, yet the access-token guard still
                // applies, so this call also needs a stored token.
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(StringHelper.BinaryD("Please wait"));

                    if (string.IsNullOrEmpty(StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(StringHelper.BinaryD("Input required"));

                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("email", email),
                        new KeyValuePair<string, string>("server_key", StringHelper.GetUserKey(SessionInfo.Js))
                    });
                    // The address is built from a fixed path through ApiEndpoints.Url rather than
                    // from a named endpoint property.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(ApiEndpoints.Url("/api/v1.0/?type=reset_password"), formContent), 4);
                    string json = await response.Content.ReadAsStringAsync();

                    // The status is read untyped first so that a success body can be deserialized
                    // into ResetPasswordObject. JObject.Parse throws on a body that is not a JSON
                    // object, which sends control to the catch.
                    var apiStatus = JObject.Parse(json)["status"]?.ToString();
                    switch (apiStatus)
                    {
                        case "success":
                            var data = JsonConvert.DeserializeObject<ResetPasswordObject>(json);
                            return (200, data);
                        case "error":
                            var error = JsonConvert.DeserializeObject<ErrorObject>(json);
                            return (400, error);
                        // A status other than "success" or "error", or no status at all, returns
                        // the raw body with 404 so the caller can inspect it.
                        default:
                            return (404, json);
                    }
                }
                catch (Exception e)
                {
                    // The failure is logged in the same way as in the other methods, then returned
                    // as (404, message).
                    SessionHelper.LogException(e, "RequestsAsync.Auth", "ResetPasswordAsync", 268);
                    return (404, e.Message);
                }
            }
        }
    }
}
