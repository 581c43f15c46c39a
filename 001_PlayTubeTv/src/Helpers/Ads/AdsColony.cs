using System;
using Android.App;
using Android.Views;
using Android.Widget;
using Com.Adcolony.Sdk;
using PlayTubeTv.Helpers.Utils;

namespace PlayTubeTv.Helpers.Ads
{
    /// <summary>AdColony banners.</summary>
    public static class AdsColony
    {
        /// <summary>
        /// Configures AdColony with the app and banner zone ids and requests a banner of the given
        /// size into the container; the container is hidden when none comes. Nothing is requested
        /// while either id is empty. The content view beside it is left as it is.
        /// </summary>
        public static void InitBannerAd(Activity activity, LinearLayout adContainer, AdColonyAdSize adSize, View contentView)
        {
            try
            {
                if (string.IsNullOrEmpty(AppSettings.AdColonyAppId) || string.IsNullOrEmpty(AppSettings.AdColonyBannerZoneId)) return;

                AdColony.Configure(activity, AppSettings.AdColonyAppId, AppSettings.AdColonyBannerZoneId);
                AdColony.RequestAdView(AppSettings.AdColonyBannerZoneId, new BannerAdListener(adContainer), adSize);
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        private class BannerAdListener : AdColonyAdViewListener
        {
            private readonly LinearLayout AdContainer;

            public BannerAdListener(LinearLayout adContainer)
            {
                AdContainer = adContainer;
            }

            public override void OnRequestFilled(AdColonyAdView ad)
            {
                try
                {
                    AdContainer.RemoveAllViews();
                    AdContainer.AddView(ad);
                    AdContainer.Visibility = ViewStates.Visible;
                }
                catch (Exception e)
                {
                    Methods.DisplayReportResultTrack(e);
                }
            }

            public override void OnRequestNotFilled(AdColonyZone zone)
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
        }
    }
}
