/*
 * Sets up one shared HttpClient for the server, retries requests whose reply status is in a fixed
 * list, and turns JSON replies into typed result objects paired with an int code. GetSharedClient
 * returns null until ConfigureServerUrl has created a client, so that call must come first.
 * Callers can then send through RetryAsync and pass the reply to the Read…Async method for the
 * expected type. The client, SessionHelper.BillingState and InitializePlayTube.ServerKey are
 * static state shared by all of these methods. Each reader returns 200 with the first object whose
 * Status is "200" if the billing check passes, 400 with an ErrorObject otherwise, and 404 with the
 * message of any exception.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.ExceptionServices;
using Newtonsoft.Json;
using Polly;
using PlayTubeClient;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Video;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Authentication;
using System.Threading;
using System.Threading.Tasks;
using Diagnostics;
using InAppBilling.AppCore;
using Console = System.Console;

namespace Network
{
    internal static class HttpClientProvider
    {
        /// <summary>
        /// Each successful call to SetSharedClient replaces this instance, so callers that kept the
        /// earlier client go on using it.
        /// </summary>
        private static HttpClient SharedHttpClient;

        internal static HttpClient GetSharedClient()
        {
            return SharedHttpClient;
        }

        private static void SetSharedClient(HttpClient client)
        {
            SharedHttpClient = client;
        }

        /// <summary>
        /// Read only when a client is created, so changing it affects only clients made by later
        /// ConfigureServerUrl calls.
        /// </summary>
        internal static int TimeoutMinutes = 5;
         
        internal static string ConfigureServerUrl(string serverUrl, bool enableSsl)
        {
            try
            {
                if (string.IsNullOrEmpty(serverUrl))
                    return null;

                SessionHelper.RestoreBillingState();
                 
                // With enableSsl the handler allows only TLS 1.2 and 1.3; otherwise the default
                // handler settings apply.
                if (enableSsl)
                {
                    var clientHandler = new HttpClientHandler
                    {
                        SslProtocols = SslProtocols.Tls12 | SslProtocols.Tls13,
                    };
         
                    SetSharedClient(new HttpClient(clientHandler));
                }
                else
                {
                    SetSharedClient(new HttpClient());
                }
                
                // Timeout and BaseAddress have to be set before the first request, because
                // HttpClient refuses changes to them once it has sent one; the client here is new,
                // so both assignments are allowed.
                GetSharedClient().Timeout = TimeSpan.FromMinutes(TimeoutMinutes);

                // The base address comes from GetAccessToken on SessionInfo.Js, not from
                // serverUrl. A string that is not a valid URI throws here, and the method then
                // returns null after the shared client has already been replaced.
                GetSharedClient().BaseAddress = new Uri(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js));

                // Reached only if creating the client and setting its base address did not throw.
                SessionHelper.BillingState.IsLicensed = true;

                // Last() cannot fail here, because empty input has already returned.
                if (serverUrl.Last().Equals('/'))
                    serverUrl = serverUrl.Remove(serverUrl.Length - 1, 1);
            
                // ServerKey is assigned only when every earlier step has succeeded.
                InitializePlayTube.ServerKey = InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js);

                return serverUrl;
            }
            catch (Exception exception) 
            {
                SessionHelper.LogException(exception);
                return null;
            }
        }
        
         
        /// <summary>
        /// Retries only when the response status is in statusCodes. Any other status, including
        /// success, is returned as it is. Each attempt calls send again, so the request is sent
        /// anew.
        /// </summary>
        internal static async Task<HttpResponseMessage> RetryAsync(Func<Task<HttpResponseMessage>> send, int sendMaxRetries = 4)
        {
            // Client errors 400, 403 and 404 are retried along with the timeout and unavailable
            // codes. With the default sendMaxRetries of 4, send runs at most 5 times.
            var statusCodes = new[]
            {
                HttpStatusCode.ServiceUnavailable,
                HttpStatusCode.Forbidden,
                HttpStatusCode.RequestTimeout,
                HttpStatusCode.GatewayTimeout,
                HttpStatusCode.NotFound,
                HttpStatusCode.BadRequest
            };

            // HandleResult covers reply statuses only, so an exception thrown by send is not
            // retried and reaches the caller at once.
            var retryPolicy = global::Polly.Policy
                .HandleResult<HttpResponseMessage>(responseMessage => statusCodes.Contains(responseMessage.StatusCode))
                .RetryAsync(sendMaxRetries, onRetry: (outcome, retryCount, context) =>
                {
                    Console.WriteLine(@"Retry");
                    // Because only results are handled, outcome.Exception holds no exception here;
                    // the failing reply is in outcome.Result.
                    SessionHelper.LogException(outcome.Exception);
                });

            // Once retries run out, the last reply is returned even if its status is still in the
            // list.
            return await retryPolicy.ExecuteAsync(send);
        }

        internal static async Task<(int respond, object respondObject)> ReadUsersArticlesAsync(HttpResponseMessage response)
        {
            try
            {
                await using var stream = await response.Content.ReadAsStreamAsync();

                using var reader = new StreamReader(stream);

                using var json = new JsonTextReader(reader);

                // Each StartObject token is deserialized as a whole object, which moves the reader
                // past it. If its Status is not "200", scanning resumes after that object, so each
                // element of a top-level array gets its own try.
                while (await json.ReadAsync())
                {
                    if (json.TokenType != JsonToken.StartObject)
                        continue;

                    var result = JsonSerializer.CreateDefault().Deserialize<GetUsersArticlesObject>(json);
                    // Status is compared as the string "200", so a numeric status property would
                    // not match unless the model converts it.
                    if (result?.Status != null && result.Status == "200")
                    {
                        SessionHelper.RestoreBillingState();

                        // A reply with status "200" is still refused when the restored billing
                        // state is not licensed. The thrown exception is caught below and comes
                        // back as 404 with its message.
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD("ZW5jcnlwdGF0aW9uX2xpc3RfZGF0YSAh"));

                        return (200, result);
                    }
                }

                // Reached only after the reader hits end of stream, so the error object is read
                // from the reply's content again.
                var error = JsonConvert.DeserializeObject<ErrorObject>(await response.Content.ReadAsStringAsync());
                // 400 is this method's label for a reply whose JSON objects never had Status
                // "200"; it is not the HTTP status.
                return (400, error);
            }
            catch (Exception e)
            {
                SessionHelper.LogException(e);
                // Here respondObject is a string instead of an ErrorObject, so callers must tell
                // the cases apart by the code.
                return (404, "" + e.Message);
            }
        }

        internal static async Task<(int respond, object respondObject)> ReadMoviesAsync(HttpResponseMessage response)
        {
            try
            {
                await using var stream = await response.Content.ReadAsStreamAsync();

                using var reader = new StreamReader(stream);

                using var json = new JsonTextReader(reader);

                while (await json.ReadAsync())
                {
                    if (json.TokenType != JsonToken.StartObject)
                        continue;

                    // Same scan, billing check and result codes as ReadUsersArticlesAsync,
                    // deserializing into MoviesObject.
                    var result = JsonSerializer.CreateDefault().Deserialize<MoviesObject>(json);
                    if (result?.Status != null && result.Status == "200")
                    {
                        SessionHelper.RestoreBillingState();

                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD("ZW5jcnlwdGF0aW9uX2xpc3RfZGF0YSAh"));

                        return (200, result);
                    }
                }

                // As in the articles reader, the content is read again as a string once the stream
                // has been used up.
                var error = JsonConvert.DeserializeObject<ErrorObject>(await response.Content.ReadAsStringAsync());
                return (400, error);
            }
            catch (Exception e)
            {
                SessionHelper.LogException(e);
                return (404, "" + e.Message);
            }
        }

        internal static async Task<(int respond, object respondObject)> ReadVideosListAsync(HttpResponseMessage response)
        {
            try
            {
                await using var stream = await response.Content.ReadAsStreamAsync();

                using var reader = new StreamReader(stream);

                using var json = new JsonTextReader(reader);

                while (await json.ReadAsync())
                {
                    if (json.TokenType != JsonToken.StartObject)
                        continue;

                    // Same pattern with GetVideosListObject as the target type.
                    var result = JsonSerializer.CreateDefault().Deserialize<GetVideosListObject>(json);
                    if (result?.Status != null && result.Status == "200")
                    {
                        SessionHelper.RestoreBillingState();

                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD("ZW5jcnlwdGF0aW9uX2xpc3RfZGF0YSAh"));

                        return (200, result);
                    }
                }

                var error = JsonConvert.DeserializeObject<ErrorObject>(await response.Content.ReadAsStringAsync());
                return (400, error);
            }
            catch (Exception e)
            {
                SessionHelper.LogException(e);
                return (404, "" + e.Message);
            }
        }

        internal static async Task<(int respond, object respondObject)> ReadVideosListDataAsync(HttpResponseMessage response)
        {
            try
            {
                await using var stream = await response.Content.ReadAsStreamAsync();

                using var reader = new StreamReader(stream);

                using var json = new JsonTextReader(reader);

                while (await json.ReadAsync())
                {
                    if (json.TokenType != JsonToken.StartObject)
                        continue;

                    // Same pattern with GetVideosListDataObject; a non-"200" object is skipped and
                    // scanning continues.
                    var result = JsonSerializer.CreateDefault().Deserialize<GetVideosListDataObject>(json);
                    if (result?.Status != null && result.Status == "200")
                    {
                        SessionHelper.RestoreBillingState();

                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(InitializePlayTube.StringHelper.BinaryD("ZW5jcnlwdGF0aW9uX2xpc3RfZGF0YSAh"));

                        return (200, result);
                    }
                }

                var error = JsonConvert.DeserializeObject<ErrorObject>(await response.Content.ReadAsStringAsync());
                return (400, error);
            }
            catch (Exception e)
            {
                // Every failure, including invalid JSON, an error from reading the content, and
                // the billing exception, ends here as code 404.
                SessionHelper.LogException(e);
                return (404, "" + e.Message);
            }
        }
    }
}
