// Stand-in for the Google Mobile Ads plugin (not the plugin): only what AdmobMethods calls. No network, no real ads.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top, Bottom }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    /// <summary>Loading: an empty ad unit id fails, any other loads at once.</summary>
    public class Ad
    {
        protected bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        protected void Load(string adUnitId)
        {
            // Load events fire inside the LoadAd call here, while the real plugin raises them
            // later, after a network request.
            loaded = !string.IsNullOrEmpty(adUnitId);
            if (loaded)
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            else
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no ad unit id" });
        }

        public bool IsLoaded() { return loaded; }

        protected void Opening() { OnAdOpening?.Invoke(this, EventArgs.Empty); }

        protected void Closed()
        {
            loaded = false;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView : Ad
    {
        readonly string adUnitId;
        public bool shown;

        public BannerView(string adUnitId, AdSize size, AdPosition position) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { Load(adUnitId); }

        public void Show()
        {
            shown = true;
            Debug.Log("banner shown");
        }

        public void Hide()
        {
            shown = false;
            Debug.Log("banner hidden");
        }
    }

    public class InterstitialAd : Ad
    {
        readonly string adUnitId;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { Load(adUnitId); }

        public void Show()
        {
            if (!loaded)
                return;
            // Opening and closing happen at once here, while a real interstitial stays up until
            // the user closes it.
            Opening();
            Closed();
        }
    }

    public class RewardBasedVideoAd : Ad
    {
        internal static RewardBasedVideoAd instance;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        public static RewardBasedVideoAd Instance { get { return instance ?? (instance = new RewardBasedVideoAd()); } }

        public void LoadAd(AdRequest request, string adUnitId) { Load(adUnitId); }

        public void Show()
        {
            if (!loaded)
                return;
            Opening();
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            // The reward is fixed here, while the real one comes from the ad unit's settings.
            OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 1 });
            Closed();
        }
    }
}
