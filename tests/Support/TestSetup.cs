using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests.Support
{
    internal static class TestSetup
    {
        /// <summary>Every run keeps its shared preferences and databases in a folder of its own.</summary>
        [ModuleInitializer]
        internal static void UseOwnDataFolder()
        {
            var dir = Path.Combine(Path.GetTempPath(), "playtube-tests-" + Environment.ProcessId);
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("APP_DATA_DIR", dir);
        }
    }

    /// <summary>
    /// Collects what an async void method posts, as the main thread's loop would, so that the
    /// exception it ends with can be seen.
    /// </summary>
    internal sealed class PostedWork : SynchronizationContext
    {
        private readonly Queue<(SendOrPostCallback, object)> queue = new();

        public override void Post(SendOrPostCallback d, object state) => queue.Enqueue((d, state));

        /// <summary>Runs f under this context, then runs what was posted and answers the exceptions.</summary>
        public static List<Exception> Run(Action f)
        {
            var previous = Current;
            var context = new PostedWork();
            var errors = new List<Exception>();
            SetSynchronizationContext(context);
            try
            {
                f();
                while (context.queue.Count > 0)
                {
                    var (d, state) = context.queue.Dequeue();
                    try { d(state); }
                    catch (Exception e) { errors.Add(e); }
                }
            }
            finally
            {
                SetSynchronizationContext(previous);
            }
            return errors;
        }
    }
}
