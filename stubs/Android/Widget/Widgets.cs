// Stand-in for the Android.Widget views (Mono.Android) the app uses: plain state, no drawing.
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
    }

    public partial class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
    }

    public partial class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
    }

    public partial class TextView : View
    {
        public TextView(Context context) : base(context) { }

        /// <summary>
        /// Text may start or be set as null here; Android's TextView turns null into empty text.
        /// </summary>
        public virtual string Text { get; set; }

        public GravityFlags Gravity { get; set; }

        internal override string ScreenText => Text;

        public void SetLines(int lines) { }

        public void SetTextColor(Color color) { }

        public void SetTextSize(ComplexUnitType unit, float size) { }
    }

    public partial class EditText : TextView
    {
        public EditText(Context context) : base(context) { Focusable = true; }

        internal override bool EnterText(string text)
        {
            Text = text;
            return true;
        }
    }

    public partial class Button : TextView
    {
        public Button(Context context) : base(context) { Focusable = true; }
    }

    public partial class ImageView : View
    {
        public ImageView(Context context) : base(context) { }

        public void SetColorFilter(Color color) { }

        public void SetImageBitmap(Bitmap bm) { }

        public void SetImageDrawable(Drawable drawable) { }

        public void SetImageResource(int resId) { }
    }

    public partial class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { Focusable = true; }
    }

    public partial class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
    }
}
