// Stand-in for the mobile ads plug-in: there is no ad network here, so no ad loads. A request and a
// Show print which ad was asked for.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class Reward : EventArgs { }

    public class InterstitialAd
    {
        readonly string adUnitId;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => Console.WriteLine("interstitial requested: " + adUnitId);

        public void Show() => Console.WriteLine("interstitial shown: " + adUnitId);
    }

    public class RewardBasedVideoAd
    {
        // Only a test's own call sets it.
        internal bool loaded;

        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        public void LoadAd(AdRequest request, string adUnitId) => Console.WriteLine("rewarded video requested: " + adUnitId);

        public bool IsLoaded() => loaded;

        public void Show() => Console.WriteLine("rewarded video shown");
    }
}
