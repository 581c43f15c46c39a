namespace PlayTubeTv
{
    /// <summary>The app's plain settings.</summary>
    public static class AppSettings
    {
        /// <summary>The language of the site's answers.</summary>
        public static string Lang = "en";
    }
}
