/*
 * Maps one notification entry read from JSON, linking the user data and video records it refers to
 * with a title, link, time and icon; its keys are upper-case, unlike the snake_case keys of the
 * reply types beside it.
 */
using Newtonsoft.Json;

namespace PlayTubeClient.Classes.Global
{
    public class NotificationDataObject
    {
        #region Json Elements

        private int id;
        [JsonProperty("ID", NullValueHandling = NullValueHandling.Ignore)]
        public int Id
        {
            get => id;
            set => id = value;
        }

        /// <summary>
        /// The nested user and video objects are deserialized as their own types and stay null when
        /// the entry lacks them or sends null.
        /// </summary>
        private UserDataObject userData;
        [JsonProperty("USER_DATA", NullValueHandling = NullValueHandling.Ignore)]
        public UserDataObject UserData
        {
            get => userData;
            set => userData = value;
        }

        private VideoDataObject video;
        [JsonProperty("VIDEO", NullValueHandling = NullValueHandling.Ignore)]
        public VideoDataObject Video
        {
            get => video;
            set => video = value;
        }

        private string title;
        [JsonProperty("TITLE", NullValueHandling = NullValueHandling.Ignore)]
        public string Title
        {
            get => title;
            set => title = value;
        }

        private string url;
        [JsonProperty("URL", NullValueHandling = NullValueHandling.Ignore)]
        public string Url
        {
            get => url;
            set => url = value;
        }

        /// <summary>
        /// Time is kept as the raw string from the reply, and no parsing into a date happens here.
        /// </summary>
        private string time;
        [JsonProperty("TIME", NullValueHandling = NullValueHandling.Ignore)]
        public string Time
        {
            get => time;
            set => time = value;
        }

        private string icon;
        [JsonProperty("ICON", NullValueHandling = NullValueHandling.Ignore)]
        public string Icon
        {
            get => icon;
            set => icon = value;
        }

        #endregion
    }
}
