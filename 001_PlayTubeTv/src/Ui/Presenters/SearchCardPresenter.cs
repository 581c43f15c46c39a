/*
 * Leanback presenter that turns VideoDataObject items into image cards for search results.
 * OnCreateViewHolder makes one ImageCardView per holder, and the holder's constructor applies all
 * fixed styling once: card type, focus, image size, colors and text views. OnBindViewHolder then
 * only loads the thumbnail through GlideImageLoader and sets the title, while OnUnbindViewHolder
 * clears the images before the card is reused. Every callback logs and swallows its exceptions.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Leanback.Widget;
using PlayTubeClient.Classes.Global;
using PlayTubeTv.Helpers.CacheLoaders;
using PlayTubeTv.Helpers.Utils;
using Methods = PlayTubeTv.Helpers.Utils.Methods;

namespace PlayTubeTv.Ui.Presenters
{
    public class SearchCardPresenter : Presenter
    {
        private readonly Activity ActivityContext;

        public SearchCardPresenter(Activity activity)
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

        public override ViewHolder OnCreateViewHolder(ViewGroup parent)
        {
            try
            {
                // The card is built from the parent's context, not from the stored activity.
                var cardView = new ImageCardView(parent.Context);
                return new SearchCardPresenterViewHolder(cardView);
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
                // On failure the presenter hands null back to the Leanback framework.
                return null;
            }
        }

        public override void OnBindViewHolder(ViewHolder viewHolder, Java.Lang.Object item)
        {
            try
            {
                var searchCardPresenterViewHolder = viewHolder as SearchCardPresenterViewHolder;
                if (searchCardPresenterViewHolder != null)
                {
                    // Items of any other type leave the card's image and title unchanged.
                    var video = item as VideoDataObject;
                    if (video != null)
                    {
                        // The thumbnail is center-cropped into the card's main image view, with a
                        // drawable placeholder shown until it loads.
                        GlideImageLoader.LoadImage(searchCardPresenterViewHolder.MainView.Context, video.Thumbnail, searchCardPresenterViewHolder.CardView.MainImageView, ImageStyle.CenterCrop, ImagePlaceholders.Drawable);

                        searchCardPresenterViewHolder.TitleText.Text = video.Title;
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
                var searchCardPresenterViewHolder = viewHolder as SearchCardPresenterViewHolder;
                if (searchCardPresenterViewHolder != null)
                {
                    // Clearing both images drops the references to loaded drawables while the view
                    // waits to be reused.
                    searchCardPresenterViewHolder.CardView.BadgeImage = null;
                    searchCardPresenterViewHolder.CardView.MainImage = null;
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

        public class SearchCardPresenterViewHolder : ViewHolder
        {
            public SearchCardPresenterViewHolder(View view) : base(view)
            {
                try
                {
                    MainView = view;
                    var context = view.Context;

                    // The cast assumes the view came from OnCreateViewHolder. Any other view
                    // throws here and is logged, leaving the properties null.
                    CardView = (ImageCardView)view;
                    CardView.CardType = BaseCardView.CardTypeInfoUnder;
                    CardView.InfoVisibility = BaseCardView.CardRegionVisibleAlways;
                    CardView.Focusable = true;
                    CardView.FocusableInTouchMode = true;
                    // Fixes the image area at 400 by 180 pixels for every card, whatever the
                    // thumbnail's own size.
                    CardView.SetMainImageDimensions(CARD_WIDTH, CARD_HEIGHT);
                    CardView.SetBackgroundColor(new Color(ContextCompat.GetColor(context, Resource.Color.grey_900)));
                    CardView.SetInfoAreaBackgroundColor(ContextCompat.GetColor(context, Resource.Color.default_background));

                    TitleText = CardView.FindViewById<TextView>(Resource.Id.title_text);
                    TitleText.SetTextColor(Color.White);
                    // An exact line count keeps the info area the same height whatever the title
                    // length.
                    TitleText.SetLines(2);
                    TitleText.SetTextSize(Android.Util.ComplexUnitType.Sp, 12);

                    ContentText = CardView.FindViewById<TextView>(Resource.Id.content_text);
                    ContentText.SetTextColor(Color.ParseColor("#efefef"));
                    ContentText.SetTextSize(Android.Util.ComplexUnitType.Sp, 10);
                    // The content line is styled but hidden, so only the title appears under the
                    // image.
                    ContentText.Visibility = ViewStates.Gone;
                }
                catch (Exception e)
                {
                    Methods.DisplayReportResultTrack(e);
                }
            }

            public View MainView { get; }
            public ImageCardView CardView { get; private set; }
            public TextView TitleText { get; private set; }
            public TextView ContentText { get; private set; }
        }

        /// <summary>
        /// Pixel size of each card's main image, read in every holder's constructor.
        /// </summary>
        private static int CARD_WIDTH = 400;
        private static int CARD_HEIGHT = 180;
    }
}
