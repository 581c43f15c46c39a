using Newtonsoft.Json;

namespace PlayTubeTv.Helpers.Models
{
    /// <summary>
    /// The signed-in user's session and the app's state that outlives one screen: the saved login
    /// is loaded here at start, and LauncherActivity routes by Status ("Active", "Pending", else
    /// signed out).
    /// </summary>
    public static class UserDetails
    {
        public static string AccessToken = "";
        public static string UserId = "";
        public static string Status = "";
        public static string Cookie = "";
        public static string Username = "";
        public static string Password = "";
        public static string Email = "";
        public static string DeviceId = "";
        public static string AndroidId = "";

        public static bool IsLogin;
        public static bool? AutoNext = true;

        /// <summary>Settings of the JSON that screens hand each other in intent extras.</summary>
        public static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };

        public static readonly JsonSerializerSettings JsonSettingsDeserialize = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, MissingMemberHandling = MissingMemberHandling.Ignore };

        // The movie filters the Movies tab sends with its request.
        public static string MoviesSearchTerm = "";
        public static string MoviesCountry = "";
        public static string MoviesCategory = "";
        public static string MoviesRating = "";
        public static string MoviesRelease = "";
    }
}
