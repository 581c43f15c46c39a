using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Network;
using PlayTubeClient;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Playlist;
using PlayTubeClient.Classes.Video;
using PlayTubeClient.RestCalls;
using PlayTubeTv.Helpers.Models;
using PlayTubeTv.Helpers.Utils;
using PlayTubeTv.SQLite;
using PlayTubeTv.Ui.Activities.Auth;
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

        /// <summary>
        /// The channel of userId from the site; the signed-in user's own channel is also kept in
        /// ListUtils.MyChannelList. Null when the site does not answer it.
        /// </summary>
        public static async Task<UserDataObject> GetChannelData(Activity activity, string userId)
        {
            if (!Methods.CheckConnectivity())
                return null;

            var (apiStatus, respond) = await RequestsAsync.Global.GetChannelInfoAsync(userId);
            if (apiStatus != 200 || respond is not GetChannelInfoObject { DataResult: { } channel })
            {
                Methods.DisplayReportResult(activity, respond);
                return null;
            }

            if (userId == UserDetails.UserId)
                ListUtils.MyChannelList = new ObservableCollection<UserDataObject> { channel };
            return channel;
        }

        /// <summary>Refreshes ListUtils.WatchLaterVideosList from the site.</summary>
        public static async Task WatchLaterVideosApi(Activity activity)
        {
            if (!Methods.CheckConnectivity())
                return;

            var (apiStatus, respond) = await RequestsAsync.Video.WatchLaterVideosAsync("50");
            if (apiStatus == 200 && respond is WatchLaterVideosListObject { Data: { } list })
                ListUtils.WatchLaterVideosList = new ObservableCollection<DataWatchLaterVideos>(list);
            else
                Methods.DisplayReportResult(activity, respond);
        }

        /// <summary>Refreshes ListUtils.PlayListVideoObjectList with the signed-in user's playlists.</summary>
        public static async Task PlayListsVideosApi(Activity activity, string offset)
        {
            if (!Methods.CheckConnectivity())
                return;

            var (apiStatus, respond) = await RequestsAsync.Playlist.GetMyPlaylistAsync(UserDetails.UserId, offset, "50");
            if (apiStatus == 200 && respond is GetPlaylistObject { AllPlaylist: { } list })
                ListUtils.PlayListVideoObjectList = new ObservableCollection<PlayListVideoObject>(list);
            else
                Methods.DisplayReportResult(activity, respond);
        }

        /// <summary>
        /// Refreshes the site settings: kept in ListUtils.MySettingsList and the database, and the
        /// categories list is rebuilt from them.
        /// </summary>
        public static async Task GetSettings_Api(Activity activity)
        {
            if (!Methods.CheckConnectivity())
                return;

            var (apiStatus, respond) = await Current.GetSettingsAsync();
            if (apiStatus == 200 && respond is GetSettingsObject { Data.SiteSettings: { } settings })
            {
                ListUtils.MySettingsList = settings;
                CategoriesController.SetListCategories(settings);
                new SqLiteDatabase().InsertOrUpdateSettings(settings);
            }
            else
                Methods.DisplayReportResult(activity, respond);
        }

        /// <summary>Refreshes ListUtils.AdsVideoList, the pre-roll ads the player picks from.</summary>
        public static async Task AdsVideosApi(Activity activity, string offset)
        {
            if (!Methods.CheckConnectivity())
                return;

            var (apiStatus, respond) = await RequestsAsync.Video.GetAdsAsync("20", offset);
            if (apiStatus == 200 && respond is GetAdsVideosListObject { Data: { } list })
                ListUtils.AdsVideoList = new ObservableCollection<VideoAdDataObject>(list);
            else
                Methods.DisplayReportResult(activity, respond);
        }

        /// <summary>
        /// Signs out: the site is told, the session, the saved login and the user's lists are
        /// forgotten, and the sign-in screen replaces every open screen.
        /// </summary>
        public static void Logout(Activity activity)
        {
            try
            {
                _ = RequestsAsync.Auth.UserLogoutAsync();

                new SqLiteDatabase().DeleteLogin_Credentials();
                ListUtils.ClearAllList();
                Current.AccessToken = "";
                InitializePlayTube.UserId = "";
                UserDetails.AccessToken = UserDetails.UserId = UserDetails.Cookie = UserDetails.Status = "";
                UserDetails.Username = UserDetails.Password = UserDetails.Email = "";
                UserDetails.IsLogin = false;

                activity.StartActivity(new Intent(activity, typeof(FirstActivity)));
                activity.FinishAffinity();
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }
    }
}
