namespace PlayTubeTv.Helpers.Models
{
    /// <summary>
    /// How a video is played, or why it is refused.
    /// </summary>
    public enum VideoEnumTypes
    {
        Normal, AgeRestricted, GeoBlocked, Youtube, Vimeo, DailyMotion, Ok, Twitch, Facebook
    }

    /// <summary>
    /// Which of the three YouTube link services the player asks.
    /// </summary>
    public enum NumberServerYoutube
    {
        Server1, Server2, Server3
    }

    public enum VolumeState
    {
        On, Off
    }
}
