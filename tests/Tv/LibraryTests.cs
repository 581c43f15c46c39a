using System.Linq;
using Android.Views;
using Android.Widget;
using PlayTubeClient.RestCalls;
using PlayTubeTv;
using PlayTubeTv.Ui.Activities.Tab;
using Tests.Support;
using Xunit;
using R = PlayTubeTv.Resource;

namespace Tests.Tv
{
    /// <summary>The Library tab: its sections as the settings allow them, and a section's videos.</summary>
    public class LibraryTests
    {
        [Theory]
        [InlineData(true, "Recently watched|Your videos|Watch later|Liked|Paid|PLAYLISTS")]
        [InlineData(false, "Your videos|Liked")]
        public void TheLibraryListsTheSectionsTheSettingsAllowAndASectionReportsItsRefusedVideos(bool allowAll, string sections)
        {
            // AppSettings is static and shared by other tests, so the four flags are saved here
            // and put back in finally.
            var allowed = (AppSettings.AllowRecentlyWatched, AppSettings.AllowWatchLater, AppSettings.AllowPaid, AppSettings.AllowPlayLists);
            (AppSettings.AllowRecentlyWatched, AppSettings.AllowWatchLater, AppSettings.AllowPaid, AppSettings.AllowPlayLists) = (allowAll, allowAll, allowAll, allowAll);
            try
            {
                using var app = new TvApp("Active");
                var main = Assert.IsType<TabbedMainActivity>(app.Top);
                // Five downs and a press open the Library tab, as in MainMenuTests.
                app.Keys(Enumerable.Repeat(Keycode.DpadDown, 5).Append(Keycode.DpadCenter).ToArray());

                var list = main.LibraryFragment.View.FindViewById<ViewGroup>(R.Id.gridView);
                var names = list.Children.Select(item => item.FindViewById<TextView>(R.Id.title).Text);
                Assert.Equal(sections, string.Join("|", names));

                app.Click("Liked");
                // The expected toast comes from calling the same request directly, so the test
                // follows its refusal text. Liked is listed in both cases, so the click always
                // finds it.
                Assert.Contains("[toast] " + RequestsAsync.Video.GetLikedVideosAsync("10", "0").Result.Item2, app.Output);
            }
            finally
            {
                (AppSettings.AllowRecentlyWatched, AppSettings.AllowWatchLater, AppSettings.AllowPaid, AppSettings.AllowPlayLists) = allowed;
            }
        }
    }
}
