/*
 * Plays the game through the host's text commands and then checks what the player would see:
 * object names, sprite names, GameManager state and saved PlayerPrefs strings. xUnit makes a new
 * instance for each fact, so GameTest's constructor gives every fact a freshly built scene after
 * one engine frame. Shown and Sprite look objects up with GameObject.Find, which sees only active
 * objects, so asserting that a name is not shown means no active object carries it. Output
 * captures the console, where the engine and ad code log sounds, banners and ad events, so several
 * facts check those log lines.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using State = GameManager.GameState;

/// <summary>
/// One test a job of shared/JOBS.md, played as a player plays it.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void StoryIntroAdvancesByItselfThenOpensTheMap()
    {
        // The waits add up, so the checks fall at 4.7, 10.7 and 17.7 seconds after the first
        // frame: story2 by the first, story3 by the second and the map by the third.
        Run("wait 4.7");
        Assert.Equal("story2", Sprite("bg"));
        Run("wait 6");
        Assert.Equal("story3", Sprite("bg"));
        Run("wait 7");
        Assert.Equal(State.MapScreen, Game.currentState);
    }

    [Fact]
    public void DressUpLevelCompletesWhenEverythingIsUsed()
    {
        Run("open Dressup", "wait 1");
        string typed = GameObject.Find("label").GetComponent<Text>().text;
        // After one second the label holds only a prefix of the start popup text, which shows it
        // is typed out rather than set at once.
        Assert.True(typed.StartsWith("Help") && typed.Length < FindObjectOfType<DressUp>().startPopupText.Length);
        Run("click Dressup StartPopupCrossBtnCallBack", "click Dressup SideBarIn 2", "click Dressup OnHairButtonClicked 1", "click Dressup CompleteItem 2");
        Assert.True(Shown("hairArrow") && Shown("sideBars2"));
        Run("click Dressup OnDressButtonClicked 2", "click Dressup OnShoesButtonClicked 0", "click Dressup OnBagButtonClicked 1", "click Dressup TakListButtonClicked");
        // Makeup is the one task still open here, so its tick stays hidden and the level complete
        // button does not show yet.
        Assert.Equal(new[] { true, true, true, true, false }, new[] { "hairTick", "dressTick", "shoeTick", "bagTick", "makeupTick" }.Select(Shown));
        Assert.False(Shown("levelCompleteButton"));
        Run("click Dressup OnTaskListClose", "click Dressup OnStickButtonClicked 2");
        Assert.False(Shown("taskPopup"));
        // Each sprite name ends in the index passed to its click. For example,
        // OnDressButtonClicked 2 gives dressesSprite2 and OnStickButtonClicked 2 gives
        // stickSprite2.
        Assert.Equal("hairSprite1 dressesSprite2 shoesSprite0 bagOnGirlSprite1 stickSprite2", string.Join(" ", new[] { "hair", "dresses", "shoes", "bagOnGirl", "stick" }.Select(Sprite)));
        Assert.True(Shown("levelCompleteButton"));
        Run("click Dressup LevelComplete");
        // The level 4 lock is kept as the string "False" after completion, not as a bool.
        Assert.Equal("False", Game.gameStats.IsLevel4locked);
        Assert.Equal(State.CongrationPopUp, Game.currentState);
        Run("click Dressup GoOnMenuButton");
        Assert.Equal(State.MapScreen, Game.currentState);
    }

    [Fact]
    public void DateDressUpNeedsMakeupAndStartsTheTimerOnce()
    {
        Run("open DressUpForDate", "wait 1", "click DressUpForDate OnMakeUpButtonClicked", "click DressUpForDate MakeUpScroll 1");
        // Unlike Dressup, the label is empty a second in once the makeup scroll is open.
        Assert.Equal("", GameObject.Find("label").GetComponent<Text>().text);
        Run("click DressUpForDate BlushButtonClicked 0", "click DressUpForDate EyeshadeButtonClicked 1");
        // Blush and eyeshade alone do not complete makeup. The third choice, lipstick, does.
        Assert.False(Shown("makeupComplete"));
        Run("click DressUpForDate LipStickButtonClicked 2");
        Assert.True(Shown("makeupComplete") && Shown("makeUpSideBars1"));
        // Reset after makeup completion hides makeupComplete but keeps the chosen lipstick sprite
        // on the girl.
        Run("click DressUpForDate MakeUpComplete", "click DressUpForDate ResetButtonClicked");
        Assert.False(Shown("makeupComplete"));
        Assert.Equal("lipstickOnGirlSprite2", Sprite("mainGirlLips"));
        Run("click DressUpForDate OnHairButtonClicked 0", "click DressUpForDate OnDressButtonClicked 0", "click DressUpForDate OnShoesButtonClicked 0", "click DressUpForDate OnBagButtonClickedInHand 0");
        Assert.True(Shown("levelCompleteButton"));
        // DBGLOpened is set by hand to see whether LevelComplete deletes it. The first completion
        // starts the level 6 timer and deletes the key. The second leaves the key in place, so the
        // timer start runs once.
        PlayerPrefs.SetString("DBGLOpened", "True");
        Run("click DressUpForDate LevelComplete");
        Assert.False(PlayerPrefs.HasKey("DBGLOpened"));
        Assert.Equal("True", Game.gameStats.IsLevel6TimerStarted);
        PlayerPrefs.SetString("DBGLOpened", "True");
        Run("click DressUpForDate LevelComplete");
        Assert.True(PlayerPrefs.HasKey("DBGLOpened"));
    }

    [Fact]
    public void RubbingTheHairClearsItAndFillsTheBar()
    {
        Run("open Dressup", "wait 1", "drag Hair Head 1");
        Transform level = GameObject.Find("Hair").transform.parent;
        // After a drag, Hair is the last child of its parent, which puts it on top in draw order.
        Assert.Equal("Hair", level.GetChild(level.childCount - 1).name);
        // The Image is kept in a variable because Find cannot reach the bar once it is hidden.
        Image fill = GameObject.Find("HairBarFill").GetComponent<Image>();
        // One drag step fills only part of the bar, so the hair is not yet used.
        Assert.InRange(fill.fillAmount, 0.1f, 0.9f);
        Assert.False(FindObjectOfType<DressUp>().isHairUsed);
        // Three more steps finish the hair: it counts as used, its collider turns off so it takes
        // no more drags, and the rough image fades out as the clear one fades in.
        Run("drag Hair Head 3");
        Assert.True(FindObjectOfType<DressUp>().isHairUsed);
        Assert.False(GameObject.Find("Hair").GetComponent<BoxCollider2D>().enabled);
        Assert.True(GameObject.Find("roughHair").GetComponent<Image>().color.a < 0.3f && GameObject.Find("clearHair").GetComponent<Image>().color.a > 0.7f);
        // After 0.3 seconds the bar hides and its fill drops back to zero.
        Run("wait 0.3");
        Assert.False(Shown("HairBar"));
        Assert.Equal(0, fill.fillAmount);
    }

    [Fact]
    public void SoundButtonMutesAndUnmutes()
    {
        Run("open Dressup", "click Dressup SoundBtnCallBack");
        Assert.True(SoundManager.Instance.BGM.mute && SoundManager.Instance.oneshot.mute);
        Assert.Equal("False", Game.gameStats.IsSoundOn);
        Assert.Equal("soundOffSprite", Sprite("soundBtn"));
        // AudioSource.Play logs "sound:" only when not muted, so no such line shows that the mute
        // reached the sources.
        Assert.DoesNotContain("sound:", Output("click Dressup OnHairButtonClicked 0"));
        Run("click Dressup SoundBtnCallBack");
        Assert.Equal("True", Game.gameStats.IsSoundOn);
        Assert.Contains("sound: sparkles", Output("click Dressup OnHairButtonClicked 0"));
    }

    [Fact]
    public void RewardedVideoUnlocksTheLock()
    {
        // The lock's name is passed as the argument, and the rewarded video hides that lock.
        Run("open Dressup", "click Dressup RewardedVideoCallBack DressupLock");
        Assert.False(Shown("DressupLock"));
    }

    [Fact]
    public void AdsShowForTheirPlacementAndReloadAfterClose()
    {
        Run("open Store");
        string close = Output("click Store CloseBtnCallBack", "wait 0.6");
        Assert.Contains("banner shown", close);
        // Closing the store shows the banner and an interstitial but no rewarded video.
        Assert.Contains("InterstitialAdOpened", close);
        Assert.DoesNotContain("HandleRewardBasedVideoOpened", close);
        Run("open Store");
        // An ad marks itself unloaded when closed and Show does nothing unless loaded, so a second
        // interstitial proves it was loaded again after the first closed.
        Assert.Contains("InterstitialAdOpened", Output("click Store CloseBtnCallBack", "wait 0.6"));
        Run("open RoomDecorate");
        string video = Output("click RoomDecorate RewardedVideoCallBack RoomDecorateLock");
        Assert.Contains("banner hidden", video);
        // Exactly one reward line must appear for one video, so the reward handler runs once per
        // view.
        Assert.Single(video.Split('\n'), line => line.StartsWith("HandleRewardBasedVideoRewarded"));
        // A second video, for Teddy, rewards again, so the video was reloaded after the first
        // closed.
        Assert.Contains("HandleRewardBasedVideoRewarded", Output("click RoomDecorate RewardedVideoCallBack Teddy"));
    }

    [Fact]
    public void StoreSellsNothingUnpaidAndGivesTheLockForFree()
    {
        Run("open Dressup", "tap DressupLock");
        Assert.True(Shown("getItFreeBtn") && !Shown("adsFreeBtn"));
        Run("click Store RemoveAdsCallBack", "click Store UnlockLevelsCallBack", "click Store UnlockItemsCallBack", "click Store UnlockEverthingsCallBack", "click Store RestoreBtnCallBack");
        // Billing reports every purchase unpaid and restores nothing, so ads stay on and levels 2
        // and 6 stay locked.
        Assert.Equal("False True True", Game.gameStats.AdsRemoved + " " + Game.gameStats.IsLevel2locked + " " + Game.gameStats.IsLevel6locked);
        Assert.True(Shown("DressupLock"));
        // Getting it free shows the banner and hides the lock. It also saves "True" under
        // DressupLock, returns to Dressup and clears storeBtnClicked. lockScript.Start hides a
        // lock whose str key holds "True".
        Assert.Contains("banner shown", Output("click Store GetItForFreeBtnCallback"));
        Assert.False(Shown("DressupLock"));
        Assert.Equal("True", PlayerPrefs.GetString("DressupLock"));
        Assert.Equal(State.Dressup, Game.currentState);
        Assert.False(Game.storeBtnClicked);
    }

    [Fact]
    public void ThirteenthItemPacksTheBag()
    {
        Run("open Level1");
        for (int i = 1; i <= 12; i++)
            Run("drag Item" + i + " OpenBag");
        Run("wait 0.3");
        // After twelve items the bag still shows Packed12 and is not yet on the shoulder.
        Assert.True(Shown("Packed12") && !Shown("bagOnShoulder"));
        // The thirteenth item packs the bag, puts it on the shoulder, closes the bag screen and
        // unlocks level 2.
        Run("drag Item13 OpenBag", "wait 0.3");
        Assert.True(Shown("bagOnShoulder") && !Shown("BagScreenGame"));
        Assert.Equal("False", Game.gameStats.IsLevel2locked);
        Assert.Equal(State.CongrationPopUp, Game.currentState);
    }

    [Fact]
    public void TreatingTheBoy()
    {
        Run("open BoyClean", "drag IceCube Swelling");
        Assert.True(Shown("icecube") && !Shown("IceCube") && !Shown("Swelling"));
        // The 2.1 second wait lets the ice cube finish before the x-ray is dragged onto the leg.
        Run("wait 2.1", "drag XrayBtn Leg");
        Assert.True(!Shown("icecube") && Shown("xrayPicture"));
        Run("drag TwizerBtn Thorn");
        // After the first pull the counter is 1. After all three pulls the thorn is gone and the
        // counter is back to 0.
        Assert.Equal(1, Game.bagItemCounter);
        Run("drag TwizerBtn ThornTray");
        Assert.True(Shown("TrayThorns"));
        Run("drag TwizerBtn Thorn", "drag TwizerBtn Thorn");
        Assert.False(Shown("Thorn"));
        Assert.Equal(0, Game.bagItemCounter);
        Run("drag Blur Wound");
        Assert.True(BoyTreatmentScript.Instance.isBlur && BoyTreatmentScript.Instance.isTwizer);
    }

    [Fact]
    public void DecoratingTheRoom()
    {
        Run("open RoomDecorate", "drag Accessories AccessoriesBase", "drag BoxDrag BoxBase");
        Assert.True(Shown("accessories") && Shown("box") && !Shown("shoes"));
        // The teddy drag has no target, and only after it do the shoes appear.
        Run("drag Teddy");
        Assert.True(Shown("shoes"));
    }

    [Fact]
    public void DecoratingTheLastScene()
    {
        Run("open LastDecorationScene", "drag Rug RugBase", "drag Guittar GuittarBase", "drag Light LightBase", "drag Bucket BucketBase");
        Assert.True(Shown("rug") && Shown("guittarMain") && Shown("roomLight"));
        // The bucket appears by enabling its Image, not by activating an object. The placed guitar
        // base turns its collider off.
        Assert.True(GameObject.Find("bucketMain").GetComponent<Image>().enabled);
        Assert.False(GameObject.Find("GuittarBase").GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void MiniGamesEndWhenAllItemsAreFound()
    {
        foreach (State miniGame in new[] { State.StickMiniGame, State.FrameMiniGame, State.BasketMiniGame, State.TeleScopeMiniGame })
        {
            // Each mini game is entered from Level1 in the same scene, so every pass starts from a
            // fresh Level1. Two finds show hiddenItems0 and hiddenItems1 and keep the game
            // running, and the third ends it with the counter at 0.
            Run("open Level1", "open " + miniGame, "drag Item1 Spot1", "drag Item2 Spot2", "wait 0.3");
            Assert.True(Shown("hiddenItems0") && Shown("hiddenItems1") && !Shown("Item1"));
            Assert.Equal(miniGame, Game.currentState);
            Run("drag Item3 Spot3");
            Assert.Equal(State.CongrationPopUp, Game.currentState);
            Assert.Equal(0, Game.bagItemCounter);
        }
    }

    /// <summary>
    /// Shortens Object.FindObjectOfType, which here returns the first match among active objects or
    /// null.
    /// </summary>
    static T FindObjectOfType<T>() where T : Object
    {
        return Object.FindObjectOfType<T>();
    }
}
