// Stand-in for Android.Animation (Mono.Android): property animators start and end at once; nothing
// is drawn, so nothing moves.
namespace Android.Animation
{
    public partial class Animator : Java.Lang.Object
    {
        public virtual void Start() { }
    }

    public partial class ObjectAnimator : Animator
    {
        public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values) => new ObjectAnimator();
    }

    public partial class AnimatorSet : Animator
    {
        public Builder Play(Animator anim) => new Builder();

        public partial class Builder : Java.Lang.Object
        {
            public Builder With(Animator anim) => this;
        }
    }
}
