using System;
using Android.Content;
using Android.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Load.Resource.Bitmap;
using Bumptech.Glide.Request;
using PlayTubeTv.Helpers.Utils;

namespace PlayTubeTv.Helpers.CacheLoaders
{
    /// <summary>How a loaded image is cut to its view.</summary>
    public enum ImageStyle
    {
        CenterCrop, CircleCrop, RoundedCrop
    }

    /// <summary>What shows while the image loads or when it fails: a plain colour or the placeholder drawable.</summary>
    public enum ImagePlaceholders
    {
        Color, Drawable
    }

    public static class GlideImageLoader
    {
        /// <summary>
        /// Loads the image at url into the view through Glide. A null or empty url is handed to
        /// Glide as well, which then shows the error placeholder.
        /// </summary>
        public static void LoadImage(Context context, string url, ImageView image, ImageStyle style, ImagePlaceholders imagePlaceholders)
        {
            try
            {
                var options = new RequestOptions();

                switch (style)
                {
                    case ImageStyle.CircleCrop:
                        options = options.CircleCrop();
                        break;
                    case ImageStyle.RoundedCrop:
                        options = options.Transform(new CenterCrop(), new RoundedCorners(20));
                        break;
                    default:
                        options = options.CenterCrop();
                        break;
                }

                var placeholder = imagePlaceholders == ImagePlaceholders.Color ? Resource.Color.default_background : Resource.Drawable.background_placeholder;
                options = options.Placeholder(placeholder).Error(placeholder);

                Glide.With(context).Load(url).Apply(options).Into(image);
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }
    }
}
