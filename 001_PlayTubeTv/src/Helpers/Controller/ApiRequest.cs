using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Network;
using PlayTubeClient;
using PlayTubeClient.Classes.Global;
using Polly;

namespace PlayTubeTv.Helpers.Controller
{
    public static class ApiRequest
    {
        /// <summary>The client's shared HttpClient. It exists only once the licence is granted.</summary>
        public static HttpClient GetRestClient()
        {
            return HttpClientProvider.GetSharedClient() ?? throw new InvalidOperationException("The client library is not licensed: no site connection exists");
        }

        /// <summary>
        /// Sends the request, and sends it again up to maxRetries times while the site answers a
        /// server error or a time-out.
        /// </summary>
        public static Task<HttpResponseMessage> MaxRetryAsync(Func<Task<HttpResponseMessage>> request, int maxRetries)
        {
            return Policy
                .HandleResult<HttpResponseMessage>(r => (int)r.StatusCode >= 500 || r.StatusCode == HttpStatusCode.RequestTimeout)
                .RetryAsync(maxRetries)
                .ExecuteAsync(request);
        }

        /// <summary>An ErrorObject for a reply that is not a success, e.g. ("error", "503").</summary>
        public static object GetResponseErrorObject(string errorText, string statusCode)
        {
            return new ErrorObject
            {
                Status = statusCode,
                errors = new ErrorObject.ErrorsClass { ErrorId = statusCode, ErrorText = errorText }
            };
        }

        /// <summary>The server key of the granted licence; null before.</summary>
        public static string KeyApi()
        {
            return InitializePlayTube.ServerKey;
        }

        /// <summary>The name of the form field that carries the request time.</summary>
        public static string GetTimestamp()
        {
            return "time";
        }

        /// <summary>The request time, in Unix seconds.</summary>
        public static string PostTimestamp()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
        }
    }
}
