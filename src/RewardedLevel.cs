using UnityEngine;

/// <summary>
/// A level whose locked items can be unlocked by watching a rewarded video.
/// </summary>
public class RewardedLevel : BaseMenu
{
    GameObject lockitem;

    public void RewardedVideoCallBack(GameObject item)
    {
        lockitem = item;
        AdsManager.ShowGameStateAd(eGameStates.INCENTIVE);
    }

    public void RewardAfterVideo()
    {
        lockitem.SetActive(false);
    }
}
