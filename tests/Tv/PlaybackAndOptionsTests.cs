using Android.Views;
using Android.Widget;
using Com.Google.Android.Exoplayer2;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.RestCalls;
using PlayTubeTv;
using PlayTubeTv.Helpers.Models;
using PlayTubeTv.Ui.Activities.Options;
using PlayTubeTv.Ui.Activities.Player;
using Tests.Support;
using Xunit;
using R = PlayTubeTv.Resource;

namespace Tests.Tv
{
    /// <summary>Playback and its controls, pre-roll ads, and the speed and add-to options.</summary>
    public class PlaybackAndOptionsTests
    {
        /// <summary>
        /// Play closes the JSON with "}", so ScreensTests.Video must be an object without its
        /// closing brace, and extra must start with a comma.
        /// </summary>
        private static PlaybackActivity Play(TvApp app, string extra = "") =>
            app.Start<PlaybackActivity>(("VideoData", ScreensTests.Video + extra + "}"), ("VideoId", "v1"));

        [Fact]
        public void PlaybackPlaysTheVideoAndItsControlsMuteLikeAndGoBackAndOnThroughTheHistoryAndQueue()
        {
            using var app = new TvApp("Active");
            // A history entry and a queued entry are added before playing, so exo_prev and
            // exo_next have a video to go to.
            ListUtils.PlayHistoryList.Add(new VideoDataObject { Id = "0", VideoId = "v0", Title = "Earlier", VideoLocation = "https://media.invalid/v0.mp4" });
            ListUtils.ArrayListPlay.Add(new VideoDataObject { Id = "2", VideoId = "v2", Title = "Second", VideoLocation = "https://media.invalid/v2.m3u8" });
            var player = Play(app).VideoActionsController;
            Assert.Equal(IPlayer.StateReady, player.VideoPlayer.PlaybackState);
            Assert.True(player.VideoPlayer.PlayWhenReady);

            app.Keys(Keycode.DpadUp);
            app.Click("btnVolume");
            // Mute must set the volume to exactly 0.
            Assert.Equal(0f, player.VideoPlayer.Volume);
            app.Click("btnLike");
            Assert.Contains("[toast] " + app.Top.GetString(R.String.Lbl_Liked), app.Output);

            app.Click("exo_prev");
            Assert.Equal("Earlier", app.Top.FindViewById<TextView>(R.Id.videoName).Text);
            app.Click("exo_next");
            Assert.Equal("Second", app.Top.FindViewById<TextView>(R.Id.videoName).Text);
        }

        [Fact]
        public void ALikedVideoStaysLikedWhenItPlaysSoThePressUnlikesIt()
        {
            using var app = new TvApp("Active");
            // is_liked is 1, so the press must unlike rather than like.
            Play(app, ",\"is_liked\":\"1\"");

            app.Keys(Keycode.DpadUp);
            app.Click("btnLike");
            Assert.Contains("[toast] " + app.Top.GetString(R.String.Lbl_UnLiked), app.Output);
        }

        [Fact]
        public void ThePlayerReachingReadyWithNoPlayQueueDoesNotThrowFromItsListener()
        {
            using var app = new TvApp("Active");
            var player = Play(app).VideoActionsController;
            // A null queue must not make the player's listener throw; finally puts back an empty
            // list for later tests.
            ListUtils.ArrayListPlay = null;
            try
            {
                Assert.Null(Record.Exception(() => player.VideoPlayer.PlayWhenReady = false));
            }
            finally
            {
                ListUtils.ArrayListPlay = new System.Collections.ObjectModel.ObservableCollection<VideoDataObject>();
            }
        }

        [Theory]
        [InlineData(",\"age_restriction\":\"2\"")]
        [InlineData(",\"geo_blocking\":\"US\"")]
        public void PlaybackRefusesAnAgeOrGeoBlockedVideo(string blocked)
        {
            using var app = new TvApp("Active");
            // The user's channel gives an age of 15 for the age check.
            ListUtils.MyChannelList.Add(new UserDataObject { Id = "7", Age = "15" });
            var player = Play(app, blocked).VideoActionsController;

            // A player that was never made counts as idle, so the test holds whether playback was
            // refused before or after the player existed.
            Assert.NotEqual(IPlayer.StateReady, player.VideoPlayer?.PlaybackState ?? IPlayer.StateIdle);
        }

        [Fact]
        public void APreRollAdPlaysFirstAndIsSkippedAfterTheCountdown()
        {
            var skipAfter = AppSettings.ShowButtonSkip;
            // 0 makes the skip countdown as short as it can be; the old value comes back in
            // finally.
            AppSettings.ShowButtonSkip = 0;
            try
            {
                using var app = new TvApp("Active");
                ListUtils.AdsVideoList.Add(new VideoAdDataObject { Id = "1", Media = "https://ads.invalid/ad.mp4", Url = "https://ads.invalid" });
                // Both monetization and the owner's video_mon are 1, so an ad plays before the
                // video.
                var player = Play(app, ",\"monetization\":\"1\",\"owner\":{\"id\":\"9\",\"video_mon\":\"1\"}").VideoActionsController;
                // The player's tag tells the ad, "Ads", from the video, "normal".
                Assert.Equal("Ads", player.VideoPlayer.CurrentTag?.ToString());
                var skip = app.Top.FindViewById<Button>(R.Id.btnSkipVideoads);
                Assert.False(skip.Enabled);

                // Skip stays disabled until the countdown ends, so the test waits for it.
                TvApp.WaitFor(() => skip.Enabled);
                Assert.Equal(app.Top.GetString(R.String.Lbl_SkipAds), skip.Text);
                app.Keys(Keycode.DpadUp);
                app.Click("btnSkipVideoads");
                Assert.Equal("normal", player.VideoPlayer.CurrentTag?.ToString());
                Assert.Equal(ViewStates.Gone, app.Top.FindViewById(R.Id.SkipAdLayout).Visibility);
            }
            finally
            {
                AppSettings.ShowButtonSkip = skipAfter;
            }
        }

        [Fact]
        public void TheSpeedOptionListsTheSpeedsAndAChoiceSetsThePlayersSpeed()
        {
            using var app = new TvApp("Active");
            var player = Play(app).VideoActionsController;
            app.Keys(Keycode.DpadUp);
            app.Click("btnSpeed");
            Assert.IsType<OptionsActivity>(app.Top);
            // The speed list must offer 0.25x.
            Assert.Contains("\"0.25x\"", Android.App.ActivityThread.Screen());

            // Choosing 2x must close the options and set the player's speed to 2.
            app.Click("2x");
            Assert.IsType<PlaybackActivity>(app.Top);
            Assert.Equal(2f, player.VideoPlayer.PlaybackParameters.Speed);
        }

        [Fact]
        public void AddToWatchLaterReportsTheRefusedRequest()
        {
            using var app = new TvApp("Active");
            var options = app.Start<OptionsActivity>(("TypeDialog", "AddTo"), ("VideoData", ScreensTests.Video + "}"), ("VideoId", "1"));
            app.Click(options.GetString(R.String.Lbl_WatchLater));

            // The expected toast is the request's own refusal, got by calling it directly.
            Assert.Contains("[toast] " + RequestsAsync.Video.AddToWatchLaterVideosAsync("1").Result.Item2, app.Output);
        }
    }
}
