using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Globalization;
using System.IO;
using System.Net;
using Android.App;
using Android.Widget;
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
        /// message the call answered, as a toast.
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
                    activity?.RunOnUiThread(() => Toast.MakeText(activity, text, ToastLength.Short)?.Show());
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
            Console.WriteLine(exception.GetType().Name + ": " + exception.Message);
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

        /// <summary>What a media address holds, by its extension: "Video", "Image" or "File".</summary>
        public static string Check_FileExtension(string url)
        {
            var extension = Path.GetExtension((url ?? "").Split('?')[0]).ToLowerInvariant();
            return extension switch
            {
                ".mp4" or ".m3u8" or ".mpd" or ".webm" or ".mkv" or ".mov" or ".3gp" or ".avi" or ".flv" => "Video",
                ".jpg" or ".jpeg" or ".png" or ".gif" or ".webp" or ".bmp" => "Image",
                _ => "File"
            };
        }

        public static class DialogPopup
        {
            /// <summary>Shows an alert with one button that closes it.</summary>
            public static void InvokeAndShowDialog(Activity activity, string title, string message, string positiveButton)
            {
                try
                {
                    activity?.RunOnUiThread(() =>
                    {
                        new AlertDialog.Builder(activity)
                            .SetTitle(title)
                            .SetMessage(message)
                            .SetPositiveButton(positiveButton, (sender, e) => { })
                            .Show();
                    });
                }
                catch (Exception e)
                {
                    DisplayReportResultTrack(e);
                }
            }
        }

        public static class FunString
        {
            /// <summary>The site's HTML-encoded text as plain text.</summary>
            public static string DecodeString(string content)
            {
                return string.IsNullOrEmpty(content) ? content ?? "" : WebUtility.HtmlDecode(content);
            }

            /// <summary>A count for display: 950, 1.2K, 3.4M, 1.1B.</summary>
            public static string FormatCount(int num)
            {
                if (num >= 1000000000)
                    return (num / 1000000000D).ToString("0.#", CultureInfo.InvariantCulture) + "B";
                if (num >= 1000000)
                    return (num / 1000000D).ToString("0.#", CultureInfo.InvariantCulture) + "M";
                if (num >= 1000)
                    return (num / 1000D).ToString("0.#", CultureInfo.InvariantCulture) + "K";
                return num.ToString(CultureInfo.InvariantCulture);
            }
        }

        public static class Time
        {
            /// <summary>The site's date as it is, or as day/month/year when the app speaks Spanish.</summary>
            public static string ConvertToSpanishFormatIfNeeded(string date)
            {
                if (AppSettings.Lang != "es" || !DateTime.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.None, out var value))
                    return date;
                return value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            }

            /// <summary>A duration without its empty hours: "00:03:25" reads "03:25".</summary>
            public static string SplitStringDurationText(string duration)
            {
                var parts = (duration ?? "").Split(':');
                return parts.Length == 3 && parts[0].TrimStart('0').Length == 0 ? parts[1] + ":" + parts[2] : duration;
            }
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
