// Stand-in for AndroidX.Leanback.App.VerticalGridSupportFragment (Xamarin.AndroidX.Leanback): a
// grid of items. Its view is a FrameLayout holding the VerticalGridView its GridPresenter makes,
// with the adapter's items shown through their presenters, again whenever the adapter changes.
// Clicking an item view (PerformClick) calls OnItemViewClickedListener with no row.
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Leanback.Widget;

namespace AndroidX.Leanback.App
{
    public partial class VerticalGridSupportFragment : AndroidX.Fragment.App.Fragment
    {
        private FrameLayout frame;
        private ObjectAdapter adapter;
        private VerticalGridPresenter gridPresenter;
        private VerticalGridPresenter.ViewHolder gridHolder;
        private VerticalGridPresenter shownBy;
        private IOnItemViewClickedListener clickedListener;
        private IOnItemViewSelectedListener selectedListener;

        public ObjectAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                ShowGrid();
            }
        }

        public VerticalGridPresenter GridPresenter
        {
            get => gridPresenter;
            set
            {
                gridPresenter = value;
                ShowGrid();
            }
        }

        public IOnItemViewClickedListener OnItemViewClickedListener
        {
            get => clickedListener;
            set
            {
                clickedListener = value;
                if (gridPresenter != null)
                    gridPresenter.OnItemViewClickedListener = value;
            }
        }

        public void SetOnItemViewSelectedListener(IOnItemViewSelectedListener listener)
        {
            selectedListener = listener;
            if (gridPresenter != null)
                gridPresenter.OnItemViewSelectedListener = listener;
        }

        /// <summary>
        /// Before the view exists the position is dropped here; Leanback keeps it and applies it
        /// once the grid is made.
        /// </summary>
        public void SetSelectedPosition(int position)
        {
            if (gridHolder != null)
                gridHolder.GridView.SelectedPosition = position;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            frame = new FrameLayout(container?.Context ?? Context);
            ShowGrid();
            return frame;
        }

        private void ShowGrid()
        {
            if (frame == null)
                return;
            if (gridHolder != null)
                shownBy.OnUnbindViewHolder(gridHolder);
            gridHolder = null;
            frame.RemoveAllViews();
            if (gridPresenter == null)
                return;
            gridPresenter.OnItemViewClickedListener = clickedListener;
            gridPresenter.OnItemViewSelectedListener = selectedListener;
            shownBy = gridPresenter;
            gridHolder = (VerticalGridPresenter.ViewHolder)gridPresenter.OnCreateViewHolder(frame);
            frame.AddView(gridHolder.View);
            gridPresenter.OnBindViewHolder(gridHolder, adapter);
        }
    }
}
