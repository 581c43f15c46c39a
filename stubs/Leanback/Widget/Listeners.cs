// Stand-in for the AndroidX.Leanback.Widget item listeners (Xamarin.AndroidX.Leanback): told when
// an item view is clicked or selected, with the item, its row and their view holders.
namespace AndroidX.Leanback.Widget
{
    public partial interface IBaseOnItemViewClickedListener
    {
        void OnItemClicked(Presenter.ViewHolder itemViewHolder, Java.Lang.Object item, RowPresenter.ViewHolder rowViewHolder, Java.Lang.Object row);
    }

    public partial interface IBaseOnItemViewSelectedListener
    {
        void OnItemSelected(Presenter.ViewHolder itemViewHolder, Java.Lang.Object item, RowPresenter.ViewHolder rowViewHolder, Java.Lang.Object row);
    }

    public partial interface IOnItemViewClickedListener : IBaseOnItemViewClickedListener
    {
        void OnItemClicked(Presenter.ViewHolder itemViewHolder, Java.Lang.Object item, RowPresenter.ViewHolder rowViewHolder, Row row);

        void IBaseOnItemViewClickedListener.OnItemClicked(Presenter.ViewHolder itemViewHolder, Java.Lang.Object item, RowPresenter.ViewHolder rowViewHolder, Java.Lang.Object row) =>
            OnItemClicked(itemViewHolder, item, rowViewHolder, row as Row);
    }

    public partial interface IOnItemViewSelectedListener : IBaseOnItemViewSelectedListener
    {
        void OnItemSelected(Presenter.ViewHolder itemViewHolder, Java.Lang.Object item, RowPresenter.ViewHolder rowViewHolder, Row row);

        void IBaseOnItemViewSelectedListener.OnItemSelected(Presenter.ViewHolder itemViewHolder, Java.Lang.Object item, RowPresenter.ViewHolder rowViewHolder, Java.Lang.Object row) =>
            OnItemSelected(itemViewHolder, item, rowViewHolder, row as Row);
    }
}
