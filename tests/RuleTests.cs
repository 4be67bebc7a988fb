using Billing;
using UnityEngine;
using Xunit;
using State = GameManager.GameState;

/// <summary>
/// The rules and branches the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void StoreShowsTheButtonItsCallerAsksForAndClearsTheFlagsOnClose()
    {
        Run("open MapScreen", "open Store");
        Assert.True(Shown("adsFreeBtn") && !Shown("getItFreeBtn") && !Shown("itemUnlockTimer"));
        Run("click Store CloseBtnCallBack", "wait 0.6");
        // With these flags set, the store shows the timer in place of both buttons.
        Game.storeBtnClicked = true;
        Game.timerLevelStoreCall = true;
        Run("open Store");
        Assert.True(!Shown("adsFreeBtn") && !Shown("getItFreeBtn") && Shown("itemUnlockTimer") && Shown("timerLabel"));
        // Even with AdsRemoved set to lowercase "false", this close shows no ad. It returns to the
        // map and clears both flags.
        Game.gameStats.AdsRemoved = "false";
        Assert.DoesNotContain("ShowAd", Output("click Store CloseBtnCallBack", "wait 0.6"));
        Assert.Equal(State.MapScreen, Game.currentState);
        Assert.False(Game.storeBtnClicked || Game.timerLevelStoreCall);
    }

    [Fact]
    public void NoAdShowsBeforeItLoadsAndAFailedBannerIsNotShown()
    {
        // The scene is rebuilt and every AdmobMethods, inactive ones included, gets an empty
        // androidID before any ad loads. No ad then loads, so none is shown and the lock stays.
        Host.BuildScene();
        foreach (AdmobMethods network in Resources.FindObjectsOfTypeAll<AdmobMethods>())
            network.androidID = "";
        string output = Output("wait 0.02", "open Dressup", "open Store", "click Store CloseBtnCallBack", "click Dressup RewardedVideoCallBack DressupLock");
        Assert.Contains("Banner Failed to load", output);
        Assert.DoesNotContain("ShowAd Banner", output);
        Assert.DoesNotContain("ShowAd Interstitial", output);
        Assert.DoesNotContain("ShowAd Video", output);
        Assert.True(Shown("DressupLock"));
    }

    [Fact]
    public void VideoRewardGoesToTheOpenLevel()
    {
        // Only LastDecorationSceneLock ends up removed; reopening BoyClean still shows its lock.
        Run("open BoyClean", "click BoyClean RewardedVideoCallBack BoyCleanLock", "open LastDecorationScene", "click LastDecorationScene RewardedVideoCallBack LastDecorationSceneLock");
        Assert.False(Shown("LastDecorationSceneLock"));
        Run("open BoyClean");
        Assert.True(Shown("BoyCleanLock"));
    }

    [Fact]
    public void PaidProductsAreApplied()
    {
        // Restoring with only removeAds paid removes ads but leaves level 4 locked; fullVersion
        // then unlocks levels 2, 4 and 6 and the Dressup lock.
        StoreBilling.MarkPaid(InAppPurchases.removeAds);
        Run("open LastDecorationScene", "open Store", "click Store RestoreBtnCallBack");
        Assert.Equal("True", Game.gameStats.AdsRemoved);
        Assert.Equal("True", Game.gameStats.IsLevel4locked);
        StoreBilling.MarkPaid(InAppPurchases.fullVersion);
        Run("click Store UnlockEverthingsCallBack");
        Assert.Equal("False False False", Game.gameStats.IsLevel2locked + " " + Game.gameStats.IsLevel4locked + " " + Game.gameStats.IsLevel6locked);
        Assert.False(Shown("LastDecorationSceneLock"));
        Run("open Dressup");
        Assert.Equal("True", PlayerPrefs.GetString("DressupLock"));
        Assert.False(Shown("DressupLock"));
    }

    [Fact]
    public void CompletionNeedsTheStickForSchoolAndMakeupForTheDate()
    {
        // The school dress-up without a stick does not complete, and neither does the date
        // dress-up without makeup.
        Run("open Dressup", "click Dressup OnHairButtonClicked 0", "click Dressup OnDressButtonClicked 0", "click Dressup OnShoesButtonClicked 0", "click Dressup OnBagButtonClicked 0");
        Run("click Dressup BlushButtonClicked 0", "click Dressup EyeshadeButtonClicked 0", "click Dressup LipStickButtonClicked 0", "click Dressup MakeUpComplete");
        Assert.False(Shown("levelCompleteButton"));
        Run("open DressUpForDate", "click DressUpForDate OnHairButtonClicked 0", "click DressUpForDate OnDressButtonClicked 0", "click DressUpForDate OnShoesButtonClicked 0", "click DressUpForDate OnBagButtonClicked 0");
        Run("click DressUpForDate OnStickButtonClicked 0");
        Assert.False(Shown("levelCompleteButton"));
    }

    [Fact]
    public void SkipMovesOnOneSlideAPressAndTheThirdOpensTheMap()
    {
        Run("wait 0.2", "click StoryLine SkipBtnCallBack");
        Assert.Equal("story2", Sprite("bg"));
        Run("click StoryLine SkipBtnCallBack");
        Assert.Equal("story3", Sprite("bg"));
        StoryLineScreen story = Object.FindObjectOfType<StoryLineScreen>();
        Run("click StoryLine SkipBtnCallBack");
        Assert.Equal(State.MapScreen, Game.currentState);
        // A skip on the old story object after the map has opened adds no second menu, even after
        // 8 seconds.
        story.SkipBtnCallBack();
        Run("wait 8");
        Assert.Single(Object.FindObjectsOfType<BaseMenu>());
        Assert.Equal(State.MapScreen, Game.currentState);
    }

    [Fact]
    public void BandagesGoOnInOrderWithTheirArrows()
    {
        // Bandages must go on in order: placing Bandage2 first leaves its hint and the first arrow
        // showing, and each placed bandage shows the next arrow.
        Run("open BoyClean", "drag BandageBtn Bandage2");
        Assert.True(Shown("BandageHint2") && Shown("bandgearrows0") && !Shown("bandgearrows1"));
        Run("drag BandageBtn Bandage1", "drag BandageBtn Bandage2");
        Assert.True(!Shown("BandageHint1") && !Shown("BandageHint2") && Shown("bandgearrows1"));
        Run("drag BandageBtn Bandage3");
        Assert.True(!Shown("BandageHint3") && Shown("bandgearrows2"));
        Assert.True(GameObject.Find("Bandage3").GetComponent<UnityEngine.UI.Image>().enabled);
    }
}
