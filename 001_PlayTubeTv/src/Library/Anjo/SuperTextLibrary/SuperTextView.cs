using Android.Content;
using Android.Widget;

namespace PlayTubeTv.Library.Anjo.SuperTextLibrary
{
    /// <summary>
    /// The TextView of a video's description (VideoDetailsLayout); StReadMoreOption folds its text.
    /// </summary>
    public class SuperTextView : TextView
    {
        public SuperTextView(Context context) : base(context)
        {
        }
    }
}
