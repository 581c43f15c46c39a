/*
 * Maps a video details reply. Its "data" object carries the video's own fields, inherited from
 * VideoDataObject, plus suggested videos and an ad slot. The ad slot can arrive as a JSON object
 * or as an array, so it is held in VideoAdUnion and read and written by VideoAdUnionConverter,
 * which is attached through the property attribute. JsonSettingsProvider bundles that converter
 * with date handling.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Decoding;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using PlayTubeClient.Classes.Global;
using Protection;

namespace PlayTubeClient.Classes.Video
{
    public class GetVideosDetailsObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }
        [JsonProperty("api_version", NullValueHandling = NullValueHandling.Ignore)]
        public string Version { get; set; }
        [JsonProperty("data", NullValueHandling = NullValueHandling.Ignore)]
        public Data DataResult { get; set; }

        /// <summary>
        /// Inherits every VideoDataObject mapping, so the details reply parses as one video record
        /// with two extra keys.
        /// </summary>
        public class Data : VideoDataObject
        {
            [JsonProperty("suggested_videos", NullValueHandling = NullValueHandling.Ignore)]
            public List<VideoDataObject> SuggestedVideos { get; set; }

            [JsonProperty("video_ad", NullValueHandling = NullValueHandling.Ignore)]
            [JsonConverter(typeof(VideoAdUnionConverter))]
            public VideoAdUnion VideoAd { get; set; }
        }

        /// <summary>
        /// Holds one of the two shapes of "video_ad". A default value has both fields null, and the
        /// implicit operators let a list or an ad object be assigned directly.
        /// </summary>
        public struct VideoAdUnion
        {
            public List<object> AnythingArray;
            public VideoAdDataObject VideoAdClass;

            public static implicit operator VideoAdUnion(List<object> anythingArray) => new VideoAdUnion { AnythingArray = anythingArray };
            public static implicit operator VideoAdUnion(VideoAdDataObject videoAdClass) => new VideoAdUnion { VideoAdClass = videoAdClass };
        }

        internal class VideoAdUnionConverter : JsonConverter
        {
            public override bool CanConvert(Type t) => t == typeof(VideoAdUnion) || t == typeof(VideoAdUnion?);

            public override object ReadJson(JsonReader reader, Type t, object existingValue, JsonSerializer serializer)
            {
                // The token kind decides the shape: an object fills VideoAdClass, an array fills
                // AnythingArray, and the other field stays null.
                switch (reader.TokenType)
                {
                    case JsonToken.StartObject:
                        return new VideoAdUnion { VideoAdClass = serializer.Deserialize<VideoAdDataObject>(reader) };
                    case JsonToken.StartArray:
                        return new VideoAdUnion { AnythingArray = serializer.Deserialize<List<object>>(reader) };
                }
                // Strings, numbers, booleans and any other token kind end here in an exception
                // whose message is read from resources.
                throw new Exception(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(99426), 61724));
            }

            public override void WriteJson(JsonWriter writer, object untypedValue, JsonSerializer serializer)
            {
                var value = (VideoAdUnion)untypedValue;
                // The array is checked first, so it wins when both fields are set. Otherwise the
                // output mirrors whichever shape was read.
                if (value.AnythingArray != null)
                {
                    serializer.Serialize(writer, value.AnythingArray);
                    return;
                }
                if (value.VideoAdClass != null)
                {
                    serializer.Serialize(writer, value.VideoAdClass);
                    return;
                }
                // A union with neither field set, such as the struct's default value, cannot be
                // written and throws.
                throw new Exception(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(99498), 57385));
            }
            public static readonly VideoAdUnionConverter Singleton = new VideoAdUnionConverter();
        }

        internal static class JsonSettingsProvider
        {
            /// <summary>
            /// These settings only apply when passed to a serializer call. Metadata keys get no
            /// special treatment, and date strings are not auto-parsed. The ISO converter takes
            /// timestamps without an offset as UTC.
            /// </summary>
            public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
            {
                MetadataPropertyHandling = MetadataPropertyHandling.Ignore,
                DateParseHandling = DateParseHandling.None,
                Converters =
                {
                    VideoAdUnionConverter.Singleton,
                    new IsoDateTimeConverter
                    {
                        DateTimeStyles = DateTimeStyles.AssumeUniversal
                    }
                },
            };
        }
    }
}
