/*
 * Binds a list of video records to leanback image cards for a vertical grid. Each card shows the
 * thumbnail, a two-line title, and a line joining the formatted view count, the views label and
 * the time-ago text. The view holder builds and styles its card once. It then forwards the card's
 * focus, click and long-click events through the adapter's private relay methods, which raise the
 * public ItemFocusChange, ItemClick and ItemLongClick events with the holder's current position.
 * If a separate grid was supplied through SetVerticalGridView before holders are created, pressing
 * left on a card whose position is a multiple of three hands focus to that grid.
 */
using System;
using System.Collections.ObjectModel;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Leanback.Widget;
using AndroidX.RecyclerView.Widget;
using PlayTubeClient.Classes.Global;
using PlayTubeTv.Helpers.CacheLoaders;
using PlayTubeTv.Helpers.Utils;
using Object = Java.Lang.Object;

namespace PlayTubeTv.Ui.Activities.Video.Adapters
{
    public class VideoHorizontalAdapter : RecyclerView.Adapter 
    {
        #region Variables Basic

        private readonly Activity ActivityContext;
        /// <summary>
        /// Public and replaceable. ItemCount treats a null list as empty, but GetItem and
        /// OnBindViewHolder index it directly.
        /// </summary>
        public ObservableCollection<VideoDataObject> VideoList = new ObservableCollection<VideoDataObject>();

        /// <summary>
        /// Main image size in pixels, passed to every card through SetMainImageDimensions. Because
        /// it is static, one value is shared by all adapter instances.
        /// </summary>
        private static int CARD_WIDTH = 450;
        private static int CARD_HEIGHT = 180;

        /// <summary>
        /// Each holder copies this reference when it is created. It must therefore be set before
        /// the grid starts creating views, or those holders get no left-key handoff.
        /// </summary>
        private VerticalGridView GridView;

        #endregion

        public VideoHorizontalAdapter(Activity context)
        {
            ActivityContext = context;
        }

        public void SetVerticalGridView(VerticalGridView gridView)
        {
            GridView = gridView;
        }

        public event EventHandler<VideoAdapterClickEventArgs> ItemFocusChange;
        public event EventHandler<VideoAdapterClickEventArgs> ItemClick;
        public event EventHandler<VideoAdapterClickEventArgs> ItemLongClick;


        // Create new views (invoked by the layout manager)
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            try
            {
                // Each holder gets a fresh ImageCardView, styled in the holder constructor. On
                // failure the error is reported and null is returned to the RecyclerView.
                var view = new ImageCardView(parent.Context);
                return new VideoHorizontalAdapterViewHolder(view, GridView, OnFocusChange, OnClick, OnLongClick);
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
                return null;
            }
        }

