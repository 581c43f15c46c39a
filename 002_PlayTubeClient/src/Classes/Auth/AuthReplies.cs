using System.Collections.Generic;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;

namespace PlayTubeClient.Classes.Auth
{
    /// <summary>A two-factor check's reply: the session it opens.</summary>
    public class AuthTwoFactorObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        [JsonProperty("data", NullValueHandling = NullValueHandling.Ignore)]
        public AuthTwoFactor Data { get; set; }
    }

    public class AuthTwoFactor
    {
        [JsonProperty("session_id", NullValueHandling = NullValueHandling.Ignore)]
        public string SessionId { get; set; }

        [JsonProperty("user_id", NullValueHandling = NullValueHandling.Ignore)]
        public string UserId { get; set; }

        [JsonProperty("cookie", NullValueHandling = NullValueHandling.Ignore)]
        public string Cookie { get; set; }
    }

    public class ResetPasswordObject
    {
        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }
    }

    public class ErrorsGoogleObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }
    }

    /// <summary>A user record of a linked social site, with the lists that GetAccessToken empties.</summary>
    public class WoWonderUserDataObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public int Status { get; set; }

        [JsonProperty("family", NullValueHandling = NullValueHandling.Ignore)]
        public List<FamilyObject> Family { get; set; }

        [JsonProperty("followers", NullValueHandling = NullValueHandling.Ignore)]
        public List<UserDataObject> Followers { get; set; }

        [JsonProperty("following", NullValueHandling = NullValueHandling.Ignore)]
        public List<UserDataObject> Following { get; set; }

        [JsonProperty("joined_groups", NullValueHandling = NullValueHandling.Ignore)]
        public List<GroupClass> JoinedGroups { get; set; }

        [JsonProperty("liked_pages", NullValueHandling = NullValueHandling.Ignore)]
        public List<PageClass> LikedPages { get; set; }
    }

    public class WoWonderErrorObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }
    }

    public class FamilyObject { }

    public class GroupClass { }

    public class PageClass { }
}
