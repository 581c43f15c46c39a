using Android.App;
using Android.Content;

namespace PlayTubeTv.Helpers.Utils
{
    public static class MainSettings
    {
        /// <summary>The application context, for the app's strings.</summary>
        public static Context ApplicationContext => Application.Context;

        /// <summary>A view count for display, e.g. "12345" reads "12.3K"; text that is not a number stays as it is.</summary>
        public static string FormatViewCount(string views)
        {
            return int.TryParse(views, out var count) ? Methods.FunString.FormatCount(count) : views;
        }
    }
}
