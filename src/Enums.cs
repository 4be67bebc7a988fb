/// <summary>
/// Ad networks, ad types, banner positions and ad placements used by AdsManager.
/// </summary>
public enum eAdsNetwork
{
    ADMOB,
}

public enum eAdsType
{
    BANNER,
    INTERSTITIAL,
    VIDEO,
}

public enum eBannerAdPosition
{
    TOP,
    BOTTOM,
}

public enum eGameStates
{
    MAINMENU,
    INCENTIVE,
}
