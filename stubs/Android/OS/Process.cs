// Stand-in for Android.OS.Process (Mono.Android): the app's own process.
namespace Android.OS
{
    public static partial class Process
    {
        public static int MyPid() => System.Environment.ProcessId;

        /// <summary>Ends the process, as Android does for the app's own pid.</summary>
        public static void KillProcess(int pid)
        {
            if (pid == System.Environment.ProcessId)
                System.Environment.Exit(0);
        }
    }
}
