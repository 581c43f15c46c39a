// Stand-in for the Android device around the TV app: the launcher (it makes the app's Application
// and starts its MainLauncher activity) and adb's `am start` and `input`, read one command a line
// from standard input. After each command the main loop runs until idle; toasts, dialogs and the
// activity that comes on top are printed.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Host
{
    public static class Program
    {
        private static Type[] appTypes;
        private static Activity shown;

        public static int Main()
        {
            var app = Assembly.Load("Backend");
            Android.Content.Res.Resources.AppDirectory = Path.GetDirectoryName(app.Location);
            try { appTypes = app.GetTypes(); }
            catch (ReflectionTypeLoadException e) { appTypes = e.Types.Where(t => t != null).ToArray(); }
            try
            {
                Launch();
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                    if (line.Trim().Length > 0)
                        Command(line.Trim());
                return 0;
            }
            catch (Exception)
            {
                Console.WriteLine("[app] ended by the exception above");
                return 1;
            }
        }

        private static void Launch()
        {
            // Android makes only the Application named in the manifest; this stub also takes the
            // sole concrete Application subclass when none carries [Application].
            var applicationType = appTypes.FirstOrDefault(t => t.GetCustomAttribute<ApplicationAttribute>() != null)
                ?? (appTypes.Count(IsApplication) == 1 ? appTypes.Single(IsApplication) : null);
            if (applicationType == null)
                Console.WriteLine("[host] no Application class in the app; using a plain application context");
            else
            {
                var ctor = applicationType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, new[] { typeof(IntPtr), typeof(JniHandleOwnership) });
                var application = (Application)(ctor != null
                    ? ctor.Invoke(new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer })
                    : Activator.CreateInstance(applicationType, true));
                Application.Context = application;
                Looper.MainLooper.Run(application.OnCreate);
            }
            var launcher = appTypes.FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            if (launcher == null)
                Console.WriteLine("[host] no activity marked [Activity(MainLauncher = true)] in the app; nothing started");
            else
                Start(new Intent(Application.Context, launcher) { Action = Intent.ActionMain });
        }

        private static bool IsApplication(Type t) => typeof(Application).IsAssignableFrom(t) && !t.IsAbstract;

        private static void Start(Intent intent)
        {
            Looper.MainLooper.Run(() => Application.Context.StartActivity(intent));
            Report();
        }

        private static void Command(string line)
        {
            var parts = line.Split(' ', 2);
            var argument = parts.Length > 1 ? parts[1].Trim() : "";
            var done = true;
            switch (parts[0])
            {
                case "start":
                    var words = argument.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    var type = appTypes.FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && words.Length > 0
                        && (string.Equals(t.Name, words[0], StringComparison.OrdinalIgnoreCase) || t.FullName == words[0]));
                    if (type == null)
                    {
                        Console.WriteLine("[host] no activity named " + argument);
                        return;
                    }
                    var intent = new Intent(Application.Context, type);
                    foreach (var pair in words.Skip(1).Select(w => w.Split('=', 2)).Where(p => p.Length == 2))
                        intent.PutExtra(pair[0], pair[1]);
                    Start(intent);
                    return;
                case "click":
                    Looper.MainLooper.Run(() => done = ActivityThread.Click(argument));
                    break;
                case "key":
                case "back":
                    var key = parts[0] == "back" ? "Back" : argument;
                    if (!Enum.TryParse<Keycode>(key, true, out var code))
                    {
                        Console.WriteLine("[host] unknown key " + key + " (" + string.Join(", ", Enum.GetNames<Keycode>()) + ")");
                        return;
                    }
                    Looper.MainLooper.Run(() => ActivityThread.Key(code));
                    break;
                case "text":
                    Looper.MainLooper.Run(() => done = ActivityThread.Text(argument));
                    break;
                case "screen":
                    Looper.MainLooper.Run(() => Console.Write(ActivityThread.Screen()));
                    break;
                default:
                    Console.WriteLine("[host] commands: start <Activity> [name=value ...], click <id-name or text>, key <Keycode>, text <value>, back, screen, quit");
                    return;
            }
            if (!done)
                Console.WriteLine("[host] nothing on the screen takes " + parts[0] + " " + argument);
            Report();
        }

        /// <summary>Prints the activity that came on top since the last report.</summary>
        private static void Report()
        {
            var top = ActivityThread.Top;
            if (top != shown)
                Console.WriteLine("[activity] " + (top?.GetType().Name ?? "none: the app has no activity left"));
            shown = top;
        }
    }
}
