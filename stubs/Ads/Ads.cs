// Stand-in for the ad SDKs (Google Mobile Ads, Facebook Audience Network, AdColony, Google IMA): no
// ad is ever requested or shown. Banner views are plain views; their lifecycle calls do nothing. Every
// load answers "no fill" at once through the app's callback or listener; no ad object is ever made.
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Gms.Ads
{
    public partial class AdView : ViewGroup
    {
        public AdView(Context context) : base(context) { }

        public AdListener AdListener { get; set; }

        /// <summary>
        /// The failure callback runs inside LoadAd, before it returns; the real SDK loads
        /// asynchronously and calls back later, so code placed after LoadAd runs after the failure
        /// handler here.
        /// </summary>
        public void LoadAd(AdRequest request) => AdListener?.OnAdFailedToLoad(new LoadAdError());

        public void Resume() { }

        public void Pause() { }

        public void Destroy() { }
    }

    public partial class AdRequest : Java.Lang.Object
    {
        private AdRequest() { }

        public partial class Builder : Java.Lang.Object
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    /// <summary>Why a load failed; here always "no fill".</summary>
    public partial class LoadAdError : Java.Lang.Object
    {
        internal LoadAdError() { }
    }

    public abstract partial class AdListener : Java.Lang.Object
    {
        public virtual void OnAdLoaded() { }

        public virtual void OnAdFailedToLoad(LoadAdError error) { }
    }

    public abstract partial class AdLoadCallback : Java.Lang.Object
    {
        public virtual void OnAdFailedToLoad(LoadAdError error) { }
    }

    public partial interface IOnUserEarnedRewardListener
    {
        void OnUserEarnedReward(Rewarded.IRewardItem rewardItem);
    }
}

namespace Android.Gms.Ads.AppOpen
{
    public abstract partial class AppOpenAd : Java.Lang.Object
    {
        public static void Load(Context context, string adUnitId, AdRequest request, AppOpenAdLoadCallback loadCallback) =>
            loadCallback.OnAdFailedToLoad(new LoadAdError());

        public abstract void Show(Activity activity);

        public abstract partial class AppOpenAdLoadCallback : AdLoadCallback
        {
            public virtual void OnAdLoaded(AppOpenAd ad) { }
        }
    }
}

namespace Android.Gms.Ads.Interstitial
{
    public abstract partial class InterstitialAd : Java.Lang.Object
    {
        public static void Load(Context context, string adUnitId, AdRequest request, InterstitialAdLoadCallback loadCallback) =>
            loadCallback.OnAdFailedToLoad(new LoadAdError());

        public abstract void Show(Activity activity);
    }

    public abstract partial class InterstitialAdLoadCallback : AdLoadCallback
    {
        public virtual void OnAdLoaded(InterstitialAd ad) { }
    }
}

namespace Android.Gms.Ads.Rewarded
{
    public partial interface IRewardItem { }

    public abstract partial class RewardedAd : Java.Lang.Object
    {
        public static void Load(Context context, string adUnitId, AdRequest request, RewardedAdLoadCallback loadCallback) =>
            loadCallback.OnAdFailedToLoad(new LoadAdError());

        public abstract void Show(Activity activity, IOnUserEarnedRewardListener onUserEarnedRewardListener);
    }

    public abstract partial class RewardedAdLoadCallback : AdLoadCallback
    {
        public virtual void OnAdLoaded(RewardedAd ad) { }
    }
}

namespace Android.Gms.Ads.RewardedInterstitial
{
    public abstract partial class RewardedInterstitialAd : Java.Lang.Object
    {
        public static void Load(Context context, string adUnitId, AdRequest request, RewardedInterstitialAdLoadCallback loadCallback) =>
            loadCallback.OnAdFailedToLoad(new LoadAdError());

        public abstract void Show(Activity activity, IOnUserEarnedRewardListener onUserEarnedRewardListener);
    }

    public abstract partial class RewardedInterstitialAdLoadCallback : AdLoadCallback
    {
        public virtual void OnAdLoaded(RewardedInterstitialAd ad) { }
    }
}

namespace Xamarin.Facebook.Ads
{
    public partial class AdView : RelativeLayout, IAd
    {
        public AdView(Context context) : base(context) { }

        public AdView(Context context, string placementId, AdSize adSize) : base(context) { }

        public IAdViewLoadConfigBuilder BuildLoadAdConfig() => new LoadConfig();

        public void LoadAd(IAdViewLoadConfig adViewLoadConfig) => (adViewLoadConfig as LoadConfig)?.Listener?.OnError(this, new AdError());

        public void Destroy() { }

        public partial interface IAdViewLoadConfig { }

        public partial interface IAdViewLoadConfigBuilder
        {
            IAdViewLoadConfigBuilder WithAdListener(IAdListener adListener);

            IAdViewLoadConfig Build();
        }

        private sealed class LoadConfig : Java.Lang.Object, IAdViewLoadConfig, IAdViewLoadConfigBuilder
        {
            public IAdListener Listener { get; private set; }

            public IAdViewLoadConfigBuilder WithAdListener(IAdListener adListener)
            {
                Listener = adListener;
                return this;
            }

            public IAdViewLoadConfig Build() => this;
        }
    }

    public partial interface IAd { }

    public partial interface IAdListener
    {
        void OnError(IAd ad, AdError adError);

        void OnAdLoaded(IAd ad);
    }

    /// <summary>Why a load failed; here always "no fill".</summary>
    public partial class AdError : Java.Lang.Object
    {
        internal AdError() { }
    }

    public partial class AdSize : Java.Lang.Object
    {
        private AdSize() { }

        public static AdSize BannerHeight50 { get; } = new AdSize();
    }
}

namespace Com.Adcolony.Sdk
{
    public partial class AdColonyAdSize : Java.Lang.Object
    {
        private AdColonyAdSize() { }

        public static AdColonyAdSize Banner { get; } = new AdColonyAdSize();
    }

    public partial class AdColony : Java.Lang.Object
    {
        public static bool Configure(Activity activity, string appId, params string[] zoneIds) => true;

        /// <summary>
        /// RequestAdView returns true even though the listener is told at once that the request was
        /// not filled.
        /// </summary>
        public static bool RequestAdView(string zoneId, AdColonyAdViewListener listener, AdColonyAdSize adSize)
        {
            listener.OnRequestNotFilled(new AdColonyZone());
            return true;
        }
    }

    public abstract partial class AdColonyAdViewListener : Java.Lang.Object
    {
        public abstract void OnRequestFilled(AdColonyAdView ad);

        public virtual void OnRequestNotFilled(AdColonyZone zone) { }
    }

    public partial class AdColonyAdView : FrameLayout
    {
        private AdColonyAdView(Context context) : base(context) { }
    }

    public partial class AdColonyZone : Java.Lang.Object
    {
        internal AdColonyZone() { }
    }
}

namespace Com.Google.Ads.Interactivemedia.V3.Api
{
    public partial interface IImaSdkSettings
    {
        bool AutoPlayAdBreaks { get; set; }

        bool DebugMode { get; set; }
    }

    public sealed partial class ImaSdkFactory : Java.Lang.Object
    {
        private ImaSdkFactory() { }

        public static ImaSdkFactory Instance { get; } = new ImaSdkFactory();

        public IImaSdkSettings CreateImaSdkSettings() => new Settings();

        private sealed class Settings : Java.Lang.Object, IImaSdkSettings
        {
            public bool AutoPlayAdBreaks { get; set; }

            public bool DebugMode { get; set; }
        }
    }
}
