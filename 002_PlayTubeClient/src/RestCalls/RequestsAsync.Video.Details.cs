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
      /// Fetches one video's details; suffix is appended straight after the endpoint name in the
      /// URL. Returns 200 with the parsed details, 400 with the server's error object, or 404 with
      /// an exception message.
      /// </summary>
      public static async Task<(int code, object response)> GetVideo(string videoId, string suffix)
      {
        try
        {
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
            new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
            new KeyValuePair<string, string>("access_token", Current.AccessToken),
            new KeyValuePair<string, string>("hash", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
            new KeyValuePair<string, string>("video_id", videoId),
          });

          HttpResponseMessage response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.ApiRequestUrl + "get-video-details" + suffix, formContent), 4);

          // 2. Get the response we need to deserialize to JSON.
          string responseString = await response.Content.ReadAsStringAsync();

          // 3. Deserialize the response into object, then we can use it throughout the app.
          GetVideosDetailsObject responseCode = JsonConvert.DeserializeObject<GetVideosDetailsObject>(responseString);
          // A body that is not JSON or is empty gives null here, which falls through to the error
          // branch.
          if (responseCode?.Status == "200")
          {
            // The licence is checked again after the round trip, so a licence lost while the
            // request was in flight still ends in the network error instead of a result.
            if (!SessionHelper.BillingState.IsLicensed)
            {
              throw new Exception(InitializePlayTube.StringHelper.BinaryD("network_error"));
            }

            return (200, responseCode);

          }
          else
          {
            // The same body is reparsed as an error object; it may be null if the body held
            // nothing usable.
            var errorObject = JsonConvert.DeserializeObject<Classes.Global.ErrorObject>(responseString);
            return (400, errorObject);
          }

        }
        catch (Exception exception)
        {
          SessionHelper.LogException(exception, "RequestsAsync", "GetVideo", 103);
          // Every thrown exception, including the licence and session checks, is reported as 404
          // with its message as the response.
          return (404, exception.Message);
        }
      }
    }
  }
}
