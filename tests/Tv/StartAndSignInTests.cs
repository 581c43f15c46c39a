using System;
using Android.App;
using Diagnostics;
using PlayTubeClient.RestCalls;
using PlayTubeTv.Helpers.Models;
using PlayTubeTv.Ui.Activities.Auth;
using PlayTubeTv.Ui.Activities.Options;
using PlayTubeTv.Ui.Activities.Tab;
using Tests.Support;
using Xunit;

namespace Tests.Tv
{
    /// <summary>Launch and route, sign in, and the two-factor code.</summary>
    public class StartAndSignInTests
    {
        /// <summary>
        /// "Pending" still opens the main screen but leaves the user signed out. A missing or
        /// "Blocked" status goes back to the first screen.
        /// </summary>
        [Theory]
        [InlineData(null, typeof(FirstActivity), false)]
        [InlineData("Active", typeof(TabbedMainActivity), true)]
        [InlineData("Pending", typeof(TabbedMainActivity), false)]
        [InlineData("Blocked", typeof(FirstActivity), false)]
        public void TheLauncherRoutesBySavedLoginStatusAfterTheRefusedLicenceIsReported(string savedStatus, Type screen, bool signedIn)
        {
            using var app = new TvApp(savedStatus);

            Assert.IsType(screen, app.Top);
            Assert.Equal(signedIn, UserDetails.IsLogin);
            Assert.False(SessionHelper.BillingState.IsLicensed);
            // The licence refusal is reported on every launch, whatever the saved status.
            Assert.Contains("Exception: res_1088", app.Output);
        }

        [Fact]
        public void SigningInNeedsBothFieldsAndThenReportsTheRefusedLoginRequest()
        {
            using var app = new TvApp();
            var first = Assert.IsType<FirstActivity>(app.Top);
            app.Click("Sign in");
            // With both fields empty, a dialog appears instead of a login request.
            Assert.Equal(first.GetString(PlayTubeTv.Resource.String.Lbl_Error_Login), AlertDialog.Last.Message);

            app.Text("viewer");
            // Focus moves down twice to the password field before typing.
            app.Keys(Android.Views.Keycode.DpadDown, Android.Views.Keycode.DpadDown);
            app.Text("secret");
            app.Click("Sign in");

            var (_, refusal) = RequestsAsync.Auth.RequestLoginAsync("viewer", "secret", "").Result;
            Assert.Contains("[toast] " + refusal, app.Output);
            // A refused login keeps the first screen on top and leaves the user signed out.
            Assert.Same(first, app.Top);
            Assert.False(UserDetails.IsLogin);
        }

        [Fact]
        public void TheTwoFactorCodeIsRequiredAndItsCheckIsReportedAsRefused()
        {
            using var app = new TvApp();
            var options = app.Start<OptionsActivity>(("TypeDialog", "VerificationCode"));
            var label = options.GetString(PlayTubeTv.Resource.String.Lbl_Verification);
            app.Click(label);
            // An empty code shows the error dialog instead of sending the check.
            Assert.Equal(options.GetString(PlayTubeTv.Resource.String.Lbl_Verification_Code_error), AlertDialog.Last.Message);

            app.Text("123456");
            app.Click(label);

            var (_, refusal) = RequestsAsync.Auth.TwoFactorAsync("123456", "").Result;
            Assert.Contains("[toast] " + refusal, app.Output);
            Assert.Same(options, app.Top);
        }
    }
}
