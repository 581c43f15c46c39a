/*
 * Base activity that screens can extend for shared lifecycle handling. It passes pause, resume and
 * destroy on to the banner ad view it holds, forces garbage collection under memory pressure, and
 * closes on the toolbar home button. A subclass calls ShowBannerAds after setting its layout, and
 * the stored ad view is what the later callbacks reach.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Com.Adcolony.Sdk;
using PlayTubeTv.Helpers.Ads;
using PlayTubeTv.Helpers.Utils;

namespace PlayTubeTv.Ui.Activities.Base
{
    [Android.App.Activity]
    public class BaseActivity : FragmentActivity
    {
        /// <summary>
        /// Set only by ShowBannerAds on the AdMob path and null otherwise, which the
        /// null-conditional calls below tolerate.
        /// </summary>
        private Android.Gms.Ads.AdView MAdView;
        /// <summary>
        /// Set only when the Facebook banner path is taken.
        /// </summary>
        private Xamarin.Facebook.Ads.AdView BannerAd;

        protected override void OnResume()
        {
            try
            {
                base.OnResume();

                MAdView?.Resume();
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        protected override void OnPause()
        {
            try
            {
                base.OnPause();

                MAdView?.Pause();
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        public override void OnTrimMemory(TrimMemory level)
        {
            try
            {
                base.OnTrimMemory(level);
                // Forces a full collection across all generations at every trim level, not only
                // severe ones.
                GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        public override void OnLowMemory()
        {
            try
            {
                base.OnLowMemory();
                // Unlike OnTrimMemory, this uses the default collection mode rather than Forced.
                GC.Collect(GC.MaxGeneration);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        protected override void OnDestroy()
        {
            try
            {
                // Ad views are destroyed before the base teardown runs.
                MAdView?.Destroy();
                BannerAd?.Destroy();
                base.OnDestroy();
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // The action bar's up/home button closes this activity, and other items fall
                // through to the base handling.
                case Android.Resource.Id.Home:
                    Finish();
                    return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        public void ShowBannerAds(View v)
        {
            try
            {
                // AdMob takes priority, and Facebook or AdColony are used only when the AdMob
                // banner is disabled.
                if (AppSettings.ShowAdMobBanner)
                {
                    // Looks the view up in the current layout, so this must run after
                    // SetContentView with a layout that contains adView.
                    MAdView = FindViewById<Android.Gms.Ads.AdView>(Resource.Id.adView);
                    AdsGoogle.InitAdView(MAdView, v);
                }
                else
                {
                    var ad = FindViewById<LinearLayout>(Resource.Id.banner_container);
                    if (AppSettings.ShowFbBannerAds)
                        BannerAd = AdsFacebook.InitAdView(this, ad, v);
                    else AdsColony.InitBannerAd(this, ad, AdColonyAdSize.Banner, v);
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }
    }
}
