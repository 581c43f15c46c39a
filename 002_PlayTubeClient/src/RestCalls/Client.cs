using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Diagnostics;
using InAppBilling.AppCore;
using Network;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Video;
using PlayTubeClient.RestCalls;
using PlayTubeTv.Helpers.Utils;

namespace PlayTubeClient.Fragments
{
    /// <summary>The video calls of RequestsAsync.Video that have no request of their own there.</summary>
    public static class Client
    {
        public static class WoWonderApi
        {
            public static Task<(int, object)> PaidVideosAsync(string limit, string trId, string type) =>
                PostAsync(InitializePlayTube.ApiEndpoints.PaidVideosUrl, HttpClientProvider.ReadVideosListAsync, ("limit", limit), ("tr_id", trId), ("type", type));

            public static Task<(int, object)> GetAdsAsync(string limit, string offset) =>
                PostAsync(InitializePlayTube.ApiEndpoints.AdsUrl, Methods.DeSerialize<GetAdsVideosListObject>, ("limit", limit), ("offset", offset));

            public static Task<(int, object)> ReportCopyRightVideosAsync(string videoId, string text) =>
                PostAsync(InitializePlayTube.ApiEndpoints.ReportCopyrightUrl, Methods.DeSerialize<MessageObject>, ("video_id", videoId), ("text", text));

            public static Task<(int, object)> GetStockVideosAsync(string limit, string offset, string keyword, string minPrice, string maxPrice, string license) =>
                PostAsync(InitializePlayTube.ApiEndpoints.StockVideosUrl, HttpClientProvider.ReadVideosListAsync, ("limit", limit), ("offset", offset), ("keyword", keyword), ("min_price", minPrice), ("max_price", maxPrice), ("license", license));

            public static Task<(int, object)> GetNotInterestedAsync(string limit, string offset, string videoId) =>
                PostAsync(InitializePlayTube.ApiEndpoints.NotInterestedVideosUrl, HttpClientProvider.ReadVideosListAsync, ("limit", limit), ("offset", offset), ("video_id", videoId));

            public static Task<(int, object)> GetUserShortsAsync(string profileId, string offset, string limit) =>
                PostAsync(InitializePlayTube.ApiEndpoints.ShortsUrl, HttpClientProvider.ReadVideosListAsync, ("profile_id", profileId), ("offset", offset), ("limit", limit));

            public static Task<(int, object)> GetShortsAsync(string offset, string limit) =>
                PostAsync(InitializePlayTube.ApiEndpoints.ShortsUrl, HttpClientProvider.ReadVideosListAsync, ("offset", offset), ("limit", limit));

            /// <summary>
            /// The files' pattern: the licence and the site address are checked before anything is
            /// built (404 with the message), the signed-in user's form goes out with its fields,
            /// and read answers 200 with the reply or 400 with the server's error.
            /// </summary>
            private static async Task<(int, object)> PostAsync(string url, Func<HttpResponseMessage, Task<(int, object)>> read, params (string Key, string Value)[] fields)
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
                    }.Concat(fields.Select(f => new KeyValuePair<string, string>(f.Key, f.Value))));

                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(url, formContent), 4);
                    return await read(response);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, nameof(WoWonderApi), url);
                    return (404, e.Message);
                }
            }
        }
    }
}
