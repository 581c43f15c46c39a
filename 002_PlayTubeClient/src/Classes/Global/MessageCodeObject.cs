/*
 * Maps an API reply that reports a status, version, success type, a readable message and a code;
 * every property simply passes through to its backing field, and a missing or null key leaves that
 * field at its default.
 */
using Newtonsoft.Json;

namespace PlayTubeClient.Classes.Global
{
    public class MessageCodeObject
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
        /// The code is kept as a string, so it is read as text rather than parsed as a number, and
        /// a missing or null code key leaves it null.
        /// </summary>
        private string code;
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code
        {
            get => code;
            set => code = value;
        }

        #endregion
    }
}
