// Stand-in for Mono.Android / AndroidX.Fragment members that the core Android stand-in provides
// (tv-app.md §3's Android and Fragment lists) but its skeleton does not have yet. The Leanback,
// ExoPlayer and Glide stand-ins use them. Placeholders only: this file goes when the core arrives.
using System;
using System.Linq;

namespace Android.Net
{
    public partial class Uri : Java.Lang.Object
    {
        public string Path => null;
    }
}

namespace Android.Graphics
{
    public partial class Bitmap : Java.Lang.Object { }
}

namespace Android.Graphics.Drawables
{
    public partial class Drawable : Java.Lang.Object { }
}

namespace Java.Lang
{
    public partial class Exception : System.Exception { }
}

namespace Android.Views
{
    public partial class Window : Java.Lang.Object { }

    public enum Keycode { DpadCenter = 23, Enter = 66 }

    public enum KeyEventActions { Down = 0, Up = 1 }

    public partial class KeyEvent : Java.Lang.Object
    {
        public KeyEventActions Action { get; }
    }

    public partial class LayoutInflater
    {
        public static LayoutInflater From(Android.Content.Context context) => new LayoutInflater();

        public View Inflate(int resource, ViewGroup root, bool attachToRoot) => null;
    }

    public partial class View
    {
        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public bool RequestFocus()
        {
            FocusChange?.Invoke(this, new FocusChangeEventArgs(true));
            return true;
        }

        public void SetOnKeyListener(IOnKeyListener listener) { }

        public View FindViewById(int id) =>
            Id == id ? this : (this as ViewGroup)?.Children.Select(c => c.FindViewById(id)).FirstOrDefault(v => v != null);

        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;

        public partial class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }

            public bool HasFocus { get; }
        }

        public partial interface IOnKeyListener
        {
            bool OnKey(View v, Keycode keyCode, KeyEvent e);
        }
    }
}

namespace AndroidX.Fragment.App
{
    public partial class FragmentActivity
    {
        public FragmentManager SupportFragmentManager => new FragmentManager { Activity = this };
    }

    public partial class FragmentManager : Java.Lang.Object
    {
        internal FragmentActivity Activity;

        public FragmentTransaction BeginTransaction() => new FragmentTransaction { Activity = Activity };
    }

    public partial class FragmentTransaction : Java.Lang.Object
    {
        internal FragmentActivity Activity;
        private Fragment added;

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
        {
            added = fragment;
            return this;
        }

        public int Commit()
        {
            added.Activity = Activity;
            added.OnCreate(null);
            added.View = added.OnCreateView(null, null, null);
            added.OnViewCreated(added.View, null);
            added.OnStart();
            added.OnResume();
            return 0;
        }
    }
}
