// Starts the client library the way the app does, then makes one call per job area and prints
// each answer. No licence key exists, so the start is refused and every call answers its
// not-licensed failure: that is the expected output.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using PlayTubeClient;
using PlayTubeClient.RestCalls;

var mainLoop = new MainLoop();
SynchronizationContext.SetSynchronizationContext(mainLoop);
InitializePlayTube.Initialize("licence data without a key", "com.playtube.tv", true);
mainLoop.RunUntilIdle();
SynchronizationContext.SetSynchronizationContext(null);

var calls = new (string Area, Func<Task<(int, object)>> Call)[]
{
    ("site settings", () => Current.GetSettingsAsync()),
    ("sign-in and account", () => RequestsAsync.Auth.RequestLoginAsync("user", "password", "device")),
    ("video feeds and browse", () => RequestsAsync.Video.GetVideosAsync()),
    ("video details and actions", () => RequestsAsync.Video.AddLikeDislikeVideosAsync("1", "like")),
    ("channels and subscriptions", () => RequestsAsync.Global.AddSubscribeToChannelAsync("1")),
    ("comments", () => RequestsAsync.Comments.GetVideoCommentsAsync("1", "20", "0")),
    ("playlists", () => RequestsAsync.Playlist.GetMyPlaylistAsync("1", "0", "25")),
    ("articles", () => RequestsAsync.Articles.AddArticlesCommentAsync("1", "Nice")),
    ("activities", () => RequestsAsync.Activities.GetUserActivitiesListAsync("all")),
    ("messages", () => RequestsAsync.Messages.GetChats()),
    ("notifications", () => RequestsAsync.Notifications.GetCountNotificationsAsync()),
    ("payments and monetization", () => RequestsAsync.Payment.SendInAppAsync("receipt", new Dictionary<string, string>())),
    ("live", () => RequestsAsync.Live.CreateLiveAsync("stream")),
    ("account settings and sessions", () => RequestsAsync.Global.EmailSettings(new Dictionary<string, string>())),
};

foreach (var (area, call) in calls)
{
    var (status, answer) = await call();
    Console.WriteLine($"{area}: {status} {answer}");
}

/// <summary>
/// Runs what is posted to it in order, as the app's main loop does, and prints the exception a
/// posted piece of work ends with: Initialize reports its refusal that way.
/// </summary>
internal sealed class MainLoop : SynchronizationContext
{
    private readonly Queue<(SendOrPostCallback, object)> queue = new();

    public override void Post(SendOrPostCallback d, object state) => queue.Enqueue((d, state));

    public void RunUntilIdle()
    {
        while (queue.Count > 0)
        {
            var (d, state) = queue.Dequeue();
            try
            {
                d(state);
            }
            catch (Exception e)
            {
                Console.WriteLine("start and licence: refused: " + e.Message);
            }
        }
    }
}
