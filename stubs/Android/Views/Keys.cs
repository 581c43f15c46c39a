// Stand-in for Android.Views key events, menu items, gravity and Window (Mono.Android).
using System;

namespace Android.Views
{
    public enum KeyEventActions { Down = 0, Up = 1 }

    public enum Keycode
    {
        Back = 4, DpadUp = 19, DpadDown = 20, DpadLeft = 21, DpadRight = 22, DpadCenter = 23,
        Enter = 66, Escape = 111, MoveHome = 122,
    }

    [Flags]
    public enum GravityFlags { NoGravity = 0, CenterHorizontal = 1, Left = 3, Right = 5, CenterVertical = 16, Center = 17, Top = 48, Bottom = 80 }

    public partial class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code)
        {
            Action = action;
            KeyCode = code;
        }

        public KeyEventActions Action { get; }

        public Keycode KeyCode { get; }

        public int RepeatCount => 0;

        /// <summary>On an up event: its down event was handled and asked to be tracked.</summary>
        public bool IsTracking { get; internal set; }

        internal bool TrackingStarted { get; private set; }

        public void StartTracking() => TrackingStarted = true;
    }

    public partial interface IMenuItem
    {
        int ItemId { get; }
    }

    public partial class Window : Java.Lang.Object
    {
        internal Window(View decorView) { DecorView = decorView; }

        public View DecorView { get; }
    }
}
