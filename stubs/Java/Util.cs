// Stand-in for Java.Util.Timer and TimerTask (Mono.Android): tasks run on a background timer
// thread; an exception a task leaves goes to the main loop, where Android would end the app.
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using Android.OS;

namespace Java.Util
{
    public abstract partial class TimerTask : Java.Lang.Object
    {
        internal System.Threading.Timer Timer;

        public abstract void Run();

        public virtual bool Cancel()
        {
            var scheduled = Timer != null;
            Timer?.Dispose();
            Timer = null;
            return scheduled;
        }
    }

    public partial class Timer : Java.Lang.Object
    {
        private readonly List<TimerTask> tasks = new();

        /// <summary>Runs the task once after the delay (milliseconds).</summary>
        public void Schedule(TimerTask task, long delay)
        {
            lock (tasks)
            {
                tasks.Add(task);
                task.Timer = new System.Threading.Timer(_ =>
                {
                    try { task.Run(); }
                    catch (System.Exception e)
                    {
                        var info = ExceptionDispatchInfo.Capture(e);
                        Looper.MainLooper.Post(info.Throw, 0);
                    }
                }, null, delay, System.Threading.Timeout.Infinite);
            }
        }

        public void Cancel()
        {
            lock (tasks)
            {
                foreach (var task in tasks)
                    task.Cancel();
                tasks.Clear();
            }
        }
    }
}
