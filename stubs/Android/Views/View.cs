// Stand-in for Android.Views.View and ViewGroup (Mono.Android): views keep their state (id, tag,
// text, visibility, enabled, focus, children, listeners) so a screen can be printed, clicked and
// driven by keys; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.OS;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public partial class View : Java.Lang.Object
    {
        public const int NoId = -1;

        public View(Context context) { Context = context; }

        public Context Context { get; }

        public Android.Content.Res.Resources Resources => Context?.Resources ?? Android.Content.Res.Resources.System;

        public virtual int Id { get; set; } = NoId;

        public Java.Lang.Object Tag { get; set; }

        public virtual ViewStates Visibility { get; set; } = ViewStates.Visible;

        public ViewGroup Parent { get; internal set; }

        public virtual bool Enabled { get; set; } = true;

        public virtual bool Focusable { get; set; }

        public virtual bool FocusableInTouchMode { get; set; }

        public bool IsFocused { get; private set; }

        public virtual bool HasFocus => IsFocused;

        public float Alpha { get; set; } = 1;

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public int NextFocusDownId { get; set; } = NoId;

        public int NextFocusUpId { get; set; } = NoId;

        public int NextFocusLeftId { get; set; } = NoId;

        public int NextFocusRightId { get; set; } = NoId;

        public IOnFocusChangeListener OnFocusChangeListener { get; set; }

        /// <summary>The root view's activity (set on an activity's content root).</summary>
        internal Android.App.Activity OwnerActivity;

        /// <summary>What `screen` prints and `click` matches as this view's text.</summary>
        internal virtual string ScreenText => null;

        /// <summary>Takes typed text (the host's `text`); false where this view is no input.</summary>
        internal virtual bool EnterText(string text) => false;

        private IOnClickListener onClickListener;
        private IOnKeyListener onKeyListener;

        public event EventHandler Click;

        public event EventHandler<LongClickEventArgs> LongClick;

        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public void SetOnClickListener(IOnClickListener listener) => onClickListener = listener;

        public void SetOnKeyListener(IOnKeyListener listener) => onKeyListener = listener;

        public bool HasOnClickListeners => onClickListener != null || Click != null;

        /// <summary>Runs the click listeners, as a tap or the D-pad centre key does.</summary>
        public virtual bool PerformClick()
        {
            if (!HasOnClickListeners)
                return false;
            onClickListener?.OnClick(this);
            Click?.Invoke(this, EventArgs.Empty);
            return true;
        }

        public virtual bool PerformLongClick()
        {
            var args = new LongClickEventArgs(true);
            LongClick?.Invoke(this, args);
            return LongClick != null && args.Handled;
        }

        public View FindViewById(int id) => id == NoId ? null : FindViewTraversal(id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        internal virtual View FindViewTraversal(int id) => Id == id ? this : null;

        internal bool CanTakeFocus => Focusable && Enabled && Visibility == ViewStates.Visible;

        /// <summary>Gives this view (or, for a group, a descendant) the focus of its activity.</summary>
        public virtual bool RequestFocus()
        {
            if (!CanTakeFocus)
                return false;
            TakeFocus();
            return true;
        }

        internal void TakeFocus()
        {
            var activity = Owner;
            var previous = activity?.focused;
            if (previous == this)
                return;
            if (activity != null)
                activity.focused = this;
            previous?.SetFocused(false);
            SetFocused(true);
        }

        public void ClearFocus()
        {
            if (!IsFocused)
                return;
            if (Owner is { } activity && activity.focused == this)
                activity.focused = null;
            SetFocused(false);
        }

        private void SetFocused(bool hasFocus)
        {
            IsFocused = hasFocus;
            OnFocusChangeListener?.OnFocusChange(this, hasFocus);
            FocusChange?.Invoke(this, new FocusChangeEventArgs(hasFocus));
        }

        /// <summary>The activity whose window holds this view (or whose context made it).</summary>
        internal Android.App.Activity Owner => AttachedTo ?? Context as Android.App.Activity;

        /// <summary>The activity whose window holds this view, or null while it hangs in none.</summary>
        internal Android.App.Activity AttachedTo
        {
            get
            {
                var root = this;
                while (root.Parent != null)
                    root = root.Parent;
                return root.OwnerActivity;
            }
        }

        /// <summary>True where this view and all its parents are visible.</summary>
        public bool IsShown => Visibility == ViewStates.Visible && (Parent == null || Parent.IsShown);

        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            if (onKeyListener != null && Enabled && onKeyListener.OnKey(this, e.KeyCode, e))
                return true;
            return e.Action == KeyEventActions.Down ? OnKeyDown(e.KeyCode, e) : OnKeyUp(e.KeyCode, e);
        }

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) =>
            keyCode is Keycode.DpadCenter or Keycode.Enter && Enabled && HasOnClickListeners;

        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e) =>
            keyCode is Keycode.DpadCenter or Keycode.Enter && Enabled && PerformClick();

        public bool Post(Action action) => PostDelayed(action, 0);

        public bool PostDelayed(Action action, long delayMillis)
        {
            Looper.MainLooper.Post(action, delayMillis);
            return true;
        }

        public void BringToFront() => Parent?.BringChildToFront(this);

        public void RequestLayout() { }

        public void SetBackgroundColor(Color color) { }

        public void SetBackgroundResource(int resid) { }

        public void StartAnimation(Animations.Animation animation) { }

        public partial interface IOnClickListener
        {
            void OnClick(View v);
        }

        public partial interface IOnKeyListener
        {
            bool OnKey(View v, Keycode keyCode, KeyEvent e);
        }

        public partial interface IOnFocusChangeListener
        {
            void OnFocusChange(View v, bool hasFocus);
        }

        public partial class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }

            public bool HasFocus { get; }
        }

        public partial class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) { Handled = handled; }

            public bool Handled { get; set; }
        }
    }

    public partial class ViewGroup : View
    {
        private readonly List<View> children = new();

        public ViewGroup(Context context) : base(context) { }

        public IReadOnlyList<View> Children => children;

        public int ChildCount => children.Count;

        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

        public override bool HasFocus => IsFocused || children.Any(c => c.HasFocus);

        /// <summary>True where RequestFocus tries the children before the group (RecyclerView).</summary>
        internal virtual bool DescendantsFirst => false;

        public virtual void AddView(View child)
        {
            // A child that already has a parent is moved here; Android's ViewGroup throws an
            // IllegalStateException and requires RemoveView on the old parent first.
            child.Parent?.RemoveView(child);
            children.Add(child);
            child.Parent = this;
        }

        public virtual void RemoveView(View child)
        {
            if (children.Remove(child))
                child.Parent = null;
        }

        public virtual void RemoveAllViews()
        {
            foreach (var child in children)
                child.Parent = null;
            children.Clear();
        }

        internal void BringChildToFront(View child)
        {
            if (children.Remove(child))
                children.Add(child);
        }

        internal override View FindViewTraversal(int id) =>
            Id == id ? this : children.Select(c => c.FindViewTraversal(id)).FirstOrDefault(v => v != null);

        public override bool RequestFocus()
        {
            if (Visibility != ViewStates.Visible)
                return false;
            if (!DescendantsFirst && base.RequestFocus())
                return true;
            return children.Any(c => c.RequestFocus()) || DescendantsFirst && base.RequestFocus();
        }

        public partial class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }
    }
}
