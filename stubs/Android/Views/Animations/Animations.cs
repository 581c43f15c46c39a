// Stand-in for Android.Views.Animations (Mono.Android): view animations load and start, and
// nothing moves, since nothing is drawn.
using Android.Content;

namespace Android.Views.Animations
{
    public partial class Animation : Java.Lang.Object { }

    public static partial class AnimationUtils
    {
        public static Animation LoadAnimation(Context context, int id) => new Animation();
    }
}
