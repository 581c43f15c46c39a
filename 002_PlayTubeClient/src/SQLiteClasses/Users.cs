using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;

namespace PlayTubeClient.SQLiteClasses
{
    /// <summary>The local store of the signed-in user's record.</summary>
    public static class Users
    {
        public static UserDataObject MyProUser { get; private set; }

        /// <summary>Keeps the record of a user who became pro, in place of the one kept before.</summary>
        public static void InsertOrReplace_MyProUser(UserDataObject user)
        {
            MyProUser = user;
        }
    }

    public static class Method
    {
        public static class Api
        {
            /// <summary>Sent with the payment calls: the site answers with the images of the user's record.</summary>
            public const string LoadImagesApi = "1";
        }
    }

    /// <summary>The replies of the PayStack calls.</summary>
    public static class ClassPayStackTrasaction
    {
        public class InitializePayStakObject
        {
            [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
            public string api_status { get; set; }
        }

        public class PaystackTransactionObject
        {
            [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
            public string api_status { get; set; }
        }
    }
}
