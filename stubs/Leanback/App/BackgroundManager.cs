// Stand-in for AndroidX.Leanback.App.BackgroundManager and DetailsSupportFragmentBackgroundController
// (Xamarin.AndroidX.Leanback): an activity's full-screen background. It keeps the drawable or bitmap
// it is given; nothing is drawn.
using System.Runtime.CompilerServices;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;

namespace AndroidX.Leanback.App
{
    public sealed partial class BackgroundManager : Java.Lang.Object
    {
        private static readonly ConditionalWeakTable<Activity, BackgroundManager> managers = new();

        private BackgroundManager() { }

        /// <summary>The activity's one background manager.</summary>
        public static BackgroundManager GetInstance(Activity activity) => managers.GetValue(activity, _ => new BackgroundManager());

        public Drawable Drawable { get; set; }

        internal Bitmap Bitmap { get; private set; }

        public void Attach(Window window) { }

        public void SetBitmap(Bitmap bitmap) => Bitmap = bitmap;
    }

    public partial class DetailsSupportFragmentBackgroundController : Java.Lang.Object
    {
        public Bitmap CoverBitmap { get; set; }
    }
}
