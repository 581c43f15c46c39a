using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;

namespace PlayTubeClient.Serialization.Converters
{
    /// <summary>
    /// Reads and writes OwnerUnion: an object is the owner's record, an array is kept as it is.
    /// </summary>
    public class OwnerUnionConverter : JsonConverter
    {
        /// <summary>
        /// OwnerUnion is a struct, so its nullable form is a separate type and both forms are
        /// claimed here.
        /// </summary>
        public override bool CanConvert(Type t) => t == typeof(OwnerUnion) || t == typeof(OwnerUnion?);

        public override object ReadJson(JsonReader reader, Type t, object existingValue, JsonSerializer serializer)
        {
            // Any other token throws, including a JSON null read into OwnerUnion?.
            switch (reader.TokenType)
            {
                case JsonToken.StartObject:
                    return new OwnerUnion { OwnerClass = serializer.Deserialize<UserDataObject>(reader) };
                case JsonToken.StartArray:
                    return new OwnerUnion { AnythingArray = serializer.Deserialize<List<object>>(reader) };
            }
            throw new JsonSerializationException("Cannot unmarshal type OwnerUnion");
        }

        public override void WriteJson(JsonWriter writer, object untypedValue, JsonSerializer serializer)
        {
            var value = (OwnerUnion)untypedValue;
            // The array is checked first, so if both members are set only the array is written.
            if (value.AnythingArray != null)
            {
                serializer.Serialize(writer, value.AnythingArray);
                return;
            }
            if (value.OwnerClass != null)
            {
                serializer.Serialize(writer, value.OwnerClass);
                return;
            }
            // A default OwnerUnion, with neither member set, cannot be written.
            throw new JsonSerializationException("Cannot marshal type OwnerUnion");
        }
    }
}
