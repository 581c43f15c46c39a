using System;
using Android.App;
using Android.Views;
using Android.Widget;
using PlayTubeTv.Helpers.Utils;
using Xamarin.Facebook.Ads;

namespace PlayTubeTv.Helpers.Ads
{
    /// <summary>Facebook Audience Network banners.</summary>
    public static class AdsFacebook
    {
        /// <summary>
        /// Puts a 50dp banner into the container and loads it; the container shows once an ad
        /// arrives and is hidden on an error. Returns the banner, which the activity destroys with
        /// itself, or null when no placement id is set. The content view beside it is left as it is.
        /// </summary>
        public static AdView InitAdView(Activity activity, LinearLayout adContainer, View contentView)
        {
            try
            {
                if (string.IsNullOrEmpty(AppSettings.AdsFbBannerKey)) return null;

                var adView = new AdView(activity, AppSettings.AdsFbBannerKey, AdSize.BannerHeight50);
                adContainer.AddView(adView);
                adView.LoadAd(adView.BuildLoadAdConfig().WithAdListener(new BannerAdListener(adContainer)).Build());
                return adView;
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
                return null;
            }
        }

        private class BannerAdListener : Java.Lang.Object, IAdListener
        {
            private readonly LinearLayout AdContainer;

            public BannerAdListener(LinearLayout adContainer)
            {
                AdContainer = adContainer;
            }

            public void OnError(IAd ad, AdError adError)
            {
                try
                {
                    AdContainer.Visibility = ViewStates.Gone;
                }
                catch (Exception e)
                {
                    Methods.DisplayReportResultTrack(e);
                }
            }

            public void OnAdLoaded(IAd ad)
            {
                try
                {
                    AdContainer.Visibility = ViewStates.Visible;
                }
                catch (Exception e)
                {
                    Methods.DisplayReportResultTrack(e);
                }
            }
        }
    }
}
