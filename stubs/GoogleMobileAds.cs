// Stand-in for the ad service's SDK (GoogleMobileAds.Api): a plain replacement with only the members
// AdmobAds calls. A load succeeds at once, a show uses the loaded ad up, a shown rewarded video is
// watched to the end, and each show, hide and destroy prints one line.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Top }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
        }

        public void Show() => Console.WriteLine("Ads: banner shown");
        public void Hide() => Console.WriteLine("Ads: banner hidden");
        public void Destroy() => Console.WriteLine("Ads: banner destroyed");
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;

        public void Show()
        {
            loaded = false;
            Console.WriteLine("Ads: interstitial shown");
        }
    }

    public class Reward : EventArgs
    {
    }

    public class RewardBasedVideoAd
    {
        bool loaded;
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId) => loaded = true;
        public bool IsLoaded() => loaded;

        public void Show()
        {
            loaded = false;
            Console.WriteLine("Ads: rewarded video shown");
            OnAdRewarded?.Invoke(this, new Reward());
        }
    }
}
