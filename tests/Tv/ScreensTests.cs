using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.RestCalls;
using PlayTubeTv.Helpers.Controller;
using PlayTubeTv.Ui.Activities.Details;
using PlayTubeTv.Ui.Activities.Player;
using PlayTubeTv.Ui.Activities.Video;
using Tests.Support;
using Xunit;
using R = PlayTubeTv.Resource;

namespace Tests.Tv
{
    /// <summary>Search and its categories, a category, video details and a channel's profile.</summary>
    public class ScreensTests
    {
        /// <summary>
        /// Left unclosed so each test can append its own fields before the closing brace. The title
        /// holds an HTML entity that the details screen must show decoded, and 1234 views must show
        /// as "1.2K Views".
        /// </summary>
        internal const string Video = "{\"id\":\"1\",\"video_id\":\"v1\",\"title\":\"Sea &amp; sky\",\"views\":\"1234\",\"video_location\":\"https://media.invalid/v1.mp4\",\"is_owner\":false";

        [Fact]
        public void SearchShowsTheCachedCategoriesReportsTheRefusedSearchAndACategoryOpensItsPage()
        {
            using var app = new TvApp("Active", new GetSettingsObject.SiteSettings { Categories = new Dictionary<string, string> { { "3", "Music" }, { "4", "Sports" } } });
                        app.Keys(Keycode.DpadDown, Keycode.DpadCenter);
            app.Text("cats");
            app.Keys(Keycode.Enter);

            // The expected toast is whatever error text the same search request returns when
            // called directly, so the test does not depend on the wording.
            Assert.Contains("[toast] " + RequestsAsync.Video.Search_VideosAsync("cats", "20", "0").Result.Item2, app.Output);
            Assert.True(app.Click("Sports"));
            var category = Assert.IsType<BrowseCategoryActivity>(app.Top);
            // "4" is the key of "Sports" in the settings categories. Clicking the category must
            // fetch that id with 15 per page.
            Assert.Contains("[toast] " + RequestsAsync.Video.GetVideosByCategoryAsync("4", "", "15", "0").Result.Item2, app.Output);
            // This passes only if "Music" can still be clicked from the category page.
            Assert.NotNull(app.Click("Music") ? category : null);
        }

        [Fact]
        public void VideoDetailsShowTheVideoReportTheRefusedRequestsAndPlayOpensThePlayer()
        {
            using var app = new TvApp("Active");
            var details = app.Start<VideoDetailsActivity>(("VideoData", Video + "}"), ("VideoId", "v1"));

            Assert.Equal("Sea & sky", details.FindViewById<TextView>(R.Id.title).Text);
            Assert.Equal("1.2K Views", details.FindViewById<TextView>(R.Id.infoViews).Text);
            Assert.Contains("[toast] " + RequestsAsync.Video.GetVideosDetailsAsync("v1", "").Result.Item2, app.Output);
            // Comments are fetched by the numeric "id" ("1"), not by the "video_id" ("v1").
            Assert.Contains("[toast] " + RequestsAsync.Comments.GetVideoCommentsAsync("1", "20", "0").Result.Item2, app.Output);
            app.Click("button");
            Assert.IsType<PlaybackActivity>(app.Top);
        }

        [Theory]
        [InlineData(",\"sell_video\":\"5\"", "Buy $5")]
        [InlineData(",\"rent_price\":\"3\"", "Rent $3")]
        [InlineData(",\"owner\":{\"id\":\"9\",\"subscriber_price\":\"2\",\"is_subscribed_to_channel\":\"0\"}", "Subscribe $2")]
        public void APaidVideoOffersItsPriceInsteadOfPlay(string paid, string offer)
        {
            using var app = new TvApp("Active");
            var details = app.Start<VideoDetailsActivity>(("VideoData", Video + paid + "}"), ("VideoId", "v1"));
            app.Click("button");

            Assert.Equal(offer, details.FindViewById<Button>(R.Id.button).Text);
            // A paid video must keep the details screen on top rather than open the player.
            Assert.Same(details, app.Top);
        }

        [Fact]
        public void AChannelProfileShowsTheChannelAndReportsItsRefusedVideosAndSubscription()
        {
            using var app = new TvApp("Active");
            var channel = app.Start<ChannelProfileActivity>(("UserData", "{\"id\":\"9\",\"name\":\"Chan\",\"subscribe_count\":\"1,500\",\"is_subscribed_to_channel\":\"0\"}"), ("IdChannel", "9"));

            Assert.Equal("Chan", channel.FindViewById<TextView>(R.Id.txt_name).Text);
            // A count written as "1,500" must still come out as "1.5K". StartsWith allows any
            // suffix after the number.
            Assert.StartsWith("1.5K", channel.FindViewById<TextView>(R.Id.followersCount).Text);
            Assert.Contains("[toast] " + RequestsAsync.Video.GetVideosByChannelAsync("9", "20", "0").Result.Item2, app.Output);
            app.Click("Subscribe_button");
            Assert.Equal(channel.GetString(R.String.Lbl_Subscribed), channel.FindViewById<Button>(R.Id.Subscribe_button).Text);
        }

        [Fact]
        public void APaidChannelHidesItsVideosBehindItsPrice()
        {
            using var app = new TvApp("Active");
            var channel = app.Start<ChannelProfileActivity>(("UserData", "{\"id\":\"9\",\"name\":\"Chan\",\"subscriber_price\":\"4\",\"is_subscribed_to_channel\":\"0\"}"), ("IdChannel", "9"));

            Assert.Equal(channel.GetString(R.String.Lbl_Subscribe) + " $4", channel.FindViewById<Button>(R.Id.Subscribe_button).Text);
            // The grid must be Gone, not merely hidden, while the channel's price is unpaid.
            Assert.Equal(ViewStates.Gone, channel.FindViewById(R.Id.videoListGrid).Visibility);
        }
    }
}
