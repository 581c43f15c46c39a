// Stand-in for Android.App.Application (Mono.Android): the process-wide application context.
using Android.Content;

namespace Android.App
{
    public partial class Application : ContextWrapper
    {
        private static Context context;

        /// <summary>The application context; the host sets it to the app's Application object.</summary>
        public static Context Context
        {
            get => context ??= new Application();
            set => context = value;
        }
    }
}
