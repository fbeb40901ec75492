// Stand-in for the mobile ad plug-in (GoogleMobileAds.Api); the ad service cannot be had here. A
// request always loads at once, and showing an interstitial prints a line instead.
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
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class InterstitialAd
    {
        readonly string adUnitId;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Show()
        {
            Console.WriteLine("Interstitial ad shown: " + adUnitId);
        }
    }
}
