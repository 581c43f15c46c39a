/*
 * Leanback presenter that shows each Category as a square TextView with the category name centred
 * on the category's own background colour. The holder fixes size, focus and text colour once when
 * it is created, and binding changes only the text and background, so unbinding has nothing to
 * reset. Each step reports exceptions through Methods.DisplayReportResultTrack rather than
 * throwing them.
 */
using System;
using AndroidX.Leanback.Widget;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using PlayTubeTv.Helpers.Models.Classes;
using PlayTubeTv.Helpers.Utils;

namespace PlayTubeTv.Ui.Presenters
{
    public class CategoryStringPresenter : Presenter
    {
        /// <summary>
        /// Both sides are in pixels and applied as fixed layout parameters, so every tile is 250 by
        /// 250 whatever the length of its name.
        /// </summary>
        private static int GRID_ITEM_WIDTH = 250;
        private static int GRID_ITEM_HEIGHT = 250;

        public override ViewHolder OnCreateViewHolder(ViewGroup parent)
        {
            try
            {
                var cardView = new TextView(parent.Context);
                return new CategoryStringPresenterViewHolder(cardView);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
                return null!;
            }
        }

        public override void OnBindViewHolder(ViewHolder viewHolder, Java.Lang.Object item)
        {
            try
            {
                if (viewHolder is CategoryStringPresenterViewHolder holder)
                {
                    // Items that are not a Category are ignored and the tile keeps its current
                    // text and colour.
                    if (item is Category category)
                    {
                        holder.TextView.Text = category.Name;
                        // Color.ParseColor throws on a null or unparseable value; the catch
                        // reports it after the name has already been set, leaving the previous
                        // background.
                        holder.TextView.SetBackgroundColor(Color.ParseColor(category.Color));
                    }
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        public override void OnUnbindViewHolder(ViewHolder viewHolder)
        {
            try
            {

            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        public override void OnViewAttachedToWindow(ViewHolder holder)
        {
            try
            {
                base.OnViewAttachedToWindow(holder);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        public class CategoryStringPresenterViewHolder : ViewHolder
        {
            public View MainView { get; }
            public TextView TextView { get; private set; }

            public CategoryStringPresenterViewHolder(View view) : base(view)
            {
                try
                {
                    MainView = view;

                    // The cast requires a TextView, which OnCreateViewHolder supplies.
                    TextView = (TextView)view;
                    TextView.LayoutParameters = new ViewGroup.LayoutParams(GRID_ITEM_WIDTH, GRID_ITEM_HEIGHT);
                    // Focusable in touch mode as well, so the tile can take focus in either input
                    // mode.
                    TextView.Focusable = true;
                    TextView.FocusableInTouchMode = true;
                    TextView.SetTextColor(Color.White);
                    TextView.Gravity = GravityFlags.Center;
                }
                catch (Exception exception)
                {
                    Methods.DisplayReportResultTrack(exception);
                }
            }
        }
    }
}
