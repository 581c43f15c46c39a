// Stand-in for Android.OS.Looper and Handler (Mono.Android): the main thread's message queue.
// Whatever thread runs the loop (the host's, or a test's) is the main thread while it runs it, with a
// SynchronizationContext that brings `await` continuations back to the queue. An exception a queued
// callback leaves goes to AndroidEnvironment.UnhandledExceptionRaiser; unhandled there, it is printed
// and thrown out of the loop, which ends the app as on Android.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
    public sealed partial class Looper : Java.Lang.Object
    {
        private sealed record Message(long Due, bool Immediate, Action Action, object Owner);

        private readonly object gate = new();
        private readonly object runner = new();
        private readonly List<Message> queue = new();
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private long lastActivity;
        private volatile Thread thread;

        private Looper() { SynchronizationContext = new MainContext(this); }

        public static Looper MainLooper { get; } = new Looper();

        public static Looper MyLooper() => MainLooper.IsCurrentThread ? MainLooper : null;

        /// <summary>The thread running the loop now, or null between runs.</summary>
        public Thread Thread => thread;

        public bool IsCurrentThread => thread == Thread.CurrentThread;

        /// <summary>The main thread's context: Post queues the callback on this loop.</summary>
        public SynchronizationContext SynchronizationContext { get; }

        internal void Post(Action action, long delayMillis, object owner = null)
        {
            lock (gate)
            {
                var now = clock.ElapsedMilliseconds;
                var message = new Message(now + Math.Max(0, delayMillis), delayMillis <= 0, action, owner);
                var at = queue.FindIndex(m => m.Due > message.Due);
                queue.Insert(at < 0 ? queue.Count : at, message);
                if (delayMillis <= 0)
                    lastActivity = now;
                Monitor.PulseAll(gate);
            }
        }

        internal void Remove(Action action, object owner)
        {
            lock (gate)
                queue.RemoveAll(m => m.Owner == owner && Equals(m.Action, action));
        }

        /// <summary>Queues the action and runs the loop until idle (see RunUntilIdle).</summary>
        public bool Run(Action action, int quietMillis = 250, int timeoutMillis = 10000)
        {
            Post(action, 0);
            return RunUntilIdle(quietMillis, timeoutMillis);
        }

        /// <summary>
        /// Runs due callbacks in order until none is due and nothing has been posted for quietMillis
        /// (so work on other threads that posts back is waited for); true when idle, false when
        /// timeoutMillis passed first. Callbacks delayed beyond that stay queued for a later run.
        /// </summary>
        public bool RunUntilIdle(int quietMillis = 250, int timeoutMillis = 10000)
        {
            lock (runner)
            {
                var previousThread = thread;
                var previousContext = SynchronizationContext.Current;
                thread = Thread.CurrentThread;
                SynchronizationContext.SetSynchronizationContext(SynchronizationContext);
                try
                {
                    var deadline = clock.ElapsedMilliseconds + timeoutMillis;
                    lock (gate)
                        lastActivity = clock.ElapsedMilliseconds;
                    while (true)
                    {
                        Message next;
                        lock (gate)
                        {
                            var now = clock.ElapsedMilliseconds;
                            if (now >= deadline)
                                return false;
                            if (queue.Count > 0 && queue[0].Due <= now)
                            {
                                next = queue[0];
                                queue.RemoveAt(0);
                                if (next.Immediate)
                                    lastActivity = now;
                            }
                            else
                            {
                                var quietLeft = lastActivity + quietMillis - now;
                                if (quietLeft <= 0)
                                    return true;
                                var wait = Math.Min(quietLeft, deadline - now);
                                if (queue.Count > 0)
                                    wait = Math.Min(wait, queue[0].Due - now);
                                Monitor.Wait(gate, (int)Math.Max(1, wait));
                                continue;
                            }
                        }
                        Dispatch(next.Action);
                    }
                }
                finally
                {
                    thread = previousThread;
                    SynchronizationContext.SetSynchronizationContext(previousContext);
                }
            }
        }

        private static void Dispatch(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                if (AndroidEnvironment.Raise(e))
                    return;
                Console.Error.WriteLine("FATAL EXCEPTION: main");
                Console.Error.WriteLine(e);
                ExceptionDispatchInfo.Capture(e).Throw();
            }
        }

        private sealed class MainContext : SynchronizationContext
        {
            private readonly Looper looper;

            public MainContext(Looper looper) { this.looper = looper; }

            public override void Post(SendOrPostCallback d, object state) => looper.Post(() => d(state), 0);

            public override void Send(SendOrPostCallback d, object state)
            {
                if (looper.IsCurrentThread)
                {
                    d(state);
                    return;
                }
                using var done = new ManualResetEventSlim();
                looper.Post(() => { try { d(state); } finally { done.Set(); } }, 0);
                done.Wait();
            }

            public override SynchronizationContext CreateCopy() => this;
        }
    }

    public partial class Handler : Java.Lang.Object
    {
        private readonly Looper looper;

        public Handler(Looper looper) { this.looper = looper; }

        public bool Post(Action action)
        {
            looper.Post(action, 0, this);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            looper.Post(action, delayMillis, this);
            return true;
        }

        public void RemoveCallbacks(Action action) => looper.Remove(action, this);
    }
}
