// Stand-in for Android.Content.Res.Resources (Mono.Android): the app's resources, read from the
// Resources/ folder copied beside the app's assembly; ids are the Resource designer constants of the
// loaded assemblies (the app's, and a test's own), found by reflection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Util;

namespace Android.Content.Res
{
    public partial class Resources : Java.Lang.Object
    {
        private static Resources system;
        private static Dictionary<string, string> values;
        private static int assemblyCount;
        private static Dictionary<string, List<(string Name, int Value)>> ids = new();

        public static Resources System => system ??= new Resources();

        /// <summary>The folder that holds the app's Resources/ and Properties/ (beside its assembly).</summary>
        public static string AppDirectory { get; set; } = AppContext.BaseDirectory;

        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics { WidthPixels = 1920, HeightPixels = 1080, Density = 1 };

        /// <summary>The name of an id in the app's Resource.{kind} classes (kind: String, Id, Layout...), or null.</summary>
        public static string NameOf(string kind, int id) =>
            Constants(kind).FirstOrDefault(c => c.Value == id).Name;

        /// <summary>The id a name has in the Resource.{kind} classes, or null.</summary>
        public static int? IdOf(string kind, string name) =>
            Constants(kind).Where(c => c.Name == name).Select(c => (int?)c.Value).FirstOrDefault();

        /// <summary>The app's Resource.{kind} class: the one outside Android's own namespaces.</summary>
        public static Type ResourceClass(string kind) => ResourceClasses(kind).FirstOrDefault();

        /// <summary>Every loaded Resource.{kind} class outside Android's own namespaces (the app's, a test's).</summary>
        public static IEnumerable<Type> ResourceClasses(string kind) =>
            AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic && a.GetName().Name is not ("Stubs" or "System.Private.CoreLib"))
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                .Where(t => t.Name == kind && t.DeclaringType?.Name == "Resource" && t.Namespace?.StartsWith("Android") != true);

        private static List<(string Name, int Value)> Constants(string kind)
        {
            lock (ids)
            {
                var count = AppDomain.CurrentDomain.GetAssemblies().Length;
                if (count != assemblyCount)
                {
                    ids = new Dictionary<string, List<(string, int)>>();
                    assemblyCount = count;
                }
                if (!ids.TryGetValue(kind, out var list))
                    ids[kind] = list = ResourceClasses(kind)
                        .SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static))
                        .Where(f => f.FieldType == typeof(int))
                        .Select(f => (f.Name, (int)(f.IsLiteral ? f.GetRawConstantValue() : f.GetValue(null))!))
                        .ToList();
                return list;
            }
        }

        public virtual string GetString(int resId)
        {
            var name = NameOf("String", resId);
            return name != null && Value("string", name) is { } value ? value : throw new NotFoundException("String resource ID #0x" + resId.ToString("x"));
        }

        public float GetFraction(int id, int @base, int pbase) =>
            NameOf("Fraction", id) is { } name && Value("fraction", name) is { } v && float.TryParse(v.TrimEnd('%', 'p'), global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture, out var f)
                ? (v.EndsWith("%p") ? f / 100 * pbase : v.EndsWith('%') ? f / 100 * @base : f)
                : 1f;

        /// <summary>A value from Resources/values/*.xml by element kind (string, color, fraction) and name, or null.</summary>
        public static string Value(string kind, string name)
        {
            values ??= LoadValues();
            return values.TryGetValue(kind + "/" + name, out var value) ? value : null;
        }

        private static Dictionary<string, string> LoadValues()
        {
            var result = new Dictionary<string, string>();
            var dir = Path.Combine(AppDirectory, "Resources", "values");
            if (!Directory.Exists(dir))
                return result;
            foreach (var file in Directory.GetFiles(dir, "*.xml"))
                foreach (var e in XDocument.Load(file).Root!.Elements())
                    if ((string)e.Attribute("name") is { } name)
                        result[((string)e.Attribute("type") ?? e.Name.LocalName) + "/" + name] =
                            e.Value.Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\n", "\n");
            return result;
        }

        public partial class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message) { }
        }
    }
}
