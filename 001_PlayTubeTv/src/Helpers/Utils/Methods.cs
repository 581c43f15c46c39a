using System;
using System.Net.Http;
using System.Threading.Tasks;
using Android.App;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PlayTubeClient;
using PlayTubeClient.Classes.Global;

namespace PlayTubeTv.Helpers.Utils
{
    public static class Methods
    {
        /// <summary>
        /// Whether the device is online. Android asks its connectivity service; this host has none,
        /// so its own network counts as the device's and a site that cannot be reached fails in
        /// the request itself.
        /// </summary>
        public static bool CheckConnectivity()
        {
            return true;
        }

        /// <summary>
        /// Reports a reply that is not the expected 200: the error text of an ErrorObject, or the
        /// message the call answered. On the device it is a toast; here it is traced.
        /// </summary>
        public static void DisplayReportResult(Activity activity, object respond)
        {
            try
            {
                var text = respond switch
                {
                    ErrorObject error => error.errors?.ErrorText,
                    string message => message,
                    null => null,
                    _ => JsonConvert.SerializeObject(respond)
                };
                if (!string.IsNullOrEmpty(text))
                    System.Diagnostics.Trace.WriteLine(text);
            }
            catch (Exception e)
            {
                DisplayReportResultTrack(e);
            }
        }

        /// <summary>Reports a failure of the named call, with its exception when there is one.</summary>
        public static void DisplayReportResult(string title, string message, Exception ex = null)
        {
            System.Diagnostics.Trace.WriteLine(title + ": " + message + (ex != null ? "\n" + ex : ""));
        }

        /// <summary>Reports an exception that a catch kept from the caller.</summary>
        public static void DisplayReportResultTrack(Exception exception)
        {
            System.Diagnostics.Trace.WriteLine(exception);
        }

        /// <summary>
        /// Reads a reply as T when its api_status is "200" (code 200), else as the server's
        /// ErrorObject (code 400).
        /// </summary>
        public static async Task<(int, object)> DeSerialize<T>(HttpResponseMessage response)
        {
            var json = await response.Content.ReadAsStringAsync();
            if (JObject.Parse(json)["api_status"]?.ToString() == "200")
                return (200, JsonConvert.DeserializeObject<T>(json));

            return (400, JsonConvert.DeserializeObject<ErrorObject>(json));
        }

        /// <summary>Addresses of the video calls that post through Requests.Client.</summary>
        public static class API
        {
            public static string VideoInfo => InitializePlayTube.ApiEndpoints.Url("/api/v1.0/?type=get_video_details");
            public static string Trending => InitializePlayTube.ApiEndpoints.Url("/api/v1.0/?type=trending");
            // Its caller appends the channel.
            public static string Subscriptions => InitializePlayTube.ApiEndpoints.Url("/api/v1.0/?type=subscriptions&channel=");
        }

        public static class AppDataInfo
        {
            /// <summary>The app's package name, sent as app_id.</summary>
            public const string AppId = "com.playtube.tv";
        }

        /// <summary>The sign-in forms; each goes to its own address.</summary>
        public enum AuthFormsMethods
        {
            LoginUser,
            SendTwoFactor,
            SocialLoginUser,
            RegisterUser,
            RequestResetPassword
        }
    }
}
