/*
 * Holds a deserialized API reply that carries the usual status, version and success-type fields,
 * plus a list of article records read from the data key.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace PlayTubeClient.Classes.Global
{
    public class GetUsersArticlesObject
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

        /// <summary>
        /// Stays null when the reply has no data key or sends null there, because ignored nulls
        /// skip the setter, so callers should check it before iterating.
        /// </summary>
        private List<ArticleDataObject> articleList;
        [JsonProperty("data", NullValueHandling = NullValueHandling.Ignore)]
        public List<ArticleDataObject> ArticleList
        {
            get => articleList;
            set => articleList = value;
        }
         
        #endregion
    }
}
