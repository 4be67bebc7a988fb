/*
 * Runs a dress-up screen. On start it passes the level name to GameManager and, depending on the
 * game state, either plays a voice line or shows an intro popup with typed text. Item buttons swap
 * sprites on the character's Image components from indexed sprite arrays and set "used" flags.
 * Update polls those flags every frame and shows the level-complete button once the current
 * state's required set is true. Makeup picks are copied onto the main character when the makeup
 * scene is closed. Sound, ads, menus and saved progress go through the GameManager, SoundManager,
 * MenuManager and AdsManager singletons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DressUp : BaseMenu
{
    /// <summary>
    /// Slid in by ShowStartPopup and slid back out by StartPopupCrossBtnCallBack.
    /// </summary>
    public TransitionMove startPopup;
    public string startPopupText;
    public UITextTypeWriter popupTextLabel;

    private static DressUp instance;

    public GameObject[] menuButtonItems;
    /// <summary>
    /// Flipped on each OnMenuButtonClicked; true means the menu items were last played forward.
    /// </summary>
    bool isMenuButtonPressed;
    public GameObject sideMenuMain;
    public GameObject[] sideBars;
    public GameObject tasklistButton;

    //--HairVariables--//
    public Image hair;
    public Sprite[] hairSprite;

    //--DressVariables--//
    public Image dresses;
    public Sprite[] dressesSprite;

    //--ShoesVariables--//
    public Image shoes;
    public Sprite[] shoesSprite;

    //--StickVariables--//
    public Image stick;
    public Sprite[] stickSprite;

    public GameObject bagScreenCompleteButton;
    public GameObject openBag;
    public GameObject textMsg;
    public GameObject bagScreenGame;
    public GameObject bagOnShoulder;

    //--MakeUp Variables--//
    public GameObject makeupScene;
    public GameObject[] makeUpSideBars;
    public GameObject[] makeupOnGirl;
    public Image blushOnGirl;
    public Sprite[] blushOnGirlSprite;
    public Image eyeShadeOnGirl;
    public Sprite[] eyeShadeOnGirlSprite;
    public Image lipstickOnGirl;
    public Sprite[] lipstickOnGirlSprite;
    public Image bagOnGirl;
    public Sprite[] bagOnGirlSprite;

    /// <summary>
    /// Set by the blush, eyeshade and lipstick handlers. Update shows makeupComplete once all three
    /// are true, and MakeUpComplete clears them again.
    /// </summary>
    bool isBlushClicked;
    bool isEyeShadeClicked;
    bool isLipsClicked;

    public GameObject makeupComplete;
    public Image mainGirlEyeShade;
    public Image mainGirlBlush;
    public Image mainGirlLips;

    //--Task List Variable

    public GameObject taskPopup;
    /// <summary>
    /// Set by the item handlers and never cleared here. Dressup needs hair, dress, shoes, bag and
    /// stick; DressUpForDate needs hair, dress, shoes, bag and isMakeUp.
    /// </summary>
    public bool isHairUsed;
    public bool isDressUsed;
    public bool isShoesUsed;
    public bool isBagUsed;
    public bool isStickUsed;
    public bool isMakeUp;

    public GameObject hairTick;
    public GameObject dressTick;
    public GameObject shoeTick;
    public GameObject bagTick;
    public GameObject makeupTick;


    public GameObject levelCompleteButton;
    public GameObject lockButton;
    public GameObject loveChat;

    public string currentLevelName;

    public GameObject roughHair;
    public GameObject clearHair;

    public Sprite soundOnSprite;
    public Sprite soundOffSprite;
    public Image soundBtn;

    public GameObject[] gifts;
    int giftNumber;

    public GameObject hairArrow;
    public GameObject dressArrow;
    public GameObject shoeArrow;

    /// <summary>
    /// Remembered by RewardedVideoCallBack so that RewardAfterVideo can hide it after the ad, so
    /// that callback has to run first.
    /// </summary>
    GameObject lockitem;

    private DressUp()
    {
    }

    /// <summary>
    /// Searches the scene on first access and caches the result. If no DressUp exists the cache
    /// stays null, so every later access searches again.
    /// </summary>
    public static DressUp Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (DressUp)FindObjectOfType(typeof(DressUp));
            }
            return instance;
        }
    }

    /// <summary>
    /// Only stores the item and requests the incentive ad; the item is hidden later, in
    /// RewardAfterVideo.
    /// </summary>
    public void RewardedVideoCallBack(GameObject item)
    {
        lockitem = item;
        AdsManager.ShowGameStateAd(eGameStates.INCENTIVE);
    }

    void OnEnable()
    {
    }

    void OnDisable() {
    }

    public void RewardAfterVideo()
    {
        lockitem.SetActive(false);
    }

    /// <summary>
    /// Invoke finds the method by its string name, so renaming StartTypingPopupText breaks it
    /// without a compile error. The 0.5 s delay starts the typing after the popup has begun moving
    /// in.
    /// </summary>
    void ShowStartPopup()
    {
       
        startPopup.playForward();
        Invoke("StartTypingPopupText", 0.5f);
    }

    public void StartPopupCrossBtnCallBack() {
        // Cuts off any intro voice line that is still playing before the popup closes.
        SoundManager.Instance.oneshot.Stop();
        startPopup.playReverse(); 
        sideMenuMain.GetComponent<TransitionMove>().playForward();
        // The date state hints at textMsg, and every other state points at the hair button with
        // hairArrow.
        if (GameManager.Instance.currentState== GameManager.GameState.DressUpForDate)
        {
            textMsg.SetActive(true);
        }
        else
        {
            hairArrow.SetActive(true);
        }
    }

    void StartTypingPopupText() {
        // Only the Dressup state plays a voice line with the intro; other states just type the
        // text.
        if (GameManager.Instance.currentState == GameManager.GameState.Dressup)
        {
            SoundManager.Instance.Play_OneShot(SoundManager.Instance.level3);
        }
        popupTextLabel.StartTyping(startPopupText);
    }

    // Use this for initialization
    void Start()
    {
        // InteractableItem reads the level name from GameManager.
        GameManager.Instance.currentLevelName = currentLevelName;
        // The date level has no intro popup and only plays its voice line. Every other state opens
        // the popup after 0.2 s.
        if (GameManager.Instance.currentState == GameManager.GameState.DressUpForDate)
        {
            SoundManager.Instance.Play_OneShot(SoundManager.Instance.level5);
        }
        else
        {
            Invoke("ShowStartPopup", 0.2f);
        }
    }

    /// <summary>
    /// Hides the pressed object, then reopens the intro popup after the same 0.2 s delay used in
    /// Start.
    /// </summary>
    public void ShowAdOnLockPress(GameObject sender) {
        sender.SetActive(false);
        Invoke("ShowStartPopup", 0.2f);
    }

    // Update is called once per frame
    void Update()
    {

        // The two state checks are independent, and once a set is complete the button is
        // re-activated every frame. Nothing here hides it again.
        if (GameManager.Instance.currentState == GameManager.GameState.Dressup)
        {
            if (isHairUsed && isDressUsed && isShoesUsed && isBagUsed && isStickUsed)
            {

                    levelCompleteButton.SetActive(true);

            }
        }

        if (GameManager.Instance.currentState == GameManager.GameState.DressUpForDate)
        {
            if (isHairUsed && isDressUsed && isShoesUsed && isBagUsed && isMakeUp)
            {
                
                    levelCompleteButton.SetActive(true);

            }

            // Only checked in the date state, so makeup picks made in any other state never show
            // makeupComplete.
            if(isBlushClicked && isEyeShadeClicked && isLipsClicked)
            {
                makeupComplete.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Progress flags are stored as the strings "True"/"False". In the date state the level-6 timer
    /// starts only once: when level 6 is locked and its timer flag is still "False", the DBGLOpened
    /// key is deleted and the flag is set to "True". Every state then pushes the congratulation
    /// popup.
    /// </summary>
    public void LevelComplete()
    {
        if (GameManager.Instance.currentState == GameManager.GameState.Dressup)
        {
            GameManager.Instance.gameStats.IsLevel4locked = "False";

        }
        if (GameManager.Instance.currentState == GameManager.GameState.DressUpForDate)
        {
            if (GameManager.Instance.gameStats.IsLevel6locked == "True" && GameManager.Instance.gameStats.IsLevel6TimerStarted == "False")
            {
                PlayerPrefs.DeleteKey("DBGLOpened");

                GameManager.Instance.gameStats.IsLevel6TimerStarted = "True";
            }
        }
        MenuManager.Instance.PushMenu(GameManager.GameState.CongrationPopUp);
    }

    public void OnMenuButtonClicked()
    {
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
        // Both branches activate the items first, so the transition plays on visible objects in
        // either direction.
        if (!isMenuButtonPressed)
        {
            isMenuButtonPressed = true;
            for (int i = 0; i < menuButtonItems.Length; i++)
            {
                menuButtonItems[i].SetActive(true);
                menuButtonItems[i].GetComponent<TransitionMove>().playForward();
            }
        }
        else
        {
            isMenuButtonPressed = false;
            for (int i = 0; i < menuButtonItems.Length; i++)
            {
                menuButtonItems[i].SetActive(true);
                menuButtonItems[i].GetComponent<TransitionMove>().playReverse();
            }
        }
    }

    /// <summary>
    /// Works as an exclusive selector: every bar is hidden, then only the chosen one is shown and
    /// slid in while the main side menu slides out. An index outside sideBars throws before
    /// anything is shown. Index 2 plays the getting_late line instead of a click.
    /// </summary>
    public void SideBarIn(int sideBarNumber)
    {
        for (int i = 0; i < sideBars.Length; i++)
        {
            sideBars[i].SetActive(false);
        }
        sideBars[sideBarNumber].SetActive(true);
        sideBars[sideBarNumber].GetComponent<TransitionMove>().playForward();
        sideMenuMain.GetComponent<TransitionMove>().playReverse();

        if (sideBarNumber == 2)
        {
            SoundManager.Instance.Play_OneShot(SoundManager.Instance.getting_late);
        }
        else
        {
            SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
        }

    }

    /// <summary>
    /// Slides the chosen bar out and the main side menu back in; the bar itself stays active.
    /// </summary>
    public void CompleteItem(int complete)
    {
        sideBars[complete].GetComponent<TransitionMove>().playReverse();
        sideMenuMain.GetComponent<TransitionMove>().playForward();
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
    }

    public void TakListButtonClicked()
    {
        tasklistButton.GetComponent<TransitionRotate>().playForward();
        taskPopup.SetActive(true);
        // Ticks are refreshed each time the popup opens, so they match the flags at that moment.
        TaskListTickController();
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
    }

    /// <summary>
    /// The index must be valid for hairSprite; a bad index throws before isHairUsed is set.
    /// </summary>
    public void OnHairButtonClicked(int hairNumber)
    {
        hair.sprite = hairSprite[hairNumber];
        isHairUsed = true;
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
        GameManager.Instance.particle();
    }

    /// <summary>
    /// The stick and bag images are activated and scaled in on first use. Hair and dress only swap
    /// their sprite.
    /// </summary>
    public void OnStickButtonClicked(int StickNumber)
    {
        stick.sprite = stickSprite[StickNumber];
        isStickUsed = true;
        stick.gameObject.SetActive(true);
        stick.GetComponent<TransitionScale>().playForward();
        GameManager.Instance.particle();
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
    }

    public void OnDressButtonClicked(int dressNumber)
    {
        dresses.sprite = dressesSprite[dressNumber];
        isDressUsed = true;
        GameManager.Instance.particle();
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
    }

    public void OnBagButtonClicked(int bagNumber)
    {
        bagOnGirl.sprite = bagOnGirlSprite[bagNumber];
        bagOnGirl.gameObject.SetActive(true);
        GameManager.Instance.particle();
        bagOnGirl.GetComponent<TransitionScale>().playForward();
        isBagUsed = true;
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
    }

    public void OnShoesButtonClicked(int shoesNumber)
    {
        shoes.sprite = shoesSprite[shoesNumber];
        isShoesUsed = true;
        GameManager.Instance.particle();
        shoes.GetComponent<TransitionScale>().playForward();
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
    }

    /// <summary>
    /// Swaps only the bag sprite. Unlike OnBagButtonClicked(int), it does not activate or scale in
    /// the image, and it plays a click instead of sparkles.
    /// </summary>
    public void OnBagButtonClickedInHand(int bagNumber)
    {
        bagOnGirl.sprite = bagOnGirlSprite[bagNumber];
        isBagUsed = true;
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
    }
    //OpeningBagScreenOnClick
    public void OnBagButtonClicked()
    {
        // This parameterless overload only opens the bag screen; the int overload is the one that
        // equips a bag.
        bagScreenGame.SetActive(true);
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
    }


    public void OnMakeUpButtonClicked()
    {
        makeupScene.SetActive(true);
        makeupScene.GetComponent<TransitionRotate>().playForward();
        makeupScene.GetComponent<TransitionScale>().playForward();
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
    }

    public void MakeUpScroll(int itemScrollNumber)
    {
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
        // Works like SideBarIn: hides every makeup bar and shows only the chosen index.
        for (int i = 0; i < makeUpSideBars.Length; i++)
        {
            makeUpSideBars[i].SetActive(false);
        }
        makeUpSideBars[itemScrollNumber].SetActive(true);
    }
    //Reset the makeups
    public void ResetButtonClicked()
    {
        // Hides only the makeupOnGirl previews. The blush, eyeshade and lips flags and the
        // main-girl sprites are kept, so makeupComplete can still appear.
        for (int i = 0; i < makeupOnGirl.Length; i++)
        {
            makeupOnGirl[i].SetActive(false);
        }
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
    }

    //Blush Button Click
    public void BlushButtonClicked(int blushNumber)
    {
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
        blushOnGirl.gameObject.SetActive(true);
        blushOnGirl.sprite = blushOnGirlSprite[blushNumber];
        mainGirlBlush.sprite = blushOnGirlSprite[blushNumber];
        isBlushClicked = true;
    }
    //Eyeshade button on Click
    public void EyeshadeButtonClicked(int eyeshadeNumber)
    {
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
        eyeShadeOnGirl.gameObject.SetActive(true);
        eyeShadeOnGirl.sprite = eyeShadeOnGirlSprite[eyeshadeNumber];
        mainGirlEyeShade.sprite = eyeShadeOnGirlSprite[eyeshadeNumber];
        isEyeShadeClicked = true;
    }
    //Lipstick Button OnClick
    public void LipStickButtonClicked(int lipstickNumber)
    {
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
        lipstickOnGirl.gameObject.SetActive(true);
        lipstickOnGirl.sprite = lipstickOnGirlSprite[lipstickNumber];
        mainGirlLips.sprite = lipstickOnGirlSprite[lipstickNumber];
        isLipsClicked = true;
    }

    public void LockClicked()
    {
        MenuManager.Instance.PushMenu(GameManager.GameState.Store);
    }

    /// <summary>
    /// Marks makeup done for the date level's checklist and closes the scene. It clears the three
    /// per-item flags and hides makeupComplete so the button only returns after all three are
    /// picked again. It then reveals the main-girl makeup images that already hold the chosen
    /// sprites.
    /// </summary>
    public void MakeUpComplete()
    {
        isMakeUp = true;
        makeupScene.GetComponent<TransitionRotate>().playReverse();
        makeupScene.GetComponent<TransitionScale>().playReverse();
        isLipsClicked = false;
        isEyeShadeClicked = false;
        isBlushClicked = false;
        makeupComplete.SetActive(false);
        mainGirlEyeShade.gameObject.SetActive(true);
        mainGirlBlush.gameObject.SetActive(true);
        mainGirlLips.gameObject.SetActive(true);    
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.its_really_good);
    }

    void TaskListTickController()
    {
        // Ticks are only ever switched on here, never off.
        if(isHairUsed)
        {
            hairTick.SetActive(true);
        }
        if (isDressUsed)
        {
            dressTick.SetActive(true);
        }
        if (isShoesUsed)
        {
            shoeTick.SetActive(true);
        }
        if (isBagUsed)
        {
            bagTick.SetActive(true);
        }
        // The stick and makeup flags share makeupTick, so either one turns it on.
        if(isStickUsed)
        {
            makeupTick.SetActive(true);
        }
        if(isMakeUp)
        {
            makeupTick.SetActive(true);
        }
    }

    public void OnTaskListClose()
    {
        tasklistButton.GetComponent<TransitionRotate>().playReverse();
        taskPopup.SetActive(false);
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
    }

    public void SoundBtnCallBack() {

		// The current state comes from comparing the button's sprite reference, not from the saved
		// IsSoundOn string. Both the BGM and one-shot sources are muted or unmuted together.
		if (soundBtn.sprite==soundOnSprite)
		{
            soundBtn.sprite = soundOffSprite;
            GameManager.Instance.gameStats.IsSoundOn = "False";
            SoundManager.Instance.BGM.mute = true;
            SoundManager.Instance.oneshot.mute = true;
		}
		else
		{
            soundBtn.sprite = soundOnSprite;
            GameManager.Instance.gameStats.IsSoundOn = "True";
            SoundManager.Instance.BGM.mute = false;
            SoundManager.Instance.oneshot.mute = false;
        }
	}

    public void StartNextScene()
    {
        // Level 2 is unlocked only when the state is Level1; the congratz sound plays in every
        // state.
        if (GameManager.Instance.currentState == GameManager.GameState.Level1)
        {
            GameManager.Instance.gameStats.IsLevel2locked = "False";
        }
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.congratz);
    }

    public void GoOnMenuButton()
    {
        // Pushes the map screen through MenuManager.
        MenuManager.Instance.PushMenu(GameManager.GameState.MapScreen);
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
    }
}
