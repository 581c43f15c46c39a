using System;
using Android.App;
using Android.Gms.Ads;
using Android.Gms.Ads.AppOpen;
using Android.Gms.Ads.Interstitial;
using Android.Gms.Ads.Rewarded;
using Android.Gms.Ads.RewardedInterstitial;
using Android.Views;
using PlayTubeTv.Helpers.Utils;

namespace PlayTubeTv.Helpers.Ads
{
    /// <summary>
    /// Google Mobile Ads (AdMob). A full-screen ad is requested on each call and shown as soon as it
    /// loads; a failed load shows nothing. An empty ad unit id in AppSettings turns its format off.
    /// </summary>
    public static class AdsGoogle
    {
        public static void Ad_AppOpenManager(Activity activity)
        {
            try
            {
                if (string.IsNullOrEmpty(AppSettings.AdAppOpenKey)) return;
                AppOpenAd.Load(activity, AppSettings.AdAppOpenKey, new AdRequest.Builder().Build(), new AppOpenLoadCallback(activity));
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        public static void Ad_RewardedVideo(Activity activity)
        {
            try
            {
                if (string.IsNullOrEmpty(AppSettings.AdRewardVideoKey)) return;
                RewardedAd.Load(activity, AppSettings.AdRewardVideoKey, new AdRequest.Builder().Build(), new RewardedLoadCallback(activity));
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        public static void Ad_Interstitial(Activity activity)
        {
            try
            {
                if (string.IsNullOrEmpty(AppSettings.AdInterstitialKey)) return;
                InterstitialAd.Load(activity, AppSettings.AdInterstitialKey, new AdRequest.Builder().Build(), new InterstitialLoadCallback(activity));
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        public static void Ad_RewardedInterstitial(Activity activity)
        {
            try
            {
                if (string.IsNullOrEmpty(AppSettings.AdRewardedInterstitialKey)) return;
                RewardedInterstitialAd.Load(activity, AppSettings.AdRewardedInterstitialKey, new AdRequest.Builder().Build(), new RewardedInterstitialLoadCallback(activity));
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        /// <summary>
        /// Loads the layout's banner (its ad unit id is set on the AdView); the banner shows once an
        /// ad arrives and is hidden when none comes. The content view beside it is left as it is.
        /// </summary>
        public static void InitAdView(AdView adView, View contentView)
        {
            try
            {
                adView.AdListener = new BannerAdListener(adView);
                adView.LoadAd(new AdRequest.Builder().Build());
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        private class BannerAdListener : AdListener
        {
            private readonly AdView MAdView;

            public BannerAdListener(AdView adView)
            {
                MAdView = adView;
            }

            public override void OnAdLoaded()
            {
                try
                {
                    MAdView.Visibility = ViewStates.Visible;
                }
                catch (Exception e)
                {
                    Methods.DisplayReportResultTrack(e);
                }
            }

            public override void OnAdFailedToLoad(LoadAdError error)
            {
                try
                {
                    MAdView.Visibility = ViewStates.Gone;
                }
                catch (Exception e)
                {
                    Methods.DisplayReportResultTrack(e);
                }
            }
        }

        private class AppOpenLoadCallback : AppOpenAd.AppOpenAdLoadCallback
        {
            private readonly Activity ActivityContext;

            public AppOpenLoadCallback(Activity activity)
            {
                ActivityContext = activity;
            }

            public override void OnAdLoaded(AppOpenAd ad)
            {
                try
                {
                    ad.Show(ActivityContext);
                }
                catch (Exception e)
                {
                    Methods.DisplayReportResultTrack(e);
                }
            }
        }

        private class InterstitialLoadCallback : InterstitialAdLoadCallback
        {
            private readonly Activity ActivityContext;

            public InterstitialLoadCallback(Activity activity)
            {
                ActivityContext = activity;
            }

            public override void OnAdLoaded(InterstitialAd ad)
            {
                try
                {
                    ad.Show(ActivityContext);
                }
                catch (Exception e)
                {
                    Methods.DisplayReportResultTrack(e);
                }
            }
        }

        // The app grants nothing for a watched rewarded ad, so the reward is taken and dropped.

        private class RewardedLoadCallback : RewardedAdLoadCallback, IOnUserEarnedRewardListener
        {
            private readonly Activity ActivityContext;

            public RewardedLoadCallback(Activity activity)
            {
                ActivityContext = activity;
            }

            public override void OnAdLoaded(RewardedAd ad)
            {
                try
                {
                    ad.Show(ActivityContext, this);
                }
                catch (Exception e)
                {
                    Methods.DisplayReportResultTrack(e);
                }
            }

            public void OnUserEarnedReward(IRewardItem rewardItem)
            {
            }
        }

        private class RewardedInterstitialLoadCallback : RewardedInterstitialAdLoadCallback, IOnUserEarnedRewardListener
        {
            private readonly Activity ActivityContext;

            public RewardedInterstitialLoadCallback(Activity activity)
            {
                ActivityContext = activity;
            }

            public override void OnAdLoaded(RewardedInterstitialAd ad)
            {
                try
                {
                    ad.Show(ActivityContext, this);
                }
                catch (Exception e)
                {
                    Methods.DisplayReportResultTrack(e);
                }
            }

            public void OnUserEarnedReward(IRewardItem rewardItem)
            {
            }
        }
    }
}
