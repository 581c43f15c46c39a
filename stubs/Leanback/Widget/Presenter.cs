// Stand-in for the AndroidX.Leanback.Widget presenters (Xamarin.AndroidX.Leanback): a presenter
// makes a view holder for an item and binds the item to it. ListRowPresenter shows a ListRow as
// its header and a HorizontalGridView of the row's items; VerticalGridPresenter shows an adapter's
// items in a VerticalGridView. Nothing is drawn.
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace AndroidX.Leanback.Widget
{
    public abstract partial class Presenter : Java.Lang.Object
    {
        public abstract ViewHolder OnCreateViewHolder(ViewGroup parent);

        public abstract void OnBindViewHolder(ViewHolder viewHolder, Java.Lang.Object item);

        public abstract void OnUnbindViewHolder(ViewHolder viewHolder);

        public virtual void OnViewAttachedToWindow(ViewHolder holder) { }

        public partial class ViewHolder : Java.Lang.Object
        {
            public ViewHolder(View view) { View = view; }

            public View View { get; }
        }

        public partial class ViewHolderTask : Java.Lang.Object
        {
            public ViewHolderTask() { }

            protected ViewHolderTask(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public virtual void Run(ViewHolder holder) { }
        }
    }

    public abstract partial class PresenterSelector : Java.Lang.Object
    {
        public abstract Presenter GetPresenter(Java.Lang.Object item);
    }

    public abstract partial class RowPresenter : Presenter
    {
        public RowHeaderPresenter HeaderPresenter { get; set; } = new RowHeaderPresenter();

        public new partial class ViewHolder : Presenter.ViewHolder
        {
            public ViewHolder(View view) : base(view) { }

            public Row Row { get; internal set; }

            public Presenter.ViewHolder HeaderViewHolder { get; internal set; }

            public IBaseOnItemViewClickedListener OnItemViewClickedListener { get; set; }

            public IBaseOnItemViewSelectedListener OnItemViewSelectedListener { get; set; }
        }
    }

    public partial class RowHeaderPresenter : Presenter
    {
        /// <summary>
        /// A bare TextView stands for the header here; the library inflates its own row header
        /// layout.
        /// </summary>
        public override Presenter.ViewHolder OnCreateViewHolder(ViewGroup parent) => new ViewHolder(new TextView(parent.Context));

        public override void OnBindViewHolder(Presenter.ViewHolder viewHolder, Java.Lang.Object item)
        {
            if (viewHolder.View is TextView header)
                header.Text = (item as Row)?.HeaderItem?.Name;
        }

        public override void OnUnbindViewHolder(Presenter.ViewHolder viewHolder)
        {
            if (viewHolder.View is TextView header)
                header.Text = null;
        }

        /// <summary>
        /// Empty in this stub; the library dims the header according to its select level.
        /// </summary>
        protected virtual void OnSelectLevelChanged(ViewHolder holder) { }

        public new partial class ViewHolder : Presenter.ViewHolder
        {
            public ViewHolder(View view) : base(view) { }

            public float SelectLevel { get; internal set; }
        }
    }

    public partial class ListRowPresenter : RowPresenter
    {
        public ListRowPresenter() { }

        /// <summary>A row: a vertical container with the header view, then a ListRowView of the items.</summary>
        public override Presenter.ViewHolder OnCreateViewHolder(ViewGroup parent)
        {
            var container = new LinearLayout(parent.Context);
            var header = HeaderPresenter?.OnCreateViewHolder(container);
            if (header?.View != null)
                container.AddView(header.View);
            var rowView = new ListRowView(parent.Context);
            container.AddView(rowView);
            var holder = new ViewHolder(container, rowView.GridView) { HeaderViewHolder = header };
            holder.Items = new ItemBridge(rowView.GridView,
                (item, o) => holder.OnItemViewClickedListener?.OnItemClicked(item, o, holder, holder.Row),
                (item, o) => holder.OnItemViewSelectedListener?.OnItemSelected(item, o, holder, holder.Row));
            return holder;
        }

        public override void OnBindViewHolder(Presenter.ViewHolder viewHolder, Java.Lang.Object item)
        {
            var holder = (ViewHolder)viewHolder;
            holder.Row = item as Row;
            if (holder.HeaderViewHolder != null)
                HeaderPresenter.OnBindViewHolder(holder.HeaderViewHolder, item);
            holder.Items.SetAdapter((item as ListRow)?.Adapter);
        }

        public override void OnUnbindViewHolder(Presenter.ViewHolder viewHolder)
        {
            var holder = (ViewHolder)viewHolder;
            holder.Items.SetAdapter(null);
            if (holder.HeaderViewHolder != null)
                HeaderPresenter.OnUnbindViewHolder(holder.HeaderViewHolder);
            holder.Row = null;
        }

        public new partial class ViewHolder : RowPresenter.ViewHolder
        {
            internal ItemBridge Items;

            internal ViewHolder(View rootView, HorizontalGridView gridView) : base(rootView) { GridView = gridView; }

            public HorizontalGridView GridView { get; }
        }

        public partial class SelectItemViewHolderTask : ViewHolderTask
        {
            public SelectItemViewHolderTask(int itemPosition) { ItemPosition = itemPosition; }

            protected SelectItemViewHolderTask(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public int ItemPosition { get; set; }

            /// <summary>Selects the item at ItemPosition in the row's grid.</summary>
            public override void Run(Presenter.ViewHolder holder)
            {
                if (holder is ListRowPresenter.ViewHolder row)
                    row.GridView.SelectedPosition = ItemPosition;
            }
        }
    }

    public partial class VerticalGridPresenter : Presenter
    {
        public VerticalGridPresenter() { }

        public int NumberOfColumns { get; set; } = -1;

        public IOnItemViewClickedListener OnItemViewClickedListener { get; set; }

        public IOnItemViewSelectedListener OnItemViewSelectedListener { get; set; }

        public override Presenter.ViewHolder OnCreateViewHolder(ViewGroup parent)
        {
            var grid = new VerticalGridView(parent.Context);
            // Passes an unset count of -1 straight on; the library throws IllegalStateException
            // when the column count was never set.
            grid.SetNumColumns(NumberOfColumns);
            var holder = new ViewHolder(grid);
            holder.Items = new ItemBridge(grid,
                (item, o) => OnItemViewClickedListener?.OnItemClicked(item, o, null, null),
                (item, o) => OnItemViewSelectedListener?.OnItemSelected(item, o, null, null));
            return holder;
        }

        /// <summary>Binds an ObjectAdapter: its items show in the grid through their presenters.</summary>
        public override void OnBindViewHolder(Presenter.ViewHolder viewHolder, Java.Lang.Object item) =>
            ((ViewHolder)viewHolder).Items.SetAdapter(item as ObjectAdapter);

        public override void OnUnbindViewHolder(Presenter.ViewHolder viewHolder) =>
            ((ViewHolder)viewHolder).Items.SetAdapter(null);

        public new partial class ViewHolder : Presenter.ViewHolder
        {
            internal ItemBridge Items;

            public ViewHolder(VerticalGridView view) : base(view) { GridView = view; }

            public VerticalGridView GridView { get; }
        }
    }
}
