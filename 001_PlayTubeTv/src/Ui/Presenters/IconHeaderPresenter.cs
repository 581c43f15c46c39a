/*
 * Leanback row-header presenter that draws each header as an icon and a name, inflated from
 * Style_IconSelector, and fades it with the row's selection. OnCreateViewHolder reads the
 * unselected alpha from lb_browse_header_unselect_alpha and starts the view at that alpha;
 * OnSelectLevelChanged then raises it linearly towards full opacity as the select level grows.
 * OnBindViewHolder expects a ListRow whose HeaderItem is an IconHeaderItem and copies its name and
 * icon. The nested selector hands out a new IconHeaderPresenter for every item.
 */
using System;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Leanback.Widget;
using PlayTubeTv.Ui.Models;
using PlayTubeTv.Helpers.Utils;

namespace PlayTubeTv.Ui.Presenters
{
    public class IconHeaderPresenter : RowHeaderPresenter
    {
        /// <summary>
        /// Shared by all holders of this presenter, set each time a holder is created and read by
        /// OnSelectLevelChanged.
        /// </summary>
        private float MUnselectedAlpha;

        public class IconHeaderPresenterSelector : PresenterSelector
        {
            /// <summary>
            /// The item is ignored, and each call returns a new presenter instance.
            /// </summary>
            public override Presenter GetPresenter(Java.Lang.Object item)
            {
                return new IconHeaderPresenter();
            }
        }

        public override Presenter.ViewHolder OnCreateViewHolder(ViewGroup parent)
        {
            try
            {
                // With base and pbase both 1, GetFraction returns the fraction resource as a plain
                // float.
                MUnselectedAlpha = parent.Resources.GetFraction(Resource.Fraction.lb_browse_header_unselect_alpha, 1, 1);
                var inflater = (LayoutInflater)parent.Context?.GetSystemService("layout_inflater")!;
                var itemView = inflater?.Inflate(Resource.Layout.Style_IconSelector, null);
                itemView.Alpha = MUnselectedAlpha;
                return new IconHeaderPresenterViewHolder(itemView);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
                // If inflation fails, the default RowHeaderPresenter holder is returned; it is not
                // an IconHeaderPresenterViewHolder, so later binds run only the base behaviour.
                return base.OnCreateViewHolder(parent);
            }
        }

        public override void OnBindViewHolder(Presenter.ViewHolder viewHolder, Java.Lang.Object item)
        {
            try
            {
                base.OnBindViewHolder(viewHolder, item);

                if (viewHolder is IconHeaderPresenterViewHolder holder)
                {
                    // The casts throw if the item is not a ListRow or its header is not an
                    // IconHeaderItem; the catch reports it after the base bind has already run.
                    var headerItem = (IconHeaderItem)((ListRow)item).HeaderItem;

                    if (headerItem != null)
                    {
                        holder.Name.Text = headerItem.Name;
                        holder.Image.SetImageResource(headerItem.GetIconResId());
                    } 
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        public override void OnUnbindViewHolder(Presenter.ViewHolder viewHolder)
        {
            try
            {
                base.OnUnbindViewHolder(viewHolder);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        protected override void OnSelectLevelChanged(ViewHolder holder)
        {
            try
            {
                base.OnSelectLevelChanged(holder);
                // Linear blend: with an unselected alpha of 0.5 and SelectLevel 0.5, alpha is 0.5
                // + 0.5 * 0.5 = 0.75; level 0 gives the unselected alpha and level 1 gives 1.0.
                holder.View.Alpha = MUnselectedAlpha + holder.SelectLevel * (1.0f - MUnselectedAlpha);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        public class IconHeaderPresenterViewHolder : ViewHolder
        {
            public View MainView { get; }
            public ImageView Image { get; private set; }
            public TextView Name { get; private set; }

            public IconHeaderPresenterViewHolder(View view) : base(view)
            {
                try
                {
                    MainView = view;
                    // The header view is made focusable so it can take focus itself.
                    MainView.Focusable = true;
                    Image = MainView.FindViewById<ImageView>(Resource.Id.image);
                    Name = MainView.FindViewById<TextView>(Resource.Id.name);
                }
                catch (Exception exception)
                {
                    Methods.DisplayReportResultTrack(exception);
                }
            }
        }
    }
}
