using System.Collections.Generic;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public static eBannerAdPosition bannerAdGravity = eBannerAdPosition.TOP;
    public BaseAdNetwork[] adNetworks;
    HashSet<(eGameStates, eAdsNetwork)> failedBanners = new HashSet<(eGameStates, eAdsNetwork)>();
    HashSet<(eGameStates, eAdsNetwork)> readyAds = new HashSet<(eGameStates, eAdsNetwork)>();

    private static AdsManager instance;

    public static AdsManager Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<AdsManager>();
            return instance;
        }
    }

    void Start()
    {
        // Once only: a second InitNetwork would add the ad handlers again.
        foreach (BaseAdNetwork network in adNetworks)
            network.InitNetwork();
    }

    public static void LogDebug(string msg)
    {
        Debug.Log(msg);
    }

    public static void SetBannerAdFailed(eGameStates state, eAdsNetwork network)
    {
        Instance.failedBanners.Add((state, network));
    }

    public static void SetInterstitialAdReady(eGameStates state, eAdsNetwork network)
    {
        Instance.readyAds.Add((state, network));
    }

    /// <summary>
    /// Shows every network set for the placement that has an ad: a banner unless its load failed, an interstitial
    /// or video once reported ready. Every other network is hidden.
    /// </summary>
    public static void ShowGameStateAd(eGameStates state)
    {
        foreach (BaseAdNetwork network in Instance.adNetworks)
        {
            (eGameStates, eAdsNetwork) key = (network.configuration.showThisAdAt, network.GetAdNetworkInfo());
            if (network.configuration.showThisAdAt != state)
                network.HideAd();
            else if (network.configuration.adType == eAdsType.BANNER ? !Instance.failedBanners.Contains(key) : Instance.readyAds.Remove(key))
                network.ShowAd();
        }
    }
}
