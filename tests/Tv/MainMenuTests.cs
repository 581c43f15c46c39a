using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Views;
using AndroidX.Fragment.App;
using PlayTubeClient.RestCalls;
using PlayTubeTv.Helpers.Models;
using PlayTubeTv.SQLite;
using PlayTubeTv.Ui.Activities.Auth;
using PlayTubeTv.Ui.Activities.Options;
using PlayTubeTv.Ui.Activities.Tab;
using Tests.Support;
using Xunit;

namespace Tests.Tv
{
    /// <summary>The main screen of a signed-in user: its tabs, Help, log out and double back to exit.</summary>
    public class MainMenuTests
    {
        /// <summary>
        /// Builds the expected toast from the request's own answer; Result blocks until the call
        /// ends.
        /// </summary>
        private static string Refusal(Task<(int, object)> call) => "[toast] " + call.Result.Item2;

        private static ViewGroup Content(TabbedMainActivity main) => main.FindViewById<ViewGroup>(PlayTubeTv.Resource.Id.navigationFragmentMain);

        [Fact]
        public void ASavedActiveLoginReachesTheHomeTabWhoseVideoRequestIsReportedAsNotLicensed()
        {
            using var app = new TvApp("Active");
            var main = Assert.IsType<TabbedMainActivity>(app.Top);

            Assert.Same(main.HomeFragment.View, Content(main).GetChildAt(0));
            Assert.Contains(Refusal(RequestsAsync.Video.GetVideosAsync()), app.Output);
        }

        /// <summary>
        /// Each row gives the DpadDown presses that reach the tab, its name, the fragment it must
        /// show and the request whose refusal it must toast.
        /// </summary>
        public static IEnumerable<object[]> Tabs => new[]
        {
            new object[] { 2, "Trending", (Func<TabbedMainActivity, Fragment>)(m => m.TrendingFragment), (Func<Task<(int, object)>>)(() => RequestsAsync.Video.GetTrendingVideosAsync("0", "20")) },
            new object[] { 3, "Movies", (Func<TabbedMainActivity, Fragment>)(m => m.MoviesFragment), (Func<Task<(int, object)>>)(() => RequestsAsync.Video.GetMoviesAsync("10", "0")) },
            new object[] { 4, "Subscriptions", (Func<TabbedMainActivity, Fragment>)(m => m.SubscriptionsFragment), (Func<Task<(int, object)>>)(() => RequestsAsync.Video.GetSubscriptionsVideosOrChannelAsync("1", "0", "20")) },
            new object[] { 5, "Library", (Func<TabbedMainActivity, Fragment>)(m => m.LibraryFragment), (Func<Task<(int, object)>>)(() => RequestsAsync.Video.GetHistoryVideosAsync("10", "0")) },
        };

        [Theory]
        [MemberData(nameof(Tabs))]
        public void EachTabOfTheMenuShowsItsSectionWhoseRequestIsReportedAsNotLicensed(int downs, string name, Func<TabbedMainActivity, Fragment> section, Func<Task<(int, object)>> request)
        {
            using var app = new TvApp("Active");
            var main = Assert.IsType<TabbedMainActivity>(app.Top);
            app.Keys(Enumerable.Repeat(Keycode.DpadDown, downs).Append(Keycode.DpadCenter).ToArray());

            Assert.Equal(name, main.CurrentSelectedFragment);
            Assert.Same(section(main).View, Content(main).GetChildAt(0));
            Assert.Contains(Refusal(request()), app.Output);
        }

        [Fact]
        public void TheOpenedMenuOffersHelpInTheBrowserAndLogOutThatForgetsTheSavedLogin()
        {
            using var app = new TvApp("Active");
            var main = Assert.IsType<TabbedMainActivity>(app.Top);
            // The menu is opened first so the keys move within it; six downs and a press choose
            // Help.
            app.Run(() => main.NavMenuToggle(true));
            app.Keys(Enumerable.Repeat(Keycode.DpadDown, 6).Append(Keycode.DpadCenter).ToArray());
            // Single fails unless exactly one intent was written, and that intent must carry the
            // contact page.
            Assert.Contains("/contact-us", app.Output.Split('\n').Single(l => l.StartsWith("[intent]")));

            app.Run(() => main.NavMenuToggle(true));
            app.Keys(Keycode.DpadDown, Keycode.DpadCenter);
            Assert.IsType<OptionsActivity>(app.Top);
            // Log out asks first; only the Yes answer goes on.
            app.Click(main.GetString(PlayTubeTv.Resource.String.Lbl_Yes));

            Assert.IsType<FirstActivity>(app.Top);
            // The saved login must be gone from the database, not just hidden.
            Assert.Null(new SqLiteDatabase().Get_data_Login_Credentials());
            Assert.False(UserDetails.IsLogin);
        }

        [Fact]
        public void BackOnceWarnsAndBackTwiceLeavesTheApp()
        {
            using var app = new TvApp("Active");
            var main = Assert.IsType<TabbedMainActivity>(app.Top);
            // The first Back only warns and keeps the activity on top; the second leaves, so no
            // activity is on top.
            app.Keys(Keycode.Back);
            Assert.Same(main, app.Top);
            Assert.Contains("[toast] " + main.GetString(PlayTubeTv.Resource.String.press_again_exit), app.Output);

            app.Keys(Keycode.Back);
            Assert.Null(app.Top);
        }
    }
}
