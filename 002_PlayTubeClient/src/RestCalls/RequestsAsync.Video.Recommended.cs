/*
 * Sends a name, details and reference with the user's credentials to the recommended-videos
 * endpoint. It hands the raw HTTP response to a RecommendedVideosRelay, whose Relay method runs on
 * the thread pool and produces the final code and payload. Failures in the checks or the send
 * return 404 with the exception message.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Diagnostics;
using InAppBilling.AppCore;
using Network;

namespace PlayTubeClient.RestCalls
{
  public static partial class RequestsAsync
  {
    public static partial class Video
    {
      public static async Task<(int code, object response)> GetRecommendedVideo(string Name, string Details, string Reference)
      {
        try
        {
          // The relay is created before the checks but used only after a response exists.
          var relay = new RecommendedVideosRelay();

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
            new KeyValuePair<string, string>("name", Name),
            new KeyValuePair<string, string>("details", Details),
            new KeyValuePair<string, string>("reference", Reference)
          });

          HttpResponseMessage response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.RecommendedVideosUrl, formContent), 4);
          // Relay takes no arguments, so the response reaches it through this property, which must
          // be set before Task.Run starts it.
          relay.Response = response;

          // 2. Deserialize the response into object, then we can use it throughout the app.
          return await Task.Run<(int code, object response)>(relay.Relay);
        }
        catch (Exception exception)
        {
          // Exceptions thrown inside Relay come back through the awaited Task.Run and land here as
          // well, so they also give 404.
          SessionHelper.LogException(exception, "RequestsAsync", "GetRecommendedVideo", 696);
          return (404, exception.Message);
        }
      }
    }
  }
}