        // Replace the contents of a view (invoked by the layout manager)
        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            try
            {
                if (viewHolder is VideoHorizontalAdapterViewHolder holder)
                {
                    // The position must lie within VideoList. Any exception here, including a
                    // failed view-count conversion, is reported and stops binding for this card.
                    var item = VideoList[position];
                    if (item != null)
                    {
                        GlideImageLoader.LoadImage(ActivityContext, item.Thumbnail, holder.CardView.MainImageView, ImageStyle.CenterCrop, ImagePlaceholders.Drawable);

                        holder.TitleText.Text = item.Title;
                        // Text is the formatted count, a space, the views label, two spaces, a
                        // bullet and the time-ago text. Convert.ToInt32 throws when Views cannot
                        // be read as a 32-bit integer.
                        holder.ContentText.Text = Methods.FunString.FormatCount(Convert.ToInt32(item.Views)) + " " + ActivityContext.GetText(Resource.String.Lbl_Views) + "  • " + item.TimeAgo;
                    }
                }
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        /// <summary>
        /// A null list yields zero items instead of throwing.
        /// </summary>
        public override int ItemCount => VideoList?.Count ?? 0;

        public VideoDataObject GetItem(int position)
        {
            // There is no bounds check, so an out-of-range index throws; the activity's handlers
            // return early on negative positions.
            return VideoList[position];
        }

        public override long GetItemId(int position)
        {
            try
            {
                // The id is the position itself, so ids follow positions rather than videos.
                return position;
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
                return 0;
            }
        }

        public override int GetItemViewType(int position)
        {
            try
            {
                // Returning the position makes each position its own view type, so RecyclerView
                // only reuses a holder for the same position.
                return position;
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
                return 0;
            }
        }

        /// <summary>
        /// These relays are handed to each holder as callbacks. Holders call them without checks,
        /// and the null-conditional invoke does nothing when no one has subscribed.
        /// </summary>
        private void OnFocusChange(VideoAdapterClickEventArgs args)
        {
            ItemFocusChange?.Invoke(this, args);
        }

        private void OnClick(VideoAdapterClickEventArgs args)
        {
            ItemClick?.Invoke(this, args);
        }

        private void OnLongClick(VideoAdapterClickEventArgs args)
        {
            ItemLongClick?.Invoke(this, args);
        }

        public class VideoHorizontalAdapterViewHolder : RecyclerView.ViewHolder, View.IOnKeyListener
        {
            #region Variables Basic

            private View MainView { get; set; }
            private VerticalGridView GridView { get; set; }
            public ImageCardView CardView { get; private set; }
            public TextView TitleText { get; private set; }
            public TextView ContentText { get; private set; }

            #endregion

            public VideoHorizontalAdapterViewHolder(View itemView, VerticalGridView gridView, Action<VideoAdapterClickEventArgs> focusChangeListener, Action<VideoAdapterClickEventArgs> clickListener, Action<VideoAdapterClickEventArgs> longClickListener) : base(itemView)
            {
                try
                {
                    MainView = itemView;
                    GridView = gridView;
                    var context = itemView.Context;

                    CardView = (ImageCardView)itemView;
                    // The info area sits under the image and stays visible whether or not the card
                    // is focused. The card and its info area both start in the unfocused row
                    // color.
                    CardView.CardType = BaseCardView.CardTypeInfoUnder;
                    CardView.InfoVisibility = BaseCardView.CardRegionVisibleAlways;
                    CardView.Focusable = true;
                    CardView.FocusableInTouchMode = true;
                    CardView.SetMainImageDimensions(CARD_WIDTH, CARD_HEIGHT);
                    CardView.SetBackgroundColor(new Color(ContextCompat.GetColor(context, Resource.Color.defaultInfoRowsBackgroundColor)));
                    CardView.SetInfoAreaBackgroundColor(ContextCompat.GetColor(context, Resource.Color.defaultInfoRowsBackgroundColor));

                    // These TextViews come from the card's own layout and are kept so binding can
                    // write to them without further lookups.
                    TitleText = CardView.FindViewById<TextView>(Resource.Id.title_text);
                    TitleText.SetTextColor(Color.White);
                    TitleText.SetLines(2);
                    TitleText.SetTextSize(Android.Util.ComplexUnitType.Sp, 12);

                    ContentText = CardView.FindViewById<TextView>(Resource.Id.content_text);
                    ContentText.SetTextColor(Color.ParseColor("#efefef"));
                    ContentText.SetTextSize(Android.Util.ComplexUnitType.Sp, 10);

                    // Key handling is only attached when a grid was supplied. Without
                    // SetVerticalGridView, left presses fall through to the default focus search.
                    if (GridView != null)
                        itemView.SetOnKeyListener(this);

                    // Position is read when the event fires, so a recycled holder reports its
                    // current binding. It is -1 (RecyclerView.NoPosition) when the holder is
                    // unbound, and handlers check for this.
                    itemView.FocusChange += (sender, e) => focusChangeListener.Invoke(new VideoAdapterClickEventArgs { View = itemView, Position = BindingAdapterPosition, HasFocus = e.HasFocus });
                    itemView.Click += (sender, e) => clickListener.Invoke(new VideoAdapterClickEventArgs { View = itemView, Position = BindingAdapterPosition });
                    itemView.LongClick += (sender, e) => longClickListener.Invoke(new VideoAdapterClickEventArgs { View = itemView, Position = BindingAdapterPosition });
                }
                catch (Exception e)
                {
                    Methods.DisplayReportResultTrack(e);
                }
            }

            private void CardViewOnFocusChange(object sender, View.FocusChangeEventArgs e)
            {
                CardView?.SetInfoAreaBackgroundColor(ContextCompat.GetColor(MainView.Context, e.HasFocus ? Resource.Color.defaultFocusHighlightColor : Resource.Color.defaultInfoRowsBackgroundColor));
            }

            /// <summary>
            /// A key-down left press from position 0, 3, 6 and so on (the leftmost column of a
            /// three-column grid) moves focus to the supplied grid and consumes the event. Any
            /// other key, a key-up, or a press from another column returns false so default
            /// navigation runs. Example: position 4 gives 4 % 3 = 1, so left moves within the row.
            /// </summary>
            public bool OnKey(View v, Keycode keyCode, KeyEvent e)
            {
                if (BindingAdapterPosition % 3 == 0 && e.Action == KeyEventActions.Down && keyCode == Keycode.DpadLeft)
                {
                    GridView?.RequestFocus();
                    return true;
                }
                return false;
            }
        }
    }

    /// <summary>
    /// Shared by all three events. HasFocus is only set for focus changes and stays false for
    /// clicks and long clicks.
    /// </summary>
    public class VideoAdapterClickEventArgs : EventArgs
    {
        public View View { get; set; }
        public int Position { get; set; }
        public bool HasFocus { get; set; }
    }
}
