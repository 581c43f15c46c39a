namespace PlayTubeTv.Helpers.Models
{
    /// <summary>
    /// Player options: interactive media ads and the address of their ad tag (none is set).
    /// </summary>
    public static class PlayerSettings
    {
        public static bool ShowInteractiveMediaAds = false;

        public static Android.Net.Uri ImAdsUri = Android.Net.Uri.Parse("");
    }
}
