using System;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Network;
using PlayTubeClient.Classes.Global;
using PlayTubeTv;
using PlayTubeTv.Helpers.Controller;
using PlayTubeTv.Helpers.Utils;

namespace PlayTubeClient.RestCalls
{
    /// <summary>What the video calls that post through Client use.</summary>
    public static class Requests
    {
        /// <summary>The shared HttpClient; it exists only once the licence is granted.</summary>
        public static HttpClient Client => ApiRequest.GetRestClient();

        /// <summary>The app's string of that name, e.g. R("Lbl_InvalidToken"); the name itself when there is none.</summary>
        public static string R(string name)
        {
            var field = typeof(Resource.String).GetField(name, BindingFlags.Public | BindingFlags.Static);
            return field == null ? name : Application.Context.GetString((int)field.GetValue(null));
        }

        public static string RemoveWhiteSpace(string value)
        {
            return value == null ? null : string.Concat(value.Where(c => !char.IsWhiteSpace(c)));
        }
    }

    /// <summary>Sends the comment calls' forms.</summary>
    public static class RestClient
    {
        public static Task<HttpResponseMessage> MakeApiRequest(string url, FormUrlEncodedContent formContent)
        {
            return HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(url, formContent), 4);
        }
    }

    /// <summary>A multipart form filled by a collection initializer of { value, name } pairs.</summary>
    public class MultipartFormDataContentManager : MultipartFormDataContent
    {
        public void Add(string value, string name)
        {
            Add(new StringContent(value), name);
        }
    }

    /// <summary>Reads a recommended-videos reply.</summary>
    public class RecommendedVideosRelay
    {
        public HttpResponseMessage Response { get; set; }

        public Task<(int code, object response)> Relay() => HttpClientProvider.ReadVideosListAsync(Response);
    }

    /// <summary>Reads a search reply.</summary>
    public class SearchVideosRelay
    {
        public HttpResponseMessage Response { get; set; }

        public Task<(int apiStatus, object respond)> Relay() => HttpClientProvider.ReadVideosListDataAsync(Response);
    }

    /// <summary>Reads a category-videos reply.</summary>
    public class CategoryVideosRelay
    {
        public HttpResponseMessage Response { get; set; }

        public Task<(int apiStatus, object result)> Relay() => HttpClientProvider.ReadVideosListDataAsync(Response);
    }

    /// <summary>Reads a channel-videos reply.</summary>
    public class ChannelVideosRelay
    {
        public HttpResponseMessage Response { get; set; }

        public Task<(int apiStatus, object result)> Relay() => HttpClientProvider.ReadVideosListDataAsync(Response);
    }

    /// <summary>Reads the reply to a new article.</summary>
    public class ArticleWorker
    {
        public HttpResponseMessage Response { get; set; }

        public Task<(int, object)> ParseResponseAsync() => Methods.DeSerialize<MessageIdObject>(Response);
    }

    /// <summary>Reads an article list.</summary>
    public class ArticleFetcher
    {
        public HttpResponseMessage Response { get; set; }

        public Task<(int apiStatus, object respond)> ParseResponseAsync() => HttpClientProvider.ReadUsersArticlesAsync(Response);
    }
}

namespace PlayTubeClient.Classes.Authorization
{
    using static PlayTubeTv.Helpers.Utils.Methods;

    /// <summary>Sends a sign-in form to the address of its kind.</summary>
    public static class MiddleWares
    {
        public static Task<HttpResponseMessage> CrossPlatformMiddleWare((AuthFormsMethods Method, FormUrlEncodedContent Form) request)
        {
            var url = request.Method switch
            {
                AuthFormsMethods.LoginUser => InitializePlayTube.ApiEndpoints.Url("/api/v1.0/?type=login"),
                AuthFormsMethods.SendTwoFactor => InitializePlayTube.ApiEndpoints.CheckUserTwoFactor,
                AuthFormsMethods.SocialLoginUser => InitializePlayTube.ApiEndpoints.Url("/api/v1.0/?type=social_login"),
                AuthFormsMethods.RegisterUser => InitializePlayTube.ApiEndpoints.Register,
                _ => InitializePlayTube.ApiEndpoints.Url("/api/v1.0/?type=reset_password")
            };
            return ApiRequest.MaxRetryAsync(() => ApiRequest.GetRestClient().PostAsync(url, request.Form), 4);
        }
    }
}
