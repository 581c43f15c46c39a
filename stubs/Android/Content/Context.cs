// Stand-in for Android.Content.Context and ISharedPreferences (Mono.Android). Shared preferences
// persist as one file per name under the data folder (APP_DATA_DIR, else the user's local data folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Graphics.Drawables;

namespace Android.Content
{
    public enum FileCreationMode { Private = 0, WorldReadable = 1, WorldWriteable = 2, Append = 32768 }

    public enum TrimMemory { RunningModerate = 5, RunningLow = 10, RunningCritical = 15, UiHidden = 20, Background = 40, Moderate = 60, Complete = 80 }

    public partial class Context : Java.Lang.Object
    {
        public const string LayoutInflaterService = "layout_inflater";

        public static string DataDirectory =>
            Environment.GetEnvironmentVariable("APP_DATA_DIR") is { Length: > 0 } dir
                ? dir
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PlayTubeTv");

        public virtual Android.Content.Res.Resources Resources => Android.Content.Res.Resources.System;

        public string GetString(int resId) => Resources.GetString(resId);

        public string GetText(int resId) => Resources.GetString(resId);

        public Drawable GetDrawable(int id) => new Drawable { ResourceId = id };

        /// <summary>
        /// Only the layout inflater is returned; any other service name gives null here, while
        /// Android returns its system services.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name) =>
            name == LayoutInflaterService ? Android.Views.LayoutInflater.From(this) : null;

        /// <summary>Hands the intent to the host's loop, which starts the activity it names.</summary>
        public virtual void StartActivity(Intent intent) => Android.App.ActivityThread.StartActivity(intent);

        /// <summary>The app's private files folder, under the data folder.</summary>
        public virtual Java.IO.File FilesDir
        {
            get
            {
                var dir = Path.Combine(DataDirectory, "files");
                Directory.CreateDirectory(dir);
                return new Java.IO.File(dir);
            }
        }

        /// <summary>The package named by the app's manifest (Properties/AndroidManifest.xml beside its assembly).</summary>
        public virtual string PackageName
        {
            get
            {
                var manifest = Path.Combine(Android.Content.Res.Resources.AppDirectory, "Properties", "AndroidManifest.xml");
                return File.Exists(manifest) ? (string)System.Xml.Linq.XDocument.Load(manifest).Root?.Attribute("package") : null;
            }
        }

        /// <summary>
        /// The mode is ignored; on newer versions Android rejects the world-readable and
        /// world-writeable modes.
        /// </summary>
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => new SharedPreferences(name);
    }

    public partial class ContextWrapper : Context { }

    public partial interface ISharedPreferences
    {
        string GetString(string key, string defValue);
    }

    internal sealed class SharedPreferences : ISharedPreferences
    {
        private readonly string path;

        internal SharedPreferences(string name)
        {
            path = Path.Combine(Context.DataDirectory, "shared_prefs", name + ".prefs");
        }

        internal Dictionary<string, string> Read() =>
            File.Exists(path)
                ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).Where(p => p.Length == 2)
                    .ToDictionary(p => Uri.UnescapeDataString(p[0]), p => Uri.UnescapeDataString(p[1]))
                : new Dictionary<string, string>();

        internal void Write(Dictionary<string, string> values)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path)!);
            File.WriteAllLines(path, values.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? "")));
        }

        public string GetString(string key, string defValue) => Read().TryGetValue(key, out var v) ? v : defValue;
    }
}
