// Stand-in for AndroidX.RecyclerView.Widget (Xamarin.AndroidX.RecyclerView): a list view that shows
// every item through its adapter (GetItemViewType, OnCreateViewHolder, OnBindViewHolder), each
// holder's ItemView a child of the list; a data change notified to the adapter renders them again.
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView : ViewGroup
    {
        private Adapter adapter;

        public RecyclerView(Context context) : base(context) { }

        internal override bool DescendantsFirst => true;

        public Adapter GetAdapter() => adapter;

        public virtual void SetAdapter(Adapter adapter)
        {
            this.adapter?.Views.Remove(this);
            this.adapter = adapter;
            adapter?.Views.Add(this);
            Render();
        }

        /// <summary>Makes a view holder for every item and binds it; the focused item keeps the focus.</summary>
        internal void Render()
        {
            var focusedAt = -1;
            for (var i = 0; i < ChildCount; i++)
                if (GetChildAt(i).HasFocus)
                    focusedAt = i;
            RemoveAllViews();
            for (var position = 0; adapter != null && position < adapter.ItemCount; position++)
            {
                var holder = adapter.OnCreateViewHolder(this, adapter.GetItemViewType(position));
                if (holder == null)
                    continue;
                holder.Position = position;
                adapter.OnBindViewHolder(holder, position);
                AddView(holder.ItemView);
            }
            GetChildAt(focusedAt)?.RequestFocus();
        }

        public abstract partial class Adapter : Java.Lang.Object
        {
            internal readonly List<RecyclerView> Views = new();

            public abstract int ItemCount { get; }

            public virtual int GetItemViewType(int position) => 0;

            public virtual long GetItemId(int position) => -1;

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public void NotifyDataSetChanged() => Views.ForEach(v => v.Render());

            public void NotifyItemRangeInserted(int positionStart, int itemCount) => NotifyDataSetChanged();
        }

        public abstract partial class ViewHolder : Java.Lang.Object
        {
            internal int Position = -1;

            protected ViewHolder(View itemView) { ItemView = itemView; }

            public View ItemView { get; }

            /// <summary>The item's position in the adapter, -1 (NO_POSITION) before it is bound.</summary>
            public int BindingAdapterPosition => Position;
        }
    }
}
