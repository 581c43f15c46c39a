namespace PlayTubeTv
{
    /// <summary>The app's plain settings.</summary>
    public static class AppSettings
    {
        /// <summary>The language of the site's answers.</summary>
        public static string Lang = "en";
        public static string AdAppOpenKey = "";
        public static string AdRewardVideoKey = "";
        public static string AdInterstitialKey = "";
        public static string AdRewardedInterstitialKey = "";
        public static string AdsFbBannerKey = "";
        public static string AdColonyAppId = "";
        public static string AdColonyBannerZoneId = "";
    }
}
