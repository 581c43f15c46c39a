using System;
using Decoding;
using Diagnostics;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using Protection;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Global
        {
            /// <summary>A hidden string: the runtime's entry index read with key.</summary>
            private static string GetStr(int index, int key) => StringDecoder.Decrypt(ResourceStringReader.GetResourceString(index), key);
        }

        public static partial class Video
        {
            /// <summary>Reads a delete reply: MessageObject when its status is "200", else the server's error.</summary>
            private static readonly Func<string, (int, object)> ReadDeleteReply = json =>
            {
                var data = JsonConvert.DeserializeObject<MessageObject>(json);
                return data?.Status == "200" ? (200, data) : (400, JsonConvert.DeserializeObject<ErrorObject>(json));
            };

            /// <summary>Reads a reply that came with HTTP 200; code tags the log entry of one that cannot be read.</summary>
            private static (int, object) ReadReply(string json, Func<string, (int, object)> load, int code)
            {
                try
                {
                    return load(json);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, nameof(ReadReply), "", code);
                    return (404, e.Message);
                }
            }

            /// <summary>Logs a reply that came with another HTTP status under name, then reads it.</summary>
            private static (int, object) LogAndReadReply(string json, Func<string, (int, object)> load, string name)
            {
                SessionHelper.LogException(new Exception(json), name);
                return ReadReply(json, load, 0);
            }
        }

        public static partial class Payment
        {
            /// <summary>The purchase type of the in-app calls.</summary>
            private const string IapType = "google_play";
        }
    }
}
