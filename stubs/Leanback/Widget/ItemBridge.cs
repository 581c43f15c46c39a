// Stand-in for AndroidX.Leanback.Widget.ItemBridgeAdapter (Xamarin.AndroidX.Leanback): shows an
// ObjectAdapter's items in a grid view through their presenters and reports clicks (PerformClick
// on an item view) and selection (focus on an item view) for each item. Beside it, two pieces the
// Leanback and ExoPlayer views share: the app's resource ids by name (as library layouts refer to
// them) and the end of a text edit on Enter.
using System;
using System.Collections.Generic;
using Android.Views;

namespace AndroidX.Leanback.Widget
{
    internal sealed class ItemBridge
    {
        private readonly ViewGroup grid;
        private readonly Action<Presenter.ViewHolder, Java.Lang.Object> clicked;
        private readonly Action<Presenter.ViewHolder, Java.Lang.Object> selected;
        private readonly Action<Presenter.ViewHolder> created;
        private readonly List<(Presenter Presenter, Presenter.ViewHolder Holder)> holders = new();
        private ObjectAdapter adapter;

        /// <summary>clicked and selected may be null (items that report neither); created sees each new holder before it is bound.</summary>
        internal ItemBridge(ViewGroup grid, Action<Presenter.ViewHolder, Java.Lang.Object> clicked, Action<Presenter.ViewHolder, Java.Lang.Object> selected, Action<Presenter.ViewHolder> created = null)
        {
            this.grid = grid;
            this.clicked = clicked;
            this.selected = selected;
            this.created = created;
        }

        internal IReadOnlyList<(Presenter Presenter, Presenter.ViewHolder Holder)> Holders => holders;

        /// <summary>Shows the adapter's items, and shows them again whenever the adapter changes.</summary>
        internal void SetAdapter(ObjectAdapter value)
        {
            if (adapter != null)
                adapter.Changed -= Render;
            adapter = value;
            if (adapter != null)
                adapter.Changed += Render;
            Render();
        }

        internal void Render()
        {
            foreach (var (presenter, holder) in holders)
                presenter.OnUnbindViewHolder(holder);
            holders.Clear();
            grid.RemoveAllViews();
            for (var i = 0; adapter != null && i < adapter.Size(); i++)
            {
                var item = adapter.Get(i);
                var presenter = adapter.GetPresenter(item);
                var holder = presenter?.OnCreateViewHolder(grid);
                if (holder?.View == null)
                    continue;
                created?.Invoke(holder);
                presenter.OnBindViewHolder(holder, item);
                grid.AddView(holder.View);
                presenter.OnViewAttachedToWindow(holder);
                holders.Add((presenter, holder));
                if (clicked != null)
                    holder.View.Click += (_, _) => clicked(holder, item);
                if (selected != null)
                    holder.View.FocusChange += (_, e) =>
                    {
                        if (e.HasFocus)
                            selected(holder, item);
                    };
            }
        }
    }

    /// <summary>The app's resource ids by name (its Resource designer), as library layouts use them.</summary>
    internal static class AppResource
    {
        internal static int Id(string name) => Find("Id", name);

        internal static int Find(string kind, string name) => Android.Content.Res.Resources.IdOf(kind, name) ?? 0;
    }

    /// <summary>Ends an edit on Enter or the D-pad centre, as an input's IME action does.</summary>
    internal sealed class EditorAction : Java.Lang.Object, View.IOnKeyListener
    {
        private readonly Action done;

        internal EditorAction(Action done) { this.done = done; }

        public bool OnKey(View v, Keycode keyCode, KeyEvent e)
        {
            if (keyCode != Keycode.Enter && keyCode != Keycode.DpadCenter)
                return false;
            if (e?.Action != KeyEventActions.Up)
                done();
            return true;
        }
    }
}
