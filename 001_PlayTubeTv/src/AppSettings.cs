using PlayTubeTv.Helpers.Models;

namespace PlayTubeTv
{
    /// <summary>
    /// The app's plain settings. No licence key, API key or account of any kind is kept here: the
    /// keys and ad ids are empty, and the licence data handed to the client at start is the app's
    /// package-bound data, which no key in this repository grants.
    /// </summary>
    public static class AppSettings
    {
        public static string ApplicationName = "PlayTube TV";

        /// <summary>The language of the site's answers.</summary>
        public static string Lang = "en";

        public static string MainColor = "#FF0000";

        /// <summary>The licence data the client's start checks (InitializePlayTube.Initialize).</summary>
        public static string LicenceData = "";

        /// <summary>The key of the YouTube link services; none is set.</summary>
        public static string YoutubeAppApiKey = "";

        public static NumberServerYoutube NumberServerYoutube = NumberServerYoutube.Server1;

        // Library sections
        public static bool AllowRecentlyWatched = true;
        public static bool AllowWatchLater = true;
        public static bool AllowLiked = true;
        public static bool AllowPaid = true;
        public static bool AllowPlayLists = true;

        public static bool RentVideosSystem = true;

        /// <summary>Seconds before a pre-roll ad can be skipped.</summary>
        public static int ShowButtonSkip = 5;

        // Ads: the ad networks' ids are empty, so no ad is requested.
        public static bool ShowAdMobBanner = true;
        public static bool ShowFbBannerAds = false;
        public static string AdAppOpenKey = "";
        public static string AdRewardVideoKey = "";
        public static string AdInterstitialKey = "";
        public static string AdRewardedInterstitialKey = "";
        public static string AdsFbBannerKey = "";
        public static string AdColonyAppId = "";
        public static string AdColonyBannerZoneId = "";
    }
}
