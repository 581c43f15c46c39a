using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using PlayTubeClient;
using PlayTubeClient.Classes.Global;
using PlayTubeTv;
using PlayTubeTv.Helpers.Models;
using PlayTubeTv.SQLite;
using PlayTubeTv.SQLite.DataTables;
using PlayTubeTv.Ui.Activities;

namespace Tests.Support
{
    /// <summary>
    /// The TV app started as the host starts it: its own data folder, optionally a saved login,
    /// the MainApplication created and its OnCreate run on the main loop, then its launcher
    /// activity; what the app prints (toasts, dialogs, reports, intents) is kept in Output.
    /// </summary>
    internal sealed class TvApp : IDisposable
    {
        public static readonly Looper Loop = Looper.MainLooper;
        private readonly StringWriter output = new();
        private readonly TextWriter console = Console.Out;

        public TvApp(string savedStatus = null, GetSettingsObject.SiteSettings cachedSettings = null)
        {
            Environment.SetEnvironmentVariable("APP_DATA_DIR", Path.Combine(Path.GetTempPath(), "playtube-tv-tests", Guid.NewGuid().ToString("N")));
            UserDetails.Status = UserDetails.UserId = UserDetails.AccessToken = "";
            UserDetails.IsLogin = false;
            ListUtils.ClearAllList();
            ListUtils.MySettingsList = null;
            Current.AccessToken = "";
            if (savedStatus != null)
                new SqLiteDatabase().InsertOrUpdateLogin_Credentials(new LoginTb { UserId = "7", AccessToken = "token", Username = "viewer", Status = savedStatus });
            if (cachedSettings != null)
                new SqLiteDatabase().InsertOrUpdateSettings(cachedSettings);

            Console.SetOut(output);
            var app = new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
            Application.Context = app;
            Loop.Run(app.OnCreate);
            Start<LauncherActivity>();
            // The launcher routes from a worker thread, which may start late on a busy machine.
            WaitFor(() => Top is not LauncherActivity);
        }

        /// <summary>Runs the main loop until the condition holds, for ten seconds at the most.</summary>
        public static void WaitFor(Func<bool> condition)
        {
            for (var wait = 0; wait < 100 && !condition(); wait++)
                Loop.RunUntilIdle(100);
        }

        public string Output => output.ToString();

        public Activity Top => ActivityThread.Top;

        public T Start<T>(params (string Name, string Value)[] extras) where T : Activity
        {
            var intent = new Intent(Application.Context, typeof(T));
            foreach (var (name, value) in extras)
                intent.PutExtra(name, value);
            Loop.Run(() => Application.Context.StartActivity(intent));
            return Top as T;
        }

        public void Keys(params Keycode[] codes)
        {
            foreach (var code in codes)
                Loop.Run(() => ActivityThread.Key(code));
        }

        public bool Click(string target)
        {
            var taken = false;
            Loop.Run(() => taken = ActivityThread.Click(target));
            return taken;
        }

        public void Text(string value) => Loop.Run(() => ActivityThread.Text(value));

        public void Run(Action action) => Loop.Run(action);

        public void Dispose()
        {
            Loop.Run(() => ActivityThread.Top?.FinishAffinity());
            Console.SetOut(console);
            // The next start registers its own handler, as a new process would.
            typeof(AndroidEnvironment).GetField(nameof(AndroidEnvironment.UnhandledExceptionRaiser), BindingFlags.NonPublic | BindingFlags.Static)!.SetValue(null, null);
        }
    }
}
