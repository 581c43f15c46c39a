/*
 * Fetches details or download information for a video id from three separate HTTP services and
 * deserializes each JSON reply with Newtonsoft.Json into its own shape. Each method builds a GET
 * request carrying a host header and a key from AppSettings, sends it on a new HttpClient, reads
 * the body as text and deserializes it. Calls share no state. Any exception goes to
 * Methods.DisplayReportResultTrack and becomes a null result, which callers must check.
 */
using PlayTubeTv.Helpers.Utils;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace PlayTubeTv.Library.Anjo.YoutubeExtractor
{
    public static class YouTubeExtractor
    {
        #region YoutubeApi

        public static async Task<YouTubeInfoVideo1> GetLinkYouTube1(string id)
        {
            try
            {
                // Client, request and response are declared with using var, so they are disposed
                // when the method returns, after the body has been read.
                using var client = new HttpClient();
                using var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri("https://youtube-media-downloader.p.rapidapi.com/v2/video/details" + "?" + "videoId=" + id),
                    Headers =
                    {
                        { "X-RapidAPI-Host", "youtube-media-downloader.p.rapidapi.com" },
                        { "X-RapidAPI-Key", AppSettings.YoutubeAppApiKey },
                    },
                };
                using var response = await client.SendAsync(request);
                // The status code is not examined: whatever body arrives is deserialized, and text
                // that is not valid JSON for the target type throws into the catch.
                var body = await response.Content.ReadAsStringAsync();
                return Newtonsoft.Json.JsonConvert.DeserializeObject<YouTubeInfoVideo1>(body);
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
                // Null here stands for every failure alike: network, address or parsing.
                return null;
            }
        }

        public static async Task<List<YouTubeInfoVideo2>> GetLinkYouTube2(string id)
        {
            try
            {
                using var client = new HttpClient();
                using var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri("https://youtube-downloader9.p.rapidapi.com/" + id + "/videoandaudio"),
                    Headers =
                    {
                        { "X-RapidAPI-Host", "youtube-downloader9.p.rapidapi.com" },
                        { "X-RapidAPI-Key", AppSettings.YoutubeAppApiKey },
                    },
                };
                using var response = await client.SendAsync(request);
                var body = await response.Content.ReadAsStringAsync();
                return Newtonsoft.Json.JsonConvert.DeserializeObject<List<YouTubeInfoVideo2>>(body);
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
                return null;
            }
        }

        public static async Task<YouTubeInfoVideo3> GetLinkYouTube3(string id)
        {
            try
            {
                using var client = new HttpClient();
                using var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri("https://youtube-video-download-info.p.rapidapi.com/dl?id=" + id),
                    Headers =
                    {
                        { "X-RapidAPI-Host", "youtube-video-download-info.p.rapidapi.com" },
                        { "X-RapidAPI-Key", AppSettings.YoutubeAppApiKey },
                    },
                };
                using var response = await client.SendAsync(request);
                var body = await response.Content.ReadAsStringAsync();
                return Newtonsoft.Json.JsonConvert.DeserializeObject<YouTubeInfoVideo3>(body);
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
                return null;
            }
        }

        #endregion
    }
}
