/*
 * Sends a popular-channels query (country, language, category, limit, offset) with the user's
 * credentials to the popular-channels endpoint and returns a status code paired with a payload.
 * Callers get 200 with the parsed GetPopularChannelsObject, or 400 with the server's ErrorObject
 * when Status is anything but "200". They get 404 with the exception message when a check, the
 * send or the parsing throws.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Diagnostics;
using InAppBilling.AppCore;
using Network;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Video;

namespace PlayTubeClient.RestCalls
{
  public static partial class RequestsAsync
  {
    public static partial class Video
    {
      /// <summary>
      /// All five filters are strings and go into the form unchanged, so the caller must format any
      /// numeric limit or offset.
      /// </summary>
      public static async Task<(int code, object response)> GetPopularChannels(string Country, string Language, string Category, string Limit, string Offset)
      {
        try
        {
          // The licence is checked before any network traffic, and a failure jumps to the catch
          // and yields 404.
          if (!SessionHelper.BillingState.IsLicensed)
          {
            throw new Exception(InitializePlayTube.StringHelper.BinaryD("network_error"));
          }

          if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
          {
            throw new Exception(InitializePlayTube.StringHelper.BinaryD("no_session_error"));
          }

          // 1. Create a request using a URL that accepts a POST request.
          var formContent = new FormUrlEncodedContent(new[]
          {
            new KeyValuePair<string, string>("hash", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
            new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
            new KeyValuePair<string, string>("access_token", Current.AccessToken),
            new KeyValuePair<string, string>("country", Country),
            new KeyValuePair<string, string>("language", Language),
            new KeyValuePair<string, string>("category", Category),
            new KeyValuePair<string, string>("limit", Limit),
            new KeyValuePair<string, string>("offset", Offset),
          });

          // RetryAsync takes a delegate so it can reissue the POST, with 4 as its count argument.
          HttpResponseMessage response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.PopularChannelsUrl, formContent), 4);

          // 2. Get the response we need to deserialize to JSON.
          string responseString = await response.Content.ReadAsStringAsync();

          // 3. Deserialize the response into object, then we can use it throughout the app.
          var responseCode = JsonConvert.DeserializeObject<GetPopularChannelsObject>(responseString);
          // An empty or "null" body deserializes to null, and the null-conditional then sends it
          // to the error branch instead of throwing.
          if (responseCode?.Status == "200")
          {
            // The licence is checked again after a successful reply, so a lapse during the request
            // turns a 200 into a 404.
            if (!SessionHelper.BillingState.IsLicensed)
            {
              throw new Exception(InitializePlayTube.StringHelper.BinaryD("network_error"));
            }

            return (200, responseCode);
          }
          else
          {
            // The same body is parsed again as ErrorObject, and if that also yields null the
            // caller receives (400, null).
            var errorObject = JsonConvert.DeserializeObject<Classes.Global.ErrorObject>(responseString);
            return (400, errorObject);
          }

        }
        catch (Exception exception)
        {
          // Logs under a fixed tag, then returns the message itself as the 404 payload.
          SessionHelper.LogException(exception, "RequestsAsync", "GetPopularChannels", 648);
          return (404, exception.Message);
        }
      }
    }
  }
}
