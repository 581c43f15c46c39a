using System.Collections.Generic;
using PlayTubeClient.Classes.Global;

namespace PlayTubeTv.Helpers.Models.Classes
{
    /// <summary>
    /// One Home row: its id, its kind and the videos of that kind.
    /// </summary>
    public class MainVideoClass
    {
        public int Id { get; set; }
        public ItemType Type { get; set; }
        public List<VideoDataObject> FeaturedVideoList { get; set; }
        public List<VideoDataObject> TopVideoList { get; set; }
        public List<VideoDataObject> LatestVideoList { get; set; }
        public List<VideoDataObject> FavVideoList { get; set; }
        public List<VideoDataObject> StockVideoList { get; set; }
    }
}
