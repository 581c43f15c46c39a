// Stand-in for Android.Content.Res.Resources (Mono.Android): the app's resources, read from the
// Resources/ folder copied beside the app's assembly; ids are the app's Resource designer constants.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Content.Res
{
    public partial class Resources : Java.Lang.Object
    {
        private static Resources system;
        private static Dictionary<string, string> strings;

        public static Resources System => system ??= new Resources();

        /// <summary>The folder that holds the app's Resources/ and Properties/ (beside its assembly).</summary>
        public static string AppDirectory { get; set; } = AppContext.BaseDirectory;

        /// <summary>The name of an id in the app's Resource.{kind} class (kind: String, Id, Layout...), or null.</summary>
        public static string NameOf(string kind, int id) =>
            ResourceClass(kind)?.GetFields(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(f => f.IsLiteral && f.FieldType == typeof(int) && (int)f.GetRawConstantValue()! == id)?.Name;

        /// <summary>The app's Resource.{kind} class: the one outside Android's own namespaces.</summary>
        public static Type ResourceClass(string kind) =>
            AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic && a.GetName().Name is not ("Stubs" or "System.Private.CoreLib"))
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                .FirstOrDefault(t => t.Name == kind && t.DeclaringType?.Name == "Resource" && t.Namespace?.StartsWith("Android") != true);

        public virtual string GetString(int resId)
        {
            strings ??= LoadStrings();
            var name = NameOf("String", resId);
            return name != null && strings.TryGetValue(name, out var value) ? value : throw new NotFoundException("String resource ID #0x" + resId.ToString("x"));
        }

        private static Dictionary<string, string> LoadStrings()
        {
            var path = Path.Combine(AppDirectory, "Resources", "values", "strings.xml");
            return File.Exists(path)
                ? XDocument.Load(path).Root!.Elements("string").ToDictionary(e => (string)e.Attribute("name"), e => e.Value.Replace("\\'", "'").Replace("\\n", "\n"))
                : new Dictionary<string, string>();
        }

        public partial class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message) { }
        }
    }
}
