// Stand-in for Android.Widget.Toast (Mono.Android): a shown toast is printed to standard output and
// kept as the last one shown.
using System;
using Android.Content;

namespace Android.Widget
{
    public enum ToastLength { Short = 0, Long = 1 }

    public partial class Toast : Java.Lang.Object
    {
        private Toast(string text) { Text = text; }

        public static Toast Last { get; private set; }

        public string Text { get; }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(context.GetString(resId));

        public void Show()
        {
            Last = this;
            Console.WriteLine("[toast] " + Text);
        }
    }
}
