namespace PlayTubeTv.Helpers.Models
{
    /// <summary>
    /// What a Home row, a library entry or a category list entry holds.
    /// </summary>
    public enum ItemType
    {
        FeaturedVideos, TopVideos, LatestVideos, FavVideos, StockVideos, Category, Channel, Playlist, Section, Library
    }
}
