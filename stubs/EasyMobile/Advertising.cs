// Stand-in for Easy Mobile's Advertising: no ads are shown, the calls are recorded for the host.
using System;

namespace EasyMobile
{
    public enum BannerAdPosition { Top, Bottom }

    public enum BannerAdSize { Banner, SmartBanner }

    public static class Advertising
    {
        public static event Action RewardedAdCompleted;
        // Never raised here (the stand-in's rewarded ads always complete); kept for subscribers.
#pragma warning disable CS0414
        public static event Action RewardedAdSkipped;
#pragma warning restore CS0414

        public static int InterstitialAdsShown;
        public static int RewardedAdsShown;
        public static bool IsBannerShowing;
        public static BannerAdSize ShownBannerSize;

        public static void ShowInterstitialAd()
        {
            InterstitialAdsShown++;
        }

        /// <summary>
        /// The rewarded ad is always watched to the end.
        /// </summary>
        public static void ShowRewardedAd()
        {
            RewardedAdsShown++;
            RewardedAdCompleted?.Invoke();
        }

        public static void ShowBannerAd(BannerAdPosition position, BannerAdSize size)
        {
            IsBannerShowing = true;
            ShownBannerSize = size;
        }

        public static void HideBannerAd()
        {
            IsBannerShowing = false;
        }

        public static void DestroyBannerAd()
        {
            IsBannerShowing = false;
        }

        /// <summary>
        /// Host-only: zeroes the records and drops every subscriber.
        /// </summary>
        public static void ResetRecords()
        {
            InterstitialAdsShown = 0;
            RewardedAdsShown = 0;
            IsBannerShowing = false;
            ShownBannerSize = BannerAdSize.Banner;
            RewardedAdCompleted = null;
            RewardedAdSkipped = null;
        }
    }
}
