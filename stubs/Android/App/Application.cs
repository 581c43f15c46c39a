// Stand-in for Android.App.Application (Mono.Android): the process-wide application context; the
// host makes the app's subclass, sets it as Context and calls OnCreate.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    public partial class Application : ContextWrapper
    {
        private static Context context;

        public Application() { }

        protected Application(IntPtr javaReference, JniHandleOwnership transfer) { }

        /// <summary>The application context; the host sets it to the app's Application object.</summary>
        public static Context Context
        {
            get => context ??= new Application();
            set => context = value;
        }

        public virtual void OnCreate() { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed partial class ApplicationAttribute : Attribute
    {
        public bool AllowBackup { get; set; }
        public string Icon { get; set; }
        public string Label { get; set; }
        public bool LargeHeap { get; set; }
        public string Theme { get; set; }
        public bool UsesCleartextTraffic { get; set; }
    }
}
