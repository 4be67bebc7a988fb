/// <summary>
/// Store menu that picks which offer buttons to show from two GameManager flags, forwards purchase
/// buttons to InAppPurchases, and closes through MenuManager. The flags are read once in Start and
/// cleared in OnDisable, so each opening sees only the values set just before it.
/// </summary>
public class Store : BaseMenu
{
    public UnityEngine.GameObject getItFreeBtn;
    public UnityEngine.GameObject adsFreeBtn;
    public UnityEngine.UI.Text itemUnlockTimer;
    public UnityEngine.UI.Text timerLabel;
    private static Store instance;

    private Store()
    {
    }

    private void Start()
    {
        // storeBtnClicked chooses between the free-unlock and remove-ads buttons, and
        // timerLevelStoreCall, checked last, hides both and shows the timer instead.
        if (GameManager.Instance.storeBtnClicked)
        {
            this.getItFreeBtn.SetActive(true);
            this.adsFreeBtn.SetActive(false);
        }

        if (!GameManager.Instance.storeBtnClicked)
        {
            this.getItFreeBtn.SetActive(false);
            this.adsFreeBtn.SetActive(true);
        }

        if (GameManager.Instance.timerLevelStoreCall)
        {
            this.adsFreeBtn.SetActive(false);
            this.getItFreeBtn.SetActive(false);
            this.itemUnlockTimer.gameObject.SetActive(true);
            this.timerLabel.gameObject.SetActive(true);
        }
    }

    public static Store Instance
    {
        get
        {
            // The lookup is cached in a static field. Unity's null check also treats a destroyed
            // Store as null, so a later Store is found again, and the getter returns null when
            // none exists.
            if (Store.instance == null)
                Store.instance = UnityEngine.Object.FindObjectOfType<Store>();
            return Store.instance;
        }
    }

    private void Update()
    {
    }

    public void CloseBtnCallBack()
    {
        this.transform.GetChild(0).GetComponent<TransitionScale>().playReverse();
        // The half-second delay lets the reversed scale transition play before the menu is popped.
        this.Invoke("PopStoreMenu", 0.5f);
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
        // An ad is shown only when AdsRemoved is exactly the string "False", and any other value
        // skips it.
        if (!(
            GameManager.Instance.gameStats.AdsRemoved == "False")) 
            return;
        AdsManager.ShowGameStateAd(eGameStates.MAINMENU);
    }

    private void PopStoreMenu()
    {
        MenuManager.Instance.PopMenu();
    }

    public void UnlockItemsCallBack()
    {
        InAppPurchases.Instance.purchaseAllDecoration();
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
    }

    public void UnlockLevelsCallBack()
    {
        InAppPurchases.Instance.purchaseAllLevels();
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
    }

    public void UnlockEverthingsCallBack()
    {
        InAppPurchases.Instance.purchaseFullVersion();
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
    }

    public void RemoveAdsCallBack()
    {
        InAppPurchases.Instance.purchaseRemoveAds();
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
    }

    public void RestoreBtnCallBack()
    {
        InAppPurchases.Instance.RestorePurchases();
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
    }

    public void GetItForFreeBtnCallback()
    {
        // Saves "True" under the key held in lockScript.Instance.str, then unlocks and shows an ad
        // without the AdsRemoved check that CloseBtnCallBack makes.
        UnityEngine.PlayerPrefs.SetString(lockScript.Instance.str, "True");
        lockScript.Instance.unlockfunc();
        AdsManager.ShowGameStateAd(eGameStates.MAINMENU);
        MenuManager.Instance.PopMenu();
    }

    private void OnDisable()
    {
        // Clearing both flags makes a later, unflagged opening default to the remove-ads button.
        GameManager.Instance.storeBtnClicked = false;
        GameManager.Instance.timerLevelStoreCall = false;
    }
}
