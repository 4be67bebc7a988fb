/*
 * Wraps the Google Mobile Ads plugin as one ad network behind BaseAdNetwork, handling a banner, an
 * interstitial or a rewarded video depending on the inherited configuration's adType. InitNetwork
 * must run first: it creates the ad object for that type, subscribes the handlers below and starts
 * loading, and ShowAd and HideAd then act on that object. Load results go back to AdsManager
 * through its static calls, and closing an interstitial or video requests the next one at once. A
 * granted video reward is routed by GameManager's current state to the screen that hands it out.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;

public class AdmobMethods : BaseAdNetwork
{
    /// <summary>
    /// The only one of the three IDs this class reads, used as the unit ID for the banner, the
    /// interstitial and every video load.
    /// </summary>
    public string androidID;
    public string iOSID;
    public string WP8ID;
    /// <summary>
    /// InitNetwork assigns just one of these three fields, chosen by adType, and the other two stay
    /// null.
    /// </summary>
    private BannerView bannerView;
    private InterstitialAd interstitialAd;
    private RewardBasedVideoAd rewardBasedVideo;
    public const eAdsNetwork adNetwork = eAdsNetwork.ADMOB;
    private const string AD_TAG = "AdMob >> ";

    private void Start()
    {
    }

    private void Update()
    {
    }

    public override void InitNetwork()
    {
        string adUnitId = this.androidID;
        // This request serves whichever first load runs below, and later reloads build fresh
        // requests.
        AdRequest request = new AdRequest.Builder().Build();
        // The banner goes at the top unless AdsManager's gravity is BOTTOM.
        AdPosition position = AdPosition.Top;
        if (AdsManager.bannerAdGravity == eBannerAdPosition.BOTTOM)
            position = AdPosition.Bottom;
        // An adType outside these three cases creates nothing and leaves every ad field null.
        switch (this.configuration.adType)
        {
            case eAdsType.BANNER:
                AdsManager.LogDebug("AdMob >> InitNetwork Banner");
                // Handlers are attached before LoadAd so that the result of this first load
                // reaches them.
                this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner, position);
                this.bannerView.OnAdLoaded += this.HandleAdLoaded;
                this.bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
                this.bannerView.OnAdOpening += this.HandleAdOpened;
                this.bannerView.OnAdClosed += this.HandleAdClosed;
                this.bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;
                this.bannerView.LoadAd(request);
                break;
            case eAdsType.INTERSTITIAL:
                AdsManager.LogDebug("AdMob >> InitNetwork Interstitial");
                this.interstitialAd = new InterstitialAd(adUnitId);
                this.interstitialAd.OnAdLoaded += this.HandleInterstitialLoaded;
                this.interstitialAd.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
                this.interstitialAd.OnAdOpening += this.HandleInterstitialOpened;
                this.interstitialAd.OnAdClosed += this.HandleInterstitialClosed;
                this.interstitialAd.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;
                this.interstitialAd.LoadAd(request);
                break;
            case eAdsType.VIDEO:
                AdsManager.LogDebug("AdMob >> InitNetwork Video");
                // Instance is the plugin's shared rewarded-video object rather than a new one, so
                // each InitNetwork call for video adds another copy of every handler to it.
                this.rewardBasedVideo = RewardBasedVideoAd.Instance;
                this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
                this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
                this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
                this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
                this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
                this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
                this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;
                this.rewardBasedVideo.LoadAd(request, this.androidID);
                break;
        }
    }

    /// <summary>
    /// Precondition: InitNetwork has run for the same adType, or the field used here is null.
    /// Interstitial and video are shown only if already loaded, and otherwise the call just logs
    /// and returns without queuing anything.
    /// </summary>
    public override void ShowAd()
    {
        switch (this.configuration.adType)
        {
            case eAdsType.BANNER:
                AdsManager.LogDebug("AdMob >> ShowAd Banner");
                this.bannerView.Show();
                break;
            case eAdsType.INTERSTITIAL:
                AdsManager.LogDebug("AdMob >> ShowAd Interstitial");
                if (!this.interstitialAd.IsLoaded())
                    break;
                this.interstitialAd.Show();
                break;
            case eAdsType.VIDEO:
                AdsManager.LogDebug("AdMob >> ShowAd Video");
                if (!this.rewardBasedVideo.IsLoaded())
                    break;
                this.rewardBasedVideo.Show();
                break;
        }
    }

    /// <summary>
    /// Only the banner is hidden, and the other two types only log.
    /// </summary>
    public override void HideAd()
    {
        switch (this.configuration.adType)
        {
            case eAdsType.BANNER:
                AdsManager.LogDebug("AdMob >> HideAd Banner");
                this.bannerView.Hide();
                break;
            case eAdsType.INTERSTITIAL:
                AdsManager.LogDebug("AdMob >> HideAd Interstitial");
                break;
            case eAdsType.VIDEO:
                AdsManager.LogDebug("AdMob >> HideAd Video");
                break;
        }
    }

    public override eAdsNetwork GetAdNetworkInfo()
    {
        return eAdsNetwork.ADMOB;
    }

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        AdsManager.LogDebug("AdMob >> Banner Failed to load: " + args.Message);
        // Reports the failure with this ad's placement (showThisAdAt) and network.
        AdsManager.SetBannerAdFailed(this.configuration.showThisAdAt, this.GetAdNetworkInfo());
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }

    private void HandleAdClosing(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        AdsManager.LogDebug("AdMob >> BannerAdLeftApplication event received.");
    }

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        AdsManager.LogDebug("AdMob >> InterstitialAdLoaded event received.");
        // Readiness reaches AdsManager only on a successful load, and a failed interstitial load
        // just logs without requesting again.
        AdsManager.SetInterstitialAdReady(this.configuration.showThisAdAt, this.GetAdNetworkInfo());
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        AdsManager.LogDebug("AdMob >> Interstitial Failed to load: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        AdsManager.LogDebug("AdMob >> InterstitialAdOpened event received.");
    }

    private void HandleInterstitialClosing(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        AdsManager.LogDebug("AdMob >> InterstitialAdClosed event received.");
        // Loads a new ad right after close so the next ShowAd finds IsLoaded true. Without it,
        // only the first interstitial could ever be shown.
        this.interstitialAd.LoadAd(new AdRequest.Builder().Build());
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        AdsManager.LogDebug("AdMob >> InterstitialAdLeftApplication event received.");
    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received.");
        // Video readiness goes through the same SetInterstitialAdReady call as interstitials,
        // keyed by placement and network.
        AdsManager.SetInterstitialAdReady(this.configuration.showThisAdAt, this.GetAdNetworkInfo());
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
        // Same reload-on-close pattern as the interstitial, passing androidID as the unit ID
        // again.
        this.rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), this.androidID);
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // The reward is applied before args is read, and Type and Amount are only logged, so every
        // reward event grants the same scene reward whatever its amount.
        this.RewardUSer();
        string type = args.Type;
        double amount = args.Amount;
        MonoBehaviour.print("HandleRewardBasedVideoRewarded event received for " + amount.ToString() + " " + type);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
    }

    /// <summary>
    /// Gives a video reward to the screen matching GameManager's current state. Five states are
    /// handled, Dressup and DressUpForDate both by DressUp, and any other state grants nothing.
    /// FindObjectOfType returns null when no such component is active, so that screen must be
    /// loaded when the reward arrives. Example: in state RoomDecorate only that check passes, and
    /// RoomDecorate.RewardAfterVideo is called once.
    /// </summary>
    private void RewardUSer()
    {
        if (GameManager.Instance.currentState == GameManager.GameState.LastDecorationScene)
            UnityEngine.Object.FindObjectOfType<LastScene>().RewardAfterVideo();
        if (GameManager.Instance.currentState == GameManager.GameState.Dressup)
            UnityEngine.Object.FindObjectOfType<DressUp>().RewardAfterVideo();
        if (GameManager.Instance.currentState == GameManager.GameState.DressUpForDate)
            UnityEngine.Object.FindObjectOfType<DressUp>().RewardAfterVideo();
        if (GameManager.Instance.currentState == GameManager.GameState.RoomDecorate)
            UnityEngine.Object.FindObjectOfType<RoomDecorate>().RewardAfterVideo();
        // Returns early for every state except BoyClean, which falls through to the final call.
        if (GameManager.Instance.currentState != GameManager.GameState.BoyClean)
            return;
        UnityEngine.Object.FindObjectOfType<BoyTreatmentScript>().RewardAfterVideo();
    }

    [Serializable]
    public class AdMobKeys
    {
        public string bannerID;
        public string interstiaialID;
    }
}
