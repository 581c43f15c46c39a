// Stand-in for Android.Views.LayoutInflater (Mono.Android): builds views from the app's
// Resources/layout/*.xml. An element names its class (plain names in Android.Widget, Android.Views or
// Android.Webkit; dotted Java names matched to a loaded .NET type by full name, ignoring case), made
// with its (Context) constructor; android:id, text, visibility, focusable, enabled and the layout size
// are applied. An element with no class here becomes a FrameLayout (with children) or a plain View.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using AppResources = Android.Content.Res.Resources;
using Android.Widget;

namespace Android.Views
{
    public partial class LayoutInflater : Java.Lang.Object
    {
        private static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        private static readonly Dictionary<string, Type> types = new();
        private static readonly Dictionary<string, int> generatedIds = new();

        private readonly Context context;

        public LayoutInflater(Context context) { this.context = context; }

        public static LayoutInflater From(Context context) =>
            context is Android.App.Activity activity ? activity.LayoutInflater : new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var element = Load(resource);
            // A merge root is built into root even when root is null or attachToRoot is false, and
            // then null is returned; Android throws an InflateException for a merge without a root
            // and attachToRoot true.
            if (element.Name.LocalName == "merge")
            {
                foreach (var child in element.Elements())
                    Build(child, root);
                return root;
            }
            var view = Build(element, attachToRoot ? root : null);
            return attachToRoot && root != null ? root : view;
        }

        private static XElement Load(int resource)
        {
            var name = AppResources.NameOf("Layout", resource) ?? throw new AppResources.NotFoundException("Resource ID #0x" + resource.ToString("x"));
            var dir = Path.Combine(AppResources.AppDirectory, "Resources", "layout");
            var file = Directory.Exists(dir)
                ? Directory.GetFiles(dir, "*.xml").FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase))
                : null;
            return file != null ? XDocument.Load(file).Root : throw new AppResources.NotFoundException("layout/" + name + ".xml not found in " + dir);
        }

        private View Build(XElement element, ViewGroup parent)
        {
            if (element.Name.LocalName == "include")
            {
                var included = Inflate(AppResources.IdOf("Layout", Reference((string)element.Attribute("layout"))) ?? 0, null, false);
                if ((string)element.Attribute(AndroidNs + "id") is { } includeId)
                    included.Id = IdOf(includeId);
                parent?.AddView(included);
                return included;
            }
            // A tag whose class is not found becomes a FrameLayout or a plain View here; Android
            // throws an InflateException instead.
            var type = ViewType(element.Name.LocalName);
            var view = type != null
                ? (View)Activator.CreateInstance(type, context)
                : element.HasElements ? new FrameLayout(context) : new View(context);
            Apply(view, element);
            parent?.AddView(view);
            if (view is ViewGroup group)
                foreach (var child in element.Elements())
                    Build(child, group);
            return view;
        }

        private static void Apply(View view, XElement element)
        {
            string Attr(string name) => (string)element.Attribute(AndroidNs + name);
            if (Attr("id") is { } id)
                view.Id = IdOf(id);
            view.LayoutParameters = new ViewGroup.LayoutParams(Size(Attr("layout_width")), Size(Attr("layout_height")));
            if (Attr("visibility") is { } visibility)
                view.Visibility = Enum.Parse<ViewStates>(visibility, true);
            if (Attr("focusable") is { } focusable)
                view.Focusable = focusable == "true";
            if (Attr("enabled") is { } enabled)
                view.Enabled = enabled != "false";
            if (Attr("text") is { } text && view is TextView textView)
                textView.Text = text.StartsWith("@string/") ? AppResources.Value("string", Reference(text)) : text;
        }

        private static string Reference(string value) => value?[(value.IndexOf('/') + 1)..];

        /// <summary>
        /// Any unit is dropped, so "48dp" gives 48 and "1.5dp" gives 1; Android scales dp and sp by
        /// the screen density.
        /// </summary>
        private static int Size(string value) => value switch
        {
            "match_parent" or "fill_parent" => ViewGroup.LayoutParams.MatchParent,
            "wrap_content" or null => ViewGroup.LayoutParams.WrapContent,
            _ => int.TryParse(new string(value.TakeWhile(char.IsDigit).ToArray()), out var n) ? n : 0,
        };

        /// <summary>The app's Resource.Id value of "@+id/name"; a name it lacks gets an id of its own.</summary>
        internal static int IdOf(string value)
        {
            var name = Reference(value);
            if (AppResources.IdOf("Id", name) is { } id)
                return id;
            lock (generatedIds)
                return generatedIds.TryGetValue(name, out var generated) ? generated : generatedIds[name] = -1000 - generatedIds.Count;
        }

        /// <summary>The name of a view id: the app's Resource.Id name, or the layout's name for an id it lacks.</summary>
        internal static string IdName(int id)
        {
            if (id == View.NoId)
                return null;
            lock (generatedIds)
                return AppResources.NameOf("Id", id) ?? generatedIds.FirstOrDefault(p => p.Value == id).Key;
        }

        private static Type ViewType(string name)
        {
            lock (types)
            {
                if (types.TryGetValue(name, out var found))
                    return found;
                var candidates = name.Contains('.')
                    ? new[] { name }
                    : new[] { "Android.Widget." + name, "Android.Views." + name, "Android.Webkit." + name };
                found = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                    .SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                    .FirstOrDefault(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract
                        && candidates.Any(c => string.Equals(t.FullName, c, StringComparison.OrdinalIgnoreCase)));
                return types[name] = found;
            }
        }
    }
}
