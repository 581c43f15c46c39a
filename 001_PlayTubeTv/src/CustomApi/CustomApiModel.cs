/*
 * Copies the website URL and server key from InitializePlayTube, and the current user's access
 * token and id from UserDetails, once at construction; later changes to those sources do not reach
 * an existing instance.
 */
using PlayTubeClient;
using PlayTubeTv.Helpers.Models;
using PlayTubeTv.Helpers.Utils;

namespace PlayTubeTv.CustomApi
{
    public class CustomApiModel
    {
        public string WebsiteUrl { get; private set; }
        public string ServerKey { get; private set; } 

        public string UserId { get; private set; }
        public string AccessToken { get; private set; }

        public CustomApiModel()
        {
            try
            {
                WebsiteUrl = InitializePlayTube.WebsiteUrl;
                ServerKey = InitializePlayTube.ServerKey;

                AccessToken = UserDetails.AccessToken;
                UserId = UserDetails.UserId;

            }
            catch (System.Exception exception)
            {
                // A failure while reading the sources is reported and not rethrown, so any
                // property not yet assigned stays null.
                Methods.DisplayReportResultTrack(exception);
            }
        }
    }
}
