using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Diagnostics;
using InAppBilling.AppCore;
using MimeTypes;
using Network;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Video;

namespace PlayTubeClient.RestCalls;

public static partial class RequestsAsync
{
    public static partial class Global
    {
        // The partial calls of Global.cs: each is the existing call that does its job, or is
        // written in the files' pattern where none does.

        public static partial Task<(int APIStatus, object APIResult)> GetChannelInfoAsync(string channelId) => GetChannel(channelId);

        public static partial Task<(int APIStatus, object APIResult)> UpdateUserDataImageAsync(string path, string imageType) => Post_APIPhpImage_Request(path, imageType);

        public static partial Task<(int APIStatus, object APIResult)> MonetizationAsync(string amount, string email) => Payment.Payment_UpdateMonetizationSubscriptionDataAsync(amount, "", email);

        public static partial Task<(int APIStatus, object APIResult)> UpdateLangAsync(string lang) => UpdateUserDataGeneralAsync(new Dictionary<string, string> { { "language", lang } });

        public static partial Task<(int APIStatus, object APIResult)> GetBlocksAsync() => GetUserInteractionsAsync();

        public static partial Task<(int APIStatus, object APIResult)> BlockUnBlockUserAsync(string id) => BlockUserAsync(id);

        public static partial Task<(int APIStatus, object APIResult)> BuyVideoAsync(string id) => Payment.PurchaseAsync("buy", id);

        public static partial Task<(int APIStatus, object APIResult)> UpgradeAsync() => GetUpgradeLetUsUpdateAsync();

        public static partial Task<(int APIStatus, object APIResult)> GetSessionsAsync() => FetchSessions();

        public static partial Task<(int APIStatus, object APIResult)> DeleteSessionsAsync(string id) => DeleteRequests("/api/v1.0/?type=delete_session&id=" + id);

        /// <summary>Saves the given fields of the user's profile: 200 with the reply, 400 with the server's error, 404 with a message.</summary>
        public static async partial Task<(int APIStatus, object APIResult)> UpdateUserDataGeneralAsync(Dictionary<string, string> settings)
        {
            try
            {
                if (!SessionHelper.BillingState.IsLicensed)
                    throw new Exception(Software.Exception_Message5);

                if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                    throw new Exception(Software.Exception_Message6);

                var formContent = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                    new KeyValuePair<string, string>("access_token", Current.AccessToken),
                    new KeyValuePair<string, string>("server_key", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js))
                }.Concat(settings));

                var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.Url("/api/v1.0/?type=update_user_data"), formContent), 4);
                var json = await response.Content.ReadAsStringAsync();

                var data = JsonConvert.DeserializeObject<MessageObject>(json);
                if (data?.Status == "200")
                    return (200, data);

                return (400, JsonConvert.DeserializeObject<ErrorObject>(json));
            }
            catch (Exception e)
            {
                SessionHelper.LogException(e, nameof(UpdateUserDataGeneralAsync));
                return (404, e.Message);
            }
        }

        /// <summary>Subscribes to the channel, or ends the subscription; type is sent as given.</summary>
        public static async partial Task<(int APIStatus, object APIResult)> AddSubscribeToChannelAsync(string channelId, string type)
        {
            try
            {
                if (!SessionHelper.BillingState.IsLicensed)
                    throw new Exception(Software.Exception_Message5);

                if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                    throw new Exception(Software.Exception_Message6);

                var formContent = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                    new KeyValuePair<string, string>("access_token", Current.AccessToken),
                    new KeyValuePair<string, string>("server_key", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                    new KeyValuePair<string, string>("channel_id", channelId),
                    new KeyValuePair<string, string>("type", type)
                });

                var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.Url("/api/v1.0/?type=subscribe_channel"), formContent), 4);
                var json = await response.Content.ReadAsStringAsync();

                var data = JsonConvert.DeserializeObject<SubscribeToChannelObject>(json);
                if (data?.Status == "200")
                    return (200, data);

                return (400, JsonConvert.DeserializeObject<ErrorObject>(json));
            }
            catch (Exception e)
            {
                SessionHelper.LogException(e, nameof(AddSubscribeToChannelAsync));
                return (404, e.Message);
            }
        }

        /// <summary>Asks for the channel's verification, with the names, a message and a picture of the document.</summary>
        public static async partial Task<(int APIStatus, object APIResult)> VerificationAsync(string firstName, string lastName, string message, string pathImage)
        {
            try
            {
                if (!SessionHelper.BillingState.IsLicensed)
                    throw new Exception(Software.Exception_Message5);

                if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                    throw new Exception(Software.Exception_Message6);

                var formData = new MultipartFormDataContent(Guid.NewGuid().ToString())
                {
                    { new StringContent(InitializePlayTube.UserId), "user_id" },
                    { new StringContent(Current.AccessToken), "access_token" },
                    { new StringContent(InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)), "server_key" },
                    { new StringContent(firstName), "first_name" },
                    { new StringContent(lastName), "last_name" },
                    { new StringContent(message), "message" }
                };

                var file = new StreamContent(File.OpenRead(pathImage));
                file.Headers.ContentType = new MediaTypeHeaderValue(MimeTypeMap.GetMimeType(Path.GetExtension(pathImage)));
                formData.Add(file, "identity", Path.GetFileName(pathImage));

                var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.Url("/api/v1.0/?type=verification"), formData), 4);
                var json = await response.Content.ReadAsStringAsync();

                var data = JsonConvert.DeserializeObject<MessageObject>(json);
                if (data?.Status == "200")
                    return (200, data);

                return (400, JsonConvert.DeserializeObject<ErrorObject>(json));
            }
            catch (Exception e)
            {
                SessionHelper.LogException(e, nameof(VerificationAsync));
                return (404, e.Message);
            }
        }
    }
}
