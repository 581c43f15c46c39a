using Android.App;
using Android.Content;

namespace PlayTubeTv.Helpers.Utils
{
    public static class MainSettings
    {
        /// <summary>The application context, for the app's strings.</summary>
        public static Context ApplicationContext => Application.Context;
    }
}
