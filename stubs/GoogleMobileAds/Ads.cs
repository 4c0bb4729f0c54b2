// Stand-in for the Google Mobile Ads service (GoogleMobileAds.Api): a requested ad loads at once;
// showing a loaded rewarded video raises rewarded then closed, an interstitial logs a line and
// raises closed.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        /// <summary>
        /// Empty in this stub; the real call starts the ads SDK.
        /// </summary>
        public static void Initialize(string appId) { }
    }

    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class RewardBasedVideoAd
    {
        static RewardBasedVideoAd instance;
        bool loaded;

        public static RewardBasedVideoAd Instance { get { return instance ?? (instance = new RewardBasedVideoAd()); } }

        public event EventHandler<EventArgs> OnAdRewarded, OnAdClosed, OnAdFailedToLoad;
#pragma warning disable 0067
        public event EventHandler<EventArgs> OnAdLeavingApplication;
#pragma warning restore 0067

        RewardBasedVideoAd() { }

        /// <summary>
        /// Here loading ends at once and succeeds for any request with a unit id; the real SDK
        /// loads over the network and reports later.
        /// </summary>
        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = request != null && !string.IsNullOrEmpty(adUnitId);
            if (!loaded && OnAdFailedToLoad != null) OnAdFailedToLoad(this, EventArgs.Empty);
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            if (OnAdRewarded != null) OnAdRewarded(this, EventArgs.Empty);
            if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public event EventHandler<EventArgs> OnAdClosed, OnAdFailedToLoad;
#pragma warning disable 0067
        public event EventHandler<EventArgs> OnAdLeavingApplication;
#pragma warning restore 0067

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            loaded = request != null && !string.IsNullOrEmpty(adUnitId);
            if (!loaded && OnAdFailedToLoad != null) OnAdFailedToLoad(this, EventArgs.Empty);
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            UnityEngine.Debug.Log("Interstitial ad shown: " + adUnitId);
            if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
        }
    }
}
