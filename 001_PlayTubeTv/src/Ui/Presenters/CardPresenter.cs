/*
 * Leanback presenter that draws items as ImageCardView cards with a thumbnail, a two-line title
 * and a views-and-age line under it. OnCreateViewHolder builds a bare ImageCardView, and
 * CardPresenterViewHolder styles it once and wires its focus colouring. OnBindViewHolder fills the
 * card from either a VideoDataObject or a watch-later entry whose video sits under
 * Videos.VideoClass. OnUnbindViewHolder clears the images before the holder is reused. Every
 * callback reports exceptions through Methods.DisplayReportResultTrack and does not rethrow them.
 */
using System;
using AndroidX.Leanback.Widget;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.App;
using PlayTubeClient.Classes.Global;
using PlayTubeTv.Helpers.CacheLoaders;
using PlayTubeTv.Helpers.Utils;

namespace PlayTubeTv.Ui.Presenters
{
    public class CardPresenter : Presenter
    {
        /// <summary>
        /// Used for loading VideoDataObject thumbnails and for the localized views label; it is
        /// assigned only in the constructor.
        /// </summary>
        private readonly Activity ActivityContext;
        /// <summary>
        /// Pixel size handed to SetMainImageDimensions for the main image of every card, together
        /// with CARD_HEIGHT.
        /// </summary>
        private static int CARD_WIDTH = 400;
        private static int CARD_HEIGHT = 180;

        public CardPresenter(Activity activity)
        {
            try
            {
                ActivityContext = activity;
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        public override ViewHolder OnCreateViewHolder(Android.Views.ViewGroup parent)
        {
            try
            {
                var cardView = new ImageCardView(parent.Context);
                return new CardPresenterViewHolder(cardView);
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
                // Items are matched by runtime type, and an item of any other type leaves the
                // card's image and text untouched.
                if (viewHolder is CardPresenterViewHolder holder)
                {
                    switch (item)
                    {
                        case VideoDataObject video:
                            GlideImageLoader.LoadImage(ActivityContext, video.Thumbnail, holder.CardView.MainImageView, ImageStyle.CenterCrop, ImagePlaceholders.Drawable);
                            holder.TitleText.Text = video.Title;
                            // Convert.ToInt32 throws on a non-numeric or out-of-range Views value;
                            // the catch then reports it after the image load and title have
                            // already been applied.
                            holder.ContentText.Text = Methods.FunString.FormatCount(Convert.ToInt32(video.Views)) + " " + ActivityContext.GetText(Resource.String.Lbl_Views) + "  • " + video.TimeAgo;
                            break;
                        // Watch-later entries nest the video two levels down, and the
                        // null-conditional chain passes null to the loader and text fields when a
                        // level is missing; Convert.ToInt32 of null gives 0, so the count shows as
                        // FormatCount(0).
                        case PlayTubeClient.Classes.Video.DataWatchLaterVideos videoWhere:
                            GlideImageLoader.LoadImage(holder.MainView.Context, videoWhere.Videos?.VideoClass?.Thumbnail, holder.CardView.MainImageView, ImageStyle.CenterCrop, ImagePlaceholders.Drawable);
                            holder.TitleText.Text = videoWhere.Videos?.VideoClass?.Title;
                            holder.ContentText.Text = Methods.FunString.FormatCount(Convert.ToInt32(videoWhere.Videos?.VideoClass?.Views)) + " Views" + "  • " + videoWhere.Videos?.VideoClass?.TimeAgo;
                            break;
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
                if (viewHolder is CardPresenterViewHolder holder)
                {
                    // Both drawables are dropped so the holder carries no image into its next
                    // binding.
                    holder.CardView.BadgeImage = null;
                    holder.CardView.MainImage = null;
                }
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

        /// <summary>
        /// Holds the ImageCardView and its title and content TextViews, found once by id at
        /// creation so binding only sets values.
        /// </summary>
        public class CardPresenterViewHolder : ViewHolder
        {
            public View MainView { get; }
            public ImageCardView CardView { get; private set; }
            public TextView TitleText { get; private set; }
            public TextView ContentText { get; private set; }

            public CardPresenterViewHolder(View view) : base(view)
            {
                try
                {
                    MainView = view;
                    Android.Content.Context context = view.Context;
                    // The cast requires an ImageCardView, which is what OnCreateViewHolder passes
                    // in.
                    CardView = (ImageCardView)view;

                    // The info area sits under the image and stays visible whether or not the card
                    // has focus.
                    CardView.CardType = BaseCardView.CardTypeInfoUnder;
                    CardView.InfoVisibility = BaseCardView.CardRegionVisibleAlways;
                    CardView.Focusable = true;
                    CardView.FocusableInTouchMode = true;
                    CardView.SetMainImageDimensions(CARD_WIDTH, CARD_HEIGHT);
                    // The info area starts in the same colour that CardViewOnFocusChange restores
                    // when focus leaves.
                    CardView.SetBackgroundColor(new Color(AndroidX.Core.Content.ContextCompat.GetColor(context, Resource.Color.defaultcardimage_color)));
                    CardView.SetInfoAreaBackgroundColor(AndroidX.Core.Content.ContextCompat.GetColor(context, Resource.Color.defaultcardimage_color));
                    // The handler is attached once per holder, here, and stays attached across
                    // rebinds.
                    CardView.FocusChange += CardViewOnFocusChange;

                    TitleText = CardView.FindViewById<TextView>(Resource.Id.title_text);
                    TitleText.SetTextColor(Color.White);
                    TitleText.SetLines(2);
                    TitleText.SetTextSize(ComplexUnitType.Sp, 12);

                    ContentText = CardView.FindViewById<TextView>(Resource.Id.content_text);
                    ContentText.SetTextColor(Color.ParseColor("#efefef"));
                    ContentText.SetTextSize(ComplexUnitType.Sp, 10);
                }
                catch (Exception exception)
                {
                    Methods.DisplayReportResultTrack(exception);
                }
            }

            /// <summary>
            /// A focused card gets defaultcardimage_color2 behind its info area; losing focus
            /// reverts it to defaultcardimage_color.
            /// </summary>
            private void CardViewOnFocusChange(object sender, View.FocusChangeEventArgs e)
            {
                CardView?.SetInfoAreaBackgroundColor(AndroidX.Core.Content.ContextCompat.GetColor(MainView.Context, e.HasFocus ? Resource.Color.defaultcardimage_color2 : Resource.Color.defaultcardimage_color));
            }
        }
    }
}
