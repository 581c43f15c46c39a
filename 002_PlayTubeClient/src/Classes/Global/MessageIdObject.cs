/*
 * Maps an API reply that reports a status, version, success type and a message, along with the
 * integer id of the record the reply refers to.
 */
using Newtonsoft.Json;

namespace PlayTubeClient.Classes.Global
{
    public class MessageIdObject
    {
        #region Json Elements

        private string status;
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status
        {
            get => status;
            set => status = value;
        }

        private string version;
        [JsonProperty("api_version", NullValueHandling = NullValueHandling.Ignore)]
        public string Version
        {
            get => version;
            set => version = value;
        }

        private string successType;
        [JsonProperty("success_type", NullValueHandling = NullValueHandling.Ignore)]
        public string SuccessType
        {
            get => successType;
            set => successType = value;
        }

        private string message;
        [JsonProperty("message", NullValueHandling = NullValueHandling.Ignore)]
        public string Message
        {
            get => message;
            set => message = value;
        }

        /// <summary>
        /// Because this is an int, it defaults to 0, and with null values ignored a null or missing
        /// id key leaves it at 0 rather than failing conversion, so 0 cannot be told apart from an
        /// absent id.
        /// </summary>
        private int id;
        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public int Id
        {
            get => id;
            set => id = value;
        }

        #endregion
    }
}
