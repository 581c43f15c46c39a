using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Network;
using PlayTubeClient;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.RestCalls;
using Protection;
using Xunit;

namespace Tests.Client
{
    public class JobTests
    {
        /// <summary>
        /// Each area's call must answer 404 and exactly the text in its row. The texts differ by
        /// area, so each row holds the text that area returns, not one shared message.
        /// </summary>
        public static IEnumerable<object[]> Jobs() => new[]
        {
            Row("sign-in", () => RequestsAsync.Auth.RequestLoginAsync("user", "password", "device"), "The client library is not licensed: no site connection exists"),
            Row("video feeds", () => RequestsAsync.Video.GetVideosAsync(), AppResources.Text_CheckInternt),
            Row("video actions", () => RequestsAsync.Video.AddLikeDislikeVideosAsync("1", "like"), "Something went wrong"),
            Row("channels", () => RequestsAsync.Global.AddSubscribeToChannelAsync("1"), Software.Exception_Message5),
            Row("comments", () => RequestsAsync.Comments.GetVideoCommentsAsync("1", "20", "0"), "The API key is missing (Parameter 'ApiKey')"),
            Row("playlists", () => RequestsAsync.Playlist.GetMyPlaylistAsync("1", "0", "25"), "Error Request" + AppResources.Text_Connection_Exception),
            Row("articles", () => RequestsAsync.Articles.AddArticlesCommentAsync("1", "Nice"), Exc.ThePlaytubeSystemNotInitilizedCorrectly),
            Row("activities", () => RequestsAsync.Activities.GetUserActivitiesListAsync("all"), "ConnectionFailed"),
            Row("messages", () => RequestsAsync.Messages.GetChats(), ResourceStringReader.GetResourceString(2092261853 ^ 1124454855 ^ 1068516496)),
            Row("notifications", () => RequestsAsync.Notifications.GetCountNotificationsAsync(), ResourceStringReader.GetResourceString(857320272 ^ 857254200)),
            Row("payments", () => RequestsAsync.Payment.SendInAppAsync("receipt", new Dictionary<string, string>()), "Error: No communication method has been activated"),
            Row("live", () => RequestsAsync.Live.CreateLiveAsync("stream"), AppResources.Text_CallNotAuthorized),
            Row("account settings", () => RequestsAsync.Global.EmailSettings(new Dictionary<string, string>()), GlobalClass.NoInternetConnection),
        };

        /// <summary>
        /// MemberData takes object arrays, so the area, the call and the message are packed in that
        /// order to match the test's parameters.
        /// </summary>
        private static object[] Row(string area, Func<Task<(int, object)>> call, string message) => new object[] { area, call, message };

        [Theory]
        [MemberData(nameof(Jobs))]
        public async Task EachJobAnswersItsNotLicensedFailureWithoutAConnection(string area, Func<Task<(int, object)>> call, string message)
        {
            var (status, answer) = await call();

            // The area is the failure message, so a failing row names itself.
            Assert.True(status == 404, area);
            Assert.Equal(message, answer);
            // No shared client may exist afterwards, so every refusal must come before any
            // connection is made.
            Assert.Null(HttpClientProvider.GetSharedClient());
        }

        [Theory]
        [InlineData("{\"api_status\":\"200\",\"data\":[]}", 404, "Value cannot be null. (Parameter 'Is null license key')")]
        [InlineData("{\"api_status\":\"400\",\"errors\":{\"error_id\":\"4\",\"error_text\":\"Bad Request\"}}", 400, "Bad Request")]
        public async Task ReplyReaderRefusesASuccessWhileUnlicensedAndReadsAnErrorReply(string json, int expected, string text)
        {
            // No status code is set, so the reply is 200 OK; only the api_status in the body tells
            // success from error.
            var reply = new HttpResponseMessage { Content = new StringContent(json, Encoding.UTF8, "application/json") };

            var (status, answer) = await HttpClientProvider.ReadVideosListDataAsync(reply);

            Assert.Equal(expected, status);
            // A refusal answers a string and an error reply answers an ErrorObject; anything else
            // fails the cast.
            Assert.Equal(text, answer as string ?? ((ErrorObject)answer).errors.ErrorText);
        }

        [Fact]
        public async Task RetrySendsTheRequestAgainWhileItsStatusIsRetryable()
        {
            var sent = 0;

            // The first two sends answer 503 and the third answers 200, so with a limit of 4 the
            // loop must stop after exactly 3.
            var reply = await HttpClientProvider.RetryAsync(() => Task.FromResult(new HttpResponseMessage(++sent < 3 ? HttpStatusCode.ServiceUnavailable : HttpStatusCode.OK)), 4);

            Assert.Equal(3, sent);
            Assert.Equal(HttpStatusCode.OK, reply.StatusCode);
        }

        [Theory]
        [InlineData("", "key")]
        [InlineData("https://site.invalid", "")]
        public async Task LinkedSiteNeedsAnAddressAndAKeyBeforeItsUserCanBeRead(string website, string key)
        {
            // An empty address or an empty key must be refused before the linked site is used.
            Assert.ThrowsAny<Exception>(() => RequestsAsync.WoWonder.SetClientWoWonder(website, key));

            // After the refusal, reading a user still answers 404 with the link error rather than
            // trying a request.
            var (status, answer) = await RequestsAsync.WoWonder.GetUserDataWoWonderAsync("1", "token");
            Assert.Equal(404, status);
            Assert.Equal("Errorerror_WoWonder_Link_Not_Valid", answer);
        }
    }
}
