// Stand-in for Android.Views.View and ViewGroup (Mono.Android): views keep their state (id, tag,
// visibility, children) so a screen can be printed and clicked; nothing is drawn.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public partial class View : Java.Lang.Object
    {
        public View(Context context) { Context = context; }

        public Context Context { get; }

        public virtual int Id { get; set; } = -1;

        public Java.Lang.Object Tag { get; set; }

        public virtual ViewStates Visibility { get; set; } = ViewStates.Visible;

        public ViewGroup Parent { get; internal set; }

        private IOnClickListener onClickListener;

        public event EventHandler Click;

        public void SetOnClickListener(IOnClickListener listener) => onClickListener = listener;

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

        public partial interface IOnClickListener
        {
            void OnClick(View v);
        }
    }

    public partial class ViewGroup : View
    {
        private readonly List<View> children = new();

        public ViewGroup(Context context) : base(context) { }

        public IReadOnlyList<View> Children => children;

        public int ChildCount => children.Count;

        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

        public virtual void AddView(View child)
        {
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
    }

    public partial class LayoutInflater : Java.Lang.Object { }
}
