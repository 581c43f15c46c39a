// Stand-in for Android.App.Activity (Mono.Android): one screen of the app, driven by the host.
using Android.OS;

namespace Android.App
{
    public partial class Activity : Android.Views.ContextThemeWrapper
    {
        protected virtual void OnCreate(Bundle savedInstanceState) { }
    }
}
