/*
 * Base for an ad network component: subclasses initialise, show, hide and name their network, and
 * configuration holds the ad type and placement that AdsManager matches on.
 */
using System;
using UnityEngine;

public abstract class BaseAdNetwork : MonoBehaviour
{
    public AdConfiguration configuration = new AdConfiguration();

    public abstract void InitNetwork();
    public abstract void ShowAd();
    public abstract void HideAd();
    public abstract eAdsNetwork GetAdNetworkInfo();

    [Serializable]
    public class AdConfiguration
    {
        public eAdsType adType;
        public eGameStates showThisAdAt;
    }
}
