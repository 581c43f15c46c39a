/*
 * Submits account forms (login, two-factor code, social login, registration and password reset)
 * through MiddleWares.CrossPlatformMiddleWare, each paired with a Methods.AuthFormsMethods value.
 * Each method posts a FormUrlEncodedContent and reads the body as text. It returns (200, typed
 * object) when that object's Status equals 200, and otherwise (400, ErrorObject) parsed from the
 * same text. Any exception is shown through Methods.DisplayReportResult and returned as (404,
 * message). None of these methods checks a licence or access token before sending.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;

using System.Threading.Tasks;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Authorization;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Auth;
using PlayTubeTv.Helpers.Utils;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Auth
        {
            /// <summary>
            /// Logs in with credentials. The form's type field is login, sent alongside the
            /// AuthFormsMethods.LoginUser selector given to the middleware, together with deviceId.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> RequestLoginAsync(string username, string password, string deviceId)
            {
                try
                {
                    // Keys are fixed literals, and the username and password go into the body
                    // exactly as given.
                    var formData = new FormUrlEncodedContent(new[]
                        {
                        new KeyValuePair<string, string>("type", "login"),
                        new KeyValuePair<string, string>("username", username),
                        new KeyValuePair<string, string>("password", password),
                        new KeyValuePair<string, string>("device_id", deviceId)
                    });

                    // The middleware takes a single tuple argument, hence the double parentheses.
                    // No HTTP status check happens before its response body is parsed.
                    var response = await MiddleWares.CrossPlatformMiddleWare((Methods.AuthFormsMethods.LoginUser, formData));
                    string jsonString = await response.Content.ReadAsStringAsync();
                    var respondWithJsonStructure = JsonConvert.DeserializeObject<LoginObject>(jsonString);
                    // LoginObject.Status is compared as the integer 200. A null deserialization
                    // fails the test and falls through to the error parse.
                    if (respondWithJsonStructure?.Status == 200)
                    {
                        return (200, respondWithJsonStructure);
                    }

                    var errorApi = JsonConvert.DeserializeObject<ErrorObject>(jsonString);
                    return (400, errorApi);
                }
                catch (Exception e)
                {
                    // The exception message is both reported and returned, so a caller that shows
                    // respond as text shows the same message.
                    Methods.DisplayReportResult("RestCalls >> RequestLoginAsync", e.Message, ex: e);
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// Submits a two-factor code for deviceId with the form type send_two_factor. No user
            /// name or token is included in the form.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> TwoFactorAsync(string code, string deviceId)
            {
                try
                {
                    var formData = new FormUrlEncodedContent(new[]
                        {
                        new KeyValuePair<string, string>("type", "send_two_factor"),
                        new KeyValuePair<string, string>("code", code),
                        new KeyValuePair<string, string>("device_id", deviceId)
                    });

                    var response = await MiddleWares.CrossPlatformMiddleWare((Methods.AuthFormsMethods.SendTwoFactor, formData));
                    var jsonString = await response.Content.ReadAsStringAsync();
                    var respondWithJsonStructure = JsonConvert.DeserializeObject<AuthTwoFactorObject>(jsonString);
                    // Here Status is a string, so success means the exact text "200", unlike the
                    // integer checks in the other methods.
                    if (respondWithJsonStructure?.Status == "200")
                    {
                        return (200, respondWithJsonStructure);
                    }

                    var errorApi = JsonConvert.DeserializeObject<ErrorObject>(jsonString);
                    return (400, errorApi);
                }
                catch (Exception e)
                {
                    Methods.DisplayReportResult("RestCalls >> TwoFactorAsync", e.Message, ex: e);
                    return (404, e.Message);
                }
            }
   
            /// <summary>
            /// Logs in with a token from an external provider. The token goes in access_token and
            /// provider names its source, and success yields a LoginObject, the same type as a
            /// password login.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> SocialLoginAsync(string accessToken, string provider, string deviceId)
            {
                try
                {
                    var formData = new FormUrlEncodedContent(new[]
                        {
                        new KeyValuePair<string, string>("type", "social_share_login"),
                        new KeyValuePair<string, string>("access_token", accessToken),
                        new KeyValuePair<string, string>("provider", provider),
                        new KeyValuePair<string, string>("device_id", deviceId)
                    });

                    var response = await MiddleWares.CrossPlatformMiddleWare((Methods.AuthFormsMethods.SocialLoginUser, formData));
                    var jsonString = await response.Content.ReadAsStringAsync();
                    var respondWithJsonStructure = JsonConvert.DeserializeObject<LoginObject>(jsonString);
                    if (respondWithJsonStructure?.Status == 200)
                    {
                        return (200, respondWithJsonStructure);
                    }

                    var errorApi = JsonConvert.DeserializeObject<ErrorObject>(jsonString);
                    return (400, errorApi);
                }
                catch (Exception e)
                {
                    Methods.DisplayReportResult("RestCalls >> SocialLoginAsync", e.Message, ex: e);
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// Creates an account. confirmPassword is not compared with password here, and both are
            /// sent as given along with gender, phone number and deviceId.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> RegistrationAsync(string email, string username, string password, string confirmPassword, string gender, string phoneNumber, string deviceId)
            {
                try
                {
                    var formData = new FormUrlEncodedContent(new[]
                   {
                        new KeyValuePair<string, string>("type", "register"),
                        new KeyValuePair<string, string>("email", email),
                        new KeyValuePair<string, string>("username", username),
                        new KeyValuePair<string, string>("password", password),
                        new KeyValuePair<string, string>("confirm_password", confirmPassword),
                        new KeyValuePair<string, string>("gender", gender),
                        new KeyValuePair<string, string>("phone_number", phoneNumber),
                        new KeyValuePair<string, string>("device_id", deviceId),
                    });


                    // Success returns a LoginObject, so a registration reply is read with the same
                    // shape as a login reply.
                    var response = await MiddleWares.CrossPlatformMiddleWare((Methods.AuthFormsMethods.RegisterUser, formData));
                    string jsonString = await response.Content.ReadAsStringAsync();
                    var respondWithJsonStructure = JsonConvert.DeserializeObject<LoginObject>(jsonString);
                    if (respondWithJsonStructure?.Status == 200)
                    {
                        return (200, respondWithJsonStructure);
                    }

                    var errorApi = JsonConvert.DeserializeObject<ErrorObject>(jsonString);
                    return (400, errorApi);
                }
                catch (Exception e)
                {
                    Methods.DisplayReportResult("RestCalls >> RegistrationAsync", e.Message, ex: e);
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// Requests a password reset for an email address. The form carries only that field,
            /// with no type or device id.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> ForgetPasswordAsync(string email)
            {
                try
                {
                    var formData = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("email", email)
                    });

                    var response = await MiddleWares.CrossPlatformMiddleWare((Methods.AuthFormsMethods.RequestResetPassword, formData));
                    string jsonString = await response.Content.ReadAsStringAsync();
                    // An integer Status of 200 yields a ForgetPasswordObject. Any other value
                    // yields (400, ErrorObject) from the same text.
                    var respondWithJsonStructure = JsonConvert.DeserializeObject<ForgetPasswordObject>(jsonString);
                    if (respondWithJsonStructure?.Status == 200)
                    {
                        return (200, respondWithJsonStructure);
                    }

                    var errorApi = JsonConvert.DeserializeObject<ErrorObject>(jsonString);
                    return (400, errorApi);
                }
                catch (Exception e)
                {
                    Methods.DisplayReportResult("RestCalls >> ForgetPasswordAsync", e.Message, ex: e);
                    return (404, e.Message);
                }
            }
        }
    }
}
