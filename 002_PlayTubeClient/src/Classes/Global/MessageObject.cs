/*
 * Maps the plainest API reply shape, a status, version, success type and message, each read from
 * its snake_case JSON key into a string.
 */
using Newtonsoft.Json;

namespace PlayTubeClient.Classes.Global
{
    public class MessageObject
    {
        #region Json Elements

        /// <summary>
        /// Null values are ignored, so a reply that omits api_status or sends it as null leaves
        /// Status null, and any check on it should allow for null.
        /// </summary>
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

        #endregion
    }
}
