using System;
using System.Threading.Tasks;
using Diagnostics;
using InAppBilling.AppCore;
using Network;
using PlayTubeClient;
using Protection;
using Tests.Support;
using Xunit;

namespace Tests.Client
{
    public class LicenceTests
    {
        [Fact]
        public async Task InitializeWithoutAKeyLeavesTheLicenceRefusedAndCallsAnswerNotLicensed()
        {
            // The key-less data must leave no licence, no site address and no shared client.
            var errors = PostedWork.Run(() => InitializePlayTube.Initialize("licence-data-without-key", "com.playtube.tv", true));

            // Initialize reports its refusal by throwing from its async void body.
            Assert.Single(errors);
            Assert.False(SessionHelper.BillingState.IsLicensed);
            Assert.Null(InitializePlayTube.WebsiteUrl);
            Assert.Null(HttpClientProvider.GetSharedClient());

            var (status, result) = await Current.GetSettingsAsync();
            Assert.Equal(404, status);
            Assert.Equal(ResourceStringReader.GetResourceString(0), result);
        }

        [Fact]
        public async Task DdRefusesLicenceDataWithoutAKeyAndLeavesTheSession()
        {
            // Empty values first, so the asserts below show Dd left the session untouched.
            SessionInfo.Js = "";
            SessionInfo.Ps = "";

            Assert.Equal((null, false), await new SessionInfo().Dd("licence-data-without-key", "com.playtube.tv"));
            Assert.Equal("", SessionInfo.Js);
            Assert.Equal("", SessionInfo.Ps);
        }

        [Fact]
        public void RestoreBillingStateWithNoStoredLicenceClearsTheSessionAndThrows()
        {
            // Values set first, so the asserts below show the failed restore cleared them.
            SessionInfo.Js = "https://example.invalid|key";
            SessionInfo.Ps = "token";

            Assert.Throws<ArgumentNullException>(SessionHelper.RestoreBillingState);

            Assert.Equal("", SessionInfo.Js);
            Assert.Equal("", SessionInfo.Ps);
            Assert.False(SessionHelper.BillingState.IsLicensed);
        }
    }
}
