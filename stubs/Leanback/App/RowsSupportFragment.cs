// Stand-in for AndroidX.Leanback.App.RowsSupportFragment (Xamarin.AndroidX.Leanback): a vertical
// list of rows. Its view is a VerticalGridView holding, per row of its adapter, the view the row's
// presenter makes (for a ListRow: the header text and a HorizontalGridView of the item views); it
// shows the rows again whenever the adapter changes. Clicking an item view (PerformClick) calls
// OnItemViewClickedListener, focusing one calls OnItemViewSelectedListener.
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using AndroidX.Leanback.Widget;

namespace AndroidX.Leanback.App
{
    public partial class RowsSupportFragment : AndroidX.Fragment.App.Fragment
    {
        private ObjectAdapter adapter;
        private VerticalGridView grid;
        private ItemBridge rows;
        private IBaseOnItemViewClickedListener clickedListener;
        private IBaseOnItemViewSelectedListener selectedListener;

        public ObjectAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                rows?.SetAdapter(value);
            }
        }

        public IBaseOnItemViewClickedListener OnItemViewClickedListener
        {
            get => clickedListener;
            set
            {
                clickedListener = value;
                foreach (var holder in RowHolders())
                    holder.OnItemViewClickedListener = value;
            }
        }

        public IBaseOnItemViewSelectedListener OnItemViewSelectedListener
        {
            get => selectedListener;
            set
            {
                selectedListener = value;
                foreach (var holder in RowHolders())
                    holder.OnItemViewSelectedListener = value;
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            grid = new VerticalGridView(container?.Context ?? Context);
            rows = new ItemBridge(grid, null, null, holder =>
            {
                if (holder is RowPresenter.ViewHolder row)
                {
                    row.OnItemViewClickedListener = clickedListener;
                    row.OnItemViewSelectedListener = selectedListener;
                }
            });
            rows.SetAdapter(adapter);
            return grid;
        }

        public void SetSelectedPosition(int rowPosition, bool smooth) => SetSelectedPosition(rowPosition, smooth, null);

        /// <summary>Selects a shown row and runs the task on that row's view holder.</summary>
        public void SetSelectedPosition(int rowPosition, bool smooth, Presenter.ViewHolderTask rowHolderTask)
        {
            if (rows == null || rowPosition < 0 || rowPosition >= rows.Holders.Count)
                return;
            grid.SelectedPosition = rowPosition;
            rowHolderTask?.Run(rows.Holders[rowPosition].Holder);
        }

        private IEnumerable<RowPresenter.ViewHolder> RowHolders() =>
            rows?.Holders.Select(h => h.Holder).OfType<RowPresenter.ViewHolder>() ?? Enumerable.Empty<RowPresenter.ViewHolder>();
    }
}
