/*
 * Holds the process-wide access token and signed-in user record, and fetches site settings from
 * the server. GetSettingsAsync checks the licence and the access token held in SessionInfo.Js,
 * posts the user key as a single form field to Api.GetSettingsUrl, and returns a status code
 * paired with a settings object, an error object or an exception message.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using InAppBilling.AppCore;
using Decoding;
using Protection;
using Network;
using Diagnostics;

namespace PlayTubeClient
{
    public static class Current
    {
        /// <summary>
        /// Backing field for AccessToken; the property adds no checks, so null or empty values are
        /// stored as given.
        /// </summary>
        private static string accessToken;

        public static string AccessToken
        {
            get => accessToken;
            set => accessToken = value;
        }

        /// <summary>The signed-in user's record, as the local user store keeps it.</summary>
        public static UserDataObject UserData { get; set; }

        /// <summary>The notices the playlist calls fail with.</summary>
        public static class Settings
        {
            public const string StatusNotice = "The client library is not licensed";
            public const string AuthenticationFailedNotice = "The licence holds no site address";
        }

        /// <summary>
        /// The code is 200 whenever the server answered with a body, even when that body holds an
        /// error, so callers must look at the type of ApiResult; 404 means an exception was thrown
        /// and ApiResult is its message.
        /// </summary>
        public static async Task<(int ApiStatusCode, object ApiResult)> GetSettingsAsync()
        {
            try
            {
                if (!SessionHelper.BillingState.IsLicensed)
                    throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(0), 59685)));

                if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                    throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(204), 59592)));

                var values = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(280), 61106), InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js))
                });

                // The request goes to Api.GetSettingsUrl through the shared client, with 4 passed to
                // RetryAsync.
                var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.Api.GetSettingsUrl, values), 4);
                var json = await response.Content.ReadAsStringAsync();

                var responseData = JsonConvert.DeserializeObject<GetSettingsObject>(json);
                // A null result from deserializing, such as from an empty body, skips this branch
                // and the same text is parsed again as an ErrorObject.
                if (responseData?.Status == StringDecoder.Decrypt(ResourceStringReader.GetResourceString(304), 63549))
                {
                    // The licence is checked a second time after the await, so a licence lost
                    // while the request was running still ends in the exception path.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(0), 59685)));
                    else
                        return (200, responseData);
                }

                var errors = JsonConvert.DeserializeObject<ErrorObject>(json);
                return (200, errors);
            }
            catch (Exception e)
            {
                SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(314), 61930), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(350), 59937), 49);
                return (404, e.Message);
            }
        }
    }
}
