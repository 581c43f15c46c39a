using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Xunit;

namespace Tests.Stubs
{
    /// <summary>The Android stand-in's machinery the app's jobs rest on: activities, layouts, the main loop.</summary>
    public class AndroidMachineryTests : IDisposable
    {
        private static readonly Looper Loop = Looper.MainLooper;

        public AndroidMachineryTests() => TestScreenActivity.Log.Clear();

        public void Dispose() => Loop.Run(() => ActivityThread.Top?.FinishAffinity());

        private static TestScreenActivity Start(Context from, string videoId)
        {
            Loop.Run(() => from.StartActivity(new Intent(from, typeof(TestScreenActivity)).PutExtra("VideoId", videoId)));
            return (TestScreenActivity)ActivityThread.Top;
        }

        [Fact]
        public void AnActivityStartedByIntentRunsItsLifecycleWithItsExtrasAndBackReturnsToTheOneBelow()
        {
            var first = Start(Application.Context, "42");
            var second = Start(first, "43");
            Loop.Run(() => ActivityThread.Key(Keycode.Back));

            Assert.Same(first, ActivityThread.Top);
            Assert.True(second.IsDestroyed);
            Assert.Equal(new[]
            {
                "42 OnCreate", "42 OnStart", "42 OnResume", "42 fragment OnResume",
                "42 OnPause", "43 OnCreate", "43 OnStart", "43 OnResume", "43 fragment OnResume", "42 OnStop",
                "43 OnPause", "42 OnStart", "42 OnResume", "42 fragment OnResume", "43 OnStop", "43 fragment OnDestroy", "43 OnDestroy",
            }, TestScreenActivity.Log);
        }

        [Fact]
        public void ALayoutInflatesWithItsIdsAndTheFragmentViewGoesIntoItsContainer()
        {
            var activity = Start(Application.Context, "7");

            Assert.Equal("Title", activity.FindViewById<TextView>(Resource.Id.test_title).Text);
            Assert.Null(activity.FindViewById(Resource.Id.test_absent));
            var list = activity.FindViewById<ViewGroup>(Resource.Id.test_container).FindViewById(Resource.Id.test_list);
            Assert.IsType<RecyclerView>(list);
            Assert.Equal(ViewStates.Gone, list.Visibility);

            Assert.True(Loop.Run(() => ActivityThread.Click("Press")) && ActivityThread.Click("test_button"));
            Assert.Equal(2, TestScreenActivity.Log.FindAll(l => l == "7 clicked").Count);
        }

        [Fact]
        public void PostedCallbacksRunOnTheLoopInOrderAndAwaitComesBackToIt()
        {
            var order = new List<string>();
            Action removed = () => order.Add("removed");
            Loop.Run(async () =>
            {
                var handler = new Handler(Looper.MainLooper);
                handler.PostDelayed(removed, 50);
                handler.RemoveCallbacks(removed);
                handler.Post(() => order.Add("posted"));
                await Task.Yield();
                order.Add(Loop.IsCurrentThread ? "after await, on the loop" : "after await, elsewhere");
                await Task.Run(() => new Activity().RunOnUiThread(() =>
                {
                    order.Add("from a worker");
                    handler.PostDelayed(() => order.Add("delayed"), 100);
                }));
            }, quietMillis: 1000);

            Assert.Equal(new[] { "posted", "after await, on the loop", "from a worker", "delayed" }, order);
        }

        [Fact]
        public void AnExceptionLeftOnTheLoopGoesToTheRaiserOrEndsTheRun()
        {
            Exception seen = null;
            var ranAfter = false;
            EventHandler<RaiseThrowableEventArgs> raiser = (s, e) => { seen = e.Exception; e.Handled = true; };
            AndroidEnvironment.UnhandledExceptionRaiser += raiser;
            try
            {
                Loop.Run(async () =>
                {
                    await Task.Yield();
                    throw new InvalidOperationException("handled");
                });
                Loop.Run(() => ranAfter = true);
            }
            finally
            {
                AndroidEnvironment.UnhandledExceptionRaiser -= raiser;
            }
            Assert.Equal("handled", seen?.Message);
            Assert.True(ranAfter);

            var fatal = Assert.Throws<InvalidOperationException>(() => Loop.Run(() => throw new InvalidOperationException("fatal")));
            Assert.Equal("fatal", fatal.Message);
        }
    }
}
