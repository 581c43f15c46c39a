/*
 * Declares the account, channel, billing and session operations of the Global REST group as
 * partial method signatures, with their bodies defined elsewhere in the partial class. Each
 * returns a status code paired with an untyped result, which callers must inspect before casting.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PlayTubeClient.RestCalls;

public static partial class RequestsAsync
{
    public static partial class Global
    {
        public static partial Task<(int APIStatus, object APIResult)> GetChannelInfoAsync(string channelId);

        public static partial Task<(int APIStatus, object APIResult)> UpdateUserDataGeneralAsync(Dictionary<string, string> settings);

        /// <summary>
        /// The type argument is optional; omitting it sends an empty string.
        /// </summary>
        public static partial Task<(int APIStatus, object APIResult)> AddSubscribeToChannelAsync(string channelId, string type = "");

        public static partial Task<(int APIStatus, object APIResult)> UpdateUserDataImageAsync(string path, string imageType);

        public static partial Task<(int APIStatus, object APIResult)> MonetizationAsync(string amount, string email);

        /// <summary>
        /// Takes the first name, last name, message and an image path together as one verification
        /// submission.
        /// </summary>
        public static partial Task<(int APIStatus, object APIResult)> VerificationAsync(string firstName, string lastName, string message, string pathImage);

        public static partial Task<(int APIStatus, object APIResult)> UpdateLangAsync(string lang);

        public static partial Task<(int APIStatus, object APIResult)> GetBlocksAsync();

        public static partial Task<(int APIStatus, object APIResult)> BlockUnBlockUserAsync(string id);

        public static partial Task<(int APIStatus, object APIResult)> BuyVideoAsync(string id);

        public static partial Task<(int APIStatus, object APIResult)> UpgradeAsync();

        public static partial Task<(int APIStatus, object APIResult)> GetSessionsAsync();

        public static partial Task<(int APIStatus, object APIResult)> DeleteSessionsAsync(string id);
    }
}
