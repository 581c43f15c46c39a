using System.Collections.Generic;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;

namespace PlayTubeClient.Classes.Video
{
    /// <summary>The watch-later list.</summary>
    public class WatchLaterVideosListObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        [JsonProperty("data", NullValueHandling = NullValueHandling.Ignore)]
        public List<DataWatchLaterVideos> Data { get; set; }
    }

    /// <summary>One watch-later entry. It derives from Java.Lang.Object because the app hands it to Leanback adapters.</summary>
    public class DataWatchLaterVideos : Java.Lang.Object
    {
        [JsonProperty("video_id", NullValueHandling = NullValueHandling.Ignore)]
        public string VideoId { get; set; }

        [JsonProperty("video", NullValueHandling = NullValueHandling.Ignore)]
        public VideoUnion? Videos { get; set; }

        /// <summary>The entry's video, read from an object; the site sends an empty array when it has none.</summary>
        [JsonConverter(typeof(VideoUnionConverter))]
        public struct VideoUnion
        {
            public VideoDataObject VideoClass;
        }

        private class VideoUnionConverter : JsonConverter
        {
            public override bool CanConvert(System.Type t) => t == typeof(VideoUnion) || t == typeof(VideoUnion?);

            public override object ReadJson(JsonReader reader, System.Type t, object existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.StartObject)
                    return new VideoUnion { VideoClass = serializer.Deserialize<VideoDataObject>(reader) };
                reader.Skip();
                return new VideoUnion();
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => serializer.Serialize(writer, ((VideoUnion)value).VideoClass);
        }
    }
}
