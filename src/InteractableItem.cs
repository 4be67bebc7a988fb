/*
 * Makes a UI element draggable with the pointer and makes it react when its 2D trigger collider
 * touches scene targets, with behavior chosen by the actionOnItem mode and by the GameObject's
 * name. A drag records the start position in OnBeginDrag, follows the pointer through the canvas
 * in OnDrag, and snaps back in OnEndDrag. Drop effects happen in the trigger callbacks while the
 * item is held, not at release. DragDrop and SimpleDragDrop items act when the touched object's
 * name matches itemDropBase, DragRubExit items fill a progress bar while held over itemToRub, and
 * DragSubMenuAppear items only open a submenu on click. Scene progress lives in singletons such as
 * GameManager, BoyTreatmentScript, RoomDecorate, LastScene and DressUp, which this class reads and
 * writes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class InteractableItem : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler, IPointerClickHandler
{

    /// <summary>
    /// Picks which handlers act. DragSubMenuAppear items skip every drag handler and answer only
    /// clicks. DragRubExit items return early from OnTriggerEnter2D after the name-specific blocks
    /// and do their work in OnTriggerStay2D and OnTriggerExit2D. DragDrop and SimpleDragDrop each
    /// gate one of the two drop branches of OnTriggerEnter2D.
    /// </summary>
    public enum ActionOnItem
    {
        DragDrop,
        DragRubExit,
        DragSubMenuAppear,
        RemoveAddItems,
        SimpleDragDrop,
    }
    public ActionOnItem actionOnItem;


    public enum CURRENTMODE
    {
      DragDrop,
      DragRubExit,
        DragSubMenuAppear,
        RemoveAddItems,

    }
    public CURRENTMODE current_mod;
    /// <summary>
    /// World position captured at drag start. Every snap-back in the drag, trigger and bar-fill
    /// code returns here, so it only holds a meaningful value after the first OnBeginDrag.
    /// </summary>
    Vector3 startPosition;
    /// <summary>
    /// itemDropBase is matched by GameObject name, not by reference, so any object carrying the
    /// same name counts as the drop target.
    /// </summary>
    public GameObject itemToSpawn, itemDropBase;
    /// <summary>
    /// dragSprite is shown while dragging and orignalSprite is restored at release, both at native
    /// size, so the RectTransform's size changes with the sprite.
    /// </summary>
    public Sprite orignalSprite, dragSprite;
    public GameObject itemToRub, subItemHolder;

    /// <summary>
    /// Makes the SimpleDragDrop branch run once per item. Rug, Guittar, Light and Bucket clear it
    /// again, so those items can be dropped repeatedly.
    /// </summary>
    bool isItemInstantiated;
    /// <summary>
    /// Canvas-local pointer point written by the conversion in OnDrag, then turned back into a
    /// world position.
    /// </summary>
    Vector2 pos;
    Canvas myCanvas;
    bool isRubbing;
    /// <summary>
    /// Its first child must hold an Image whose fillAmount is the rub progress read and written by
    /// StartFillingBar and ResetBarFiller.
    /// </summary>
    public GameObject barFiller;
    /// <summary>
    /// Used as the repeat interval in seconds between StartFillingBar ticks, not as the total time;
    /// StartFillingBar shows the resulting tick count.
    /// </summary>
    public float timeToCompleteRubbing;
    /// <summary>
    /// Revealed and animated after a successful drop in Firstlevel and in the mini-game levels.
    /// </summary>
    public GameObject itemActiveOnCollision;
    bool userRub;
    void Start()
    {
        // Looks up the canvas by tag once. OnDrag needs its RectTransform and worldCamera, so a
        // scene with no "Canvas"-tagged object holding a Canvas component throws here.
        myCanvas = GameObject.FindGameObjectWithTag("Canvas").GetComponent<Canvas>();
    }


    void Update()
    {
       

    }
    /// <summary>
    /// Only DragSubMenuAppear items respond: the submenu holder's TransitionMove plays forward and
    /// this object's Button is made non-interactable. With no subItemHolder assigned, the click
    /// does nothing.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (actionOnItem == ActionOnItem.DragSubMenuAppear)
        {
            if (subItemHolder != null)
            {
                subItemHolder.GetComponent<TransitionMove>().playForward();
                GetComponent<Button>().interactable = false;
            }
        }
    }
    /// <summary>
    /// Skipped for DragSubMenuAppear. Saves the start position and restores full opacity, undoing
    /// the alpha of 1 that OnEndDrag gives some items. It then switches named items to dragSprite
    /// at native size and shows their hint arrow; the Hair branch hides its arrow instead.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (actionOnItem != ActionOnItem.DragSubMenuAppear)
        {
            startPosition = GetComponent<RectTransform>().position;
            gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            if (transform.name == "Accessories")
            {
                RoomDecorate.Instance.accossorieArrow.SetActive(true);
                gameObject.GetComponent<Image>().sprite = dragSprite;
                gameObject.GetComponent<Image>().SetNativeSize();
            }
            if (transform.name == "BoxDrag")
            {
                RoomDecorate.Instance.BoxArrow.SetActive(true);
                gameObject.GetComponent<Image>().sprite = dragSprite;
                gameObject.GetComponent<Image>().SetNativeSize();

            }
            if (transform.name == "Hair")
            {

                gameObject.GetComponent<Image>().sprite = dragSprite;
                gameObject.GetComponent<Image>().SetNativeSize();
                DressUp.Instance.hairArrow.SetActive(false);

            }
            if (transform.name == "Dress")
            {

            }
            if (transform.name == "shoes")
            {
            }

            if (transform.name == "IceCube")
            {
                BoyTreatmentScript.Instance.icebagArrow.gameObject.SetActive(true);
                gameObject.GetComponent<Image>().sprite = dragSprite;
                gameObject.GetComponent<Image>().SetNativeSize();

            }
            if (transform.name == "XrayBtn")
            {
                gameObject.GetComponent<Image>().sprite = dragSprite;
                gameObject.GetComponent<Image>().SetNativeSize();
                BoyTreatmentScript.Instance.xrayArrow.gameObject.SetActive(true);

            }
            if (transform.name == "Rug")
            {
                gameObject.GetComponent<Image>().sprite = dragSprite;
                gameObject.GetComponent<Image>().SetNativeSize();
                LastScene.Instance.rugArrow.SetActive(true);

            }
            if (transform.name == "Guittar")
            {
                gameObject.GetComponent<Image>().sprite = dragSprite;
                gameObject.GetComponent<Image>().SetNativeSize();
                LastScene.Instance.GuittarArrow.SetActive(true);
            }
            if (transform.name == "Light")
            {
                LastScene.Instance.LightArrow.SetActive(true);
                gameObject.GetComponent<Image>().sprite = dragSprite;
                gameObject.GetComponent<Image>().SetNativeSize();

            }
            // Shows the arrow for the next bandage from flags set in OnTriggerEnter2D. With all
            // three flags false, only arrow 0 shows. After bandage1 the flags are true, true,
            // false, so arrow 1 shows. After bandage2 they are true, false, true, so arrow 2
            // shows. After bandage3 nothing is switched on here, and arrows turned on earlier are
            // not turned off by this method.
            if (transform.name == "BandageBtn")
            {
                gameObject.GetComponent<Image>().sprite = dragSprite;
                gameObject.GetComponent<Image>().SetNativeSize();
                if (!BoyTreatmentScript.Instance.isbndageArrow1)
                {
                    BoyTreatmentScript.Instance.bandgearrows[0].SetActive(true);
                }
                if (BoyTreatmentScript.Instance.isbndageArrow2)
                {
                    BoyTreatmentScript.Instance.bandgearrows[1].SetActive(true);
                }
                if (BoyTreatmentScript.Instance.isbndageArrow3)
                {
                    BoyTreatmentScript.Instance.bandgearrows[2].SetActive(true);
                }
            }
            if (transform.name == "TwizerBtn")
            {

                BoyTreatmentScript.Instance.twizerArrow.SetActive(true);
                gameObject.GetComponent<Image>().sprite = dragSprite;
                gameObject.GetComponent<Image>().SetNativeSize();
                // Slides kantaTry in with its TransitionMove for the length of the drag; OnEndDrag
                // plays it in reverse.
                BoyTreatmentScript.Instance.kantaTry.GetComponent<TransitionMove>().playForward();
            }
            if (transform.name == "Blur")
            {

                BoyTreatmentScript.Instance.blurArrow.SetActive(true);
                // Starts the looping audio source and shows child 0 while dragging. OnEndDrag
                // stops both whatever the item touched, and also plays particles and sparkles.
                SoundManager.Instance.oneshotloop.gameObject.GetComponent<AudioSource>().Play();
                gameObject.transform.GetChild(0).gameObject.SetActive(true);
                gameObject.GetComponent<Image>().sprite = dragSprite;
                gameObject.GetComponent<Image>().SetNativeSize();

            }
        }
    }
 
    /// <summary>
    /// Converts Input.mousePosition, not eventData.position, into the canvas's local space and then
    /// back to world space, so the item follows the pointer in canvas coordinates. Full opacity is
    /// reapplied on every drag event.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
        if (actionOnItem != ActionOnItem.DragSubMenuAppear)
        {
            RectTransformUtility.ScreenPointToLocalPointInRectangle(myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out pos);
            userRub = true;
            gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            transform.position = myCanvas.transform.TransformPoint(pos);
            if (GameManager.Instance.currentLevelName == "DressUpWin")
            {
                // In DressUpWin the item moves last among its siblings so it draws above them.
                // itemToSpawn's TransitionRotate is also enabled, so itemToSpawn must be assigned
                // for that level.
                transform.SetAsLastSibling();
                itemToSpawn.GetComponent<TransitionRotate>().enabled = true;

            }
            if (transform.name == "Teddy")
            {
                // While the Teddy item is dragged, RoomDecorate's shoes object is kept visible.
                RoomDecorate.Instance.shoes.gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Runs at release for every mode except DragSubMenuAppear, whether or not a drop happened. The
    /// position is reset first, so every item returns to where its drag began, and the later
    /// per-name resets land on the same point.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        userRub = false;
        if (actionOnItem != ActionOnItem.DragSubMenuAppear)
        {

            GetComponent<RectTransform>().position = startPosition;
            // These items, along with Dress, Rug, Guittar, Light and MainBasket below, get alpha 1
            // of 255. That leaves them nearly invisible until the next OnBeginDrag or OnDrag sets
            // alpha back to 255.
            if (transform.name == "shoes" || transform.name == "Stick" || transform.name == "Bag" || transform.name == "Bed" || transform.name == "Pillow" || transform.name == "Teddy" || transform.name == "Bucket" )
            {
                gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 1);
               
            }
            if(transform.name == "Dress")
            {
                gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 1);
            }


            if (transform.name == "Accessories")
            {

                gameObject.GetComponent<Image>().sprite = orignalSprite;
                gameObject.GetComponent<Image>().SetNativeSize();
                RoomDecorate.Instance.accossorieArrow.SetActive(false);
                GetComponent<RectTransform>().position = startPosition;
            }
            if (transform.name == "BoxDrag")
            {
                RoomDecorate.Instance.BoxArrow.SetActive(false);
                gameObject.GetComponent<Image>().sprite = orignalSprite;
                gameObject.GetComponent<Image>().SetNativeSize();
                GetComponent<RectTransform>().position = startPosition;
            }
            if (transform.name == "IceCube")
            {
                BoyTreatmentScript.Instance.icebagArrow.gameObject.SetActive(false);
                gameObject.GetComponent<Image>().sprite = orignalSprite;
                gameObject.GetComponent<Image>().SetNativeSize();
                GetComponent<RectTransform>().position = startPosition;
            }
            if (transform.name == "Hair")
            {

                gameObject.GetComponent<Image>().sprite = orignalSprite;
                gameObject.GetComponent<Image>().SetNativeSize();

                GetComponent<RectTransform>().position = startPosition;
            }
            if (transform.name == "IceCube" || transform.name == "BandageBtn")
            {
                gameObject.GetComponent<Image>().sprite = orignalSprite;
                gameObject.GetComponent<Image>().SetNativeSize();
                GetComponent<RectTransform>().position = startPosition;
            }
            if (transform.name == "Rug")
            {

                gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 1);
                LastScene.Instance.rugArrow.SetActive(false);
            }
            if (transform.name == "Guittar")
            {

                gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 1);
                LastScene.Instance.GuittarArrow.SetActive(false);
            }
            if (transform.name == "Light")
            {
                gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 1);
                LastScene.Instance.LightArrow.SetActive(false);
            }
            if(transform.name == "MainBasket")
            {
                gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 1);
                LastScene.Instance.BasketArrow.SetActive(false);
            }
            if (transform.name == "Blur")
            {

                BoyTreatmentScript.Instance.blurArrow.gameObject.SetActive(false);
                SoundManager.Instance.oneshotloop.gameObject.GetComponent<AudioSource>().Stop();
                GameManager.Instance.particle();
                SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                gameObject.transform.GetChild(0).gameObject.SetActive(false);
                gameObject.GetComponent<Image>().sprite = orignalSprite;
                gameObject.GetComponent<Image>().SetNativeSize();
                GetComponent<RectTransform>().position = startPosition;

            }
            if (transform.name == "XrayBtn")
            {
                BoyTreatmentScript.Instance.xrayArrow.gameObject.SetActive(false);
                gameObject.GetComponent<Image>().sprite = orignalSprite;
                gameObject.GetComponent<Image>().SetNativeSize();
                GetComponent<RectTransform>().position = startPosition;
            }

            if (transform.name == "TwizerBtn")
            {
                BoyTreatmentScript.Instance.twizerArrow.gameObject.SetActive(false);
                gameObject.GetComponent<Image>().sprite = orignalSprite;
                gameObject.GetComponent<Image>().SetNativeSize();
                // bagItemCounter rises once per plucked target in OnTriggerEnter2D. At release
                // with three or more, for example right after the third pluck, particles and
                // sparkles play and the counter returns to 0. The same counter is counted toward
                // 13 by WaitForDeactive.
                if(GameManager.Instance.bagItemCounter >= 3)
                {
                    GameManager.Instance.particle();
                    SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                    GameManager.Instance.bagItemCounter = 0;
                }
                GetComponent<RectTransform>().position = startPosition;
                BoyTreatmentScript.Instance.kantaTry.GetComponent<TransitionMove>().playReverse();
                // Hides the tweezer's child image that a successful pluck turned on.
                transform.GetChild(0).GetComponent<Image>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Name-specific reactions run first for every mode, then DragRubExit items stop. The remaining
    /// branches act only when the other GameObject's name equals itemDropBase's name. That name is
    /// read before the mode check, so itemDropBase must be assigned for every item that is not a
    /// rub item.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Any trigger contact by the Hair item sends it back to its start and hides the hair
        // arrow.
        if (transform.name == "Hair")
        {
            DressUp.Instance.hairArrow.SetActive(false);
            GetComponent<RectTransform>().position = startPosition;
        }
        if (transform.name == "TwizerBtn")
        { 
            // The tweezer touching a "try"-tagged object shows that object's first child and hides
            // the tweezer's own child image.
            if (other.gameObject.tag == "try")
            {
                other.transform.GetChild(0).gameObject.SetActive(true);
                transform.GetChild(0).GetComponent<Image>().enabled = false;
                GetComponent<RectTransform>().position = startPosition;
            }

        }
        if (transform.name == "BandageBtn")
        {
            // A hit bandage target shows its image, hides its first child and disables its own
            // collider, so it counts once. bandage1 enables the collider at index 1 of
            // bandagescoliders, and bandage2 enables index 2, so the next target can be hit. The
            // flags set here choose the arrow OnBeginDrag shows next.
            if (other.gameObject.tag == "bandage1")
            {

                GetComponent<RectTransform>().position = startPosition;
                other.gameObject.GetComponent<Image>().enabled = true;
                other.transform.GetChild(0).gameObject.SetActive(false);
                other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                
                // Invoke finds the method by its name string, so renaming bandageMove1 breaks this
                // call. The bandage slides 0.2 s after the hit.
                Invoke("bandageMove1", 0.2f);
                GameManager.Instance.particle();
                SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                BoyTreatmentScript.Instance.bandagescoliders[1].GetComponent<BoxCollider2D>().enabled = true;
                BoyTreatmentScript.Instance.isbndageArrow1 = true;
                BoyTreatmentScript.Instance.isbndageArrow2 = true;
                BoyTreatmentScript.Instance.isbndageArrow3 = false;
            }
            if (other.gameObject.tag == "bandage2")
            {
                GetComponent<RectTransform>().position = startPosition;
                other.gameObject.GetComponent<Image>().enabled = true;
                other.transform.GetChild(0).gameObject.SetActive(false);
                other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                BoyTreatmentScript.Instance.isbndageArrow1 = true;
                BoyTreatmentScript.Instance.isbndageArrow2 = false;
                BoyTreatmentScript.Instance.isbndageArrow3 = true;
                Invoke("bandageMove2", 0.2f);
                BoyTreatmentScript.Instance.bandagescoliders[2].GetComponent<BoxCollider2D>().enabled = true;
            }
            if (other.gameObject.tag == "bandage3")
            {
                GetComponent<RectTransform>().position = startPosition;
                other.gameObject.GetComponent<Image>().enabled = true;
                other.transform.GetChild(0).gameObject.SetActive(false);
                other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                Invoke("bandageMove3", 0.2f);
                BoyTreatmentScript.Instance.isbndageArrow1 = true;
                BoyTreatmentScript.Instance.isbndageArrow2 = false;
                BoyTreatmentScript.Instance.isbndageArrow3 = false;
            }
        }
            // Rub items end here; their work happens in OnTriggerStay2D and OnTriggerExit2D.
            if (actionOnItem == ActionOnItem.DragRubExit)
        {
            return;
        }
        if (other.gameObject.name == itemDropBase.name && actionOnItem == ActionOnItem.DragDrop)
        {


            if (!isItemInstantiated)
            {
                isItemInstantiated = true;
            }
            if (transform.name == "Blur")
            {

                other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                other.gameObject.GetComponent<TransitionMove>().playForward();
                BoyTreatmentScript.Instance.isBlur = true;
                BoyTreatmentScript.Instance.blurArrow.gameObject.SetActive(false);
                GetComponent<RectTransform>().position = startPosition;
            }
            if (transform.name == "IceCube")
            {

                BoyTreatmentScript.Instance.icebagArrow.gameObject.SetActive(false);
                BoyTreatmentScript.Instance.icecube.gameObject.SetActive(true);
                // The item deactivates itself and the ice bag target. The position reset below
                // still applies, because it only sets the transform of the now inactive object.
                transform.gameObject.SetActive(false);
                other.gameObject.SetActive(false);
                BoyTreatmentScript.Instance.icecubefunc();
                GetComponent<RectTransform>().position = startPosition;
            }
            if (transform.name == "TwizerBtn")
            {

                SoundManager.Instance.Play_OneShot(SoundManager.Instance.plukingSound);
                other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                other.gameObject.SetActive(false);
                // Counted toward the three-pluck celebration in OnEndDrag.
                GameManager.Instance.bagItemCounter++;
                BoyTreatmentScript.Instance.twizerArrow.gameObject.SetActive(false);
                transform.GetChild(0).GetComponent<Image>().enabled = true;
                BoyTreatmentScript.Instance.isTwizer = true;
                GetComponent<RectTransform>().position = startPosition;
            }
            if (transform.name == "XrayBtn")
            {
                other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                BoyTreatmentScript.Instance.xRayfunc();
                BoyTreatmentScript.Instance.xrayArrow.gameObject.SetActive(false);
                GetComponent<RectTransform>().position = startPosition;
            }
        }
        // SimpleDragDrop fires once per item through isItemInstantiated. The per-name block runs
        // first, then the level blocks below run for whichever item landed.
        if(other.gameObject.name == itemDropBase.name && actionOnItem == ActionOnItem.SimpleDragDrop && !isItemInstantiated)
        {
            isItemInstantiated = true;
           if(transform.name == "Accessories")
            {
                GetComponent<RectTransform>().position = startPosition;
                RoomDecorate.Instance.afteraccessoriescomplete();
            }
            if (transform.name == "BoxDrag")
            {
                RoomDecorate.Instance.afterboxcomplete();
                GetComponent<RectTransform>().position = startPosition;
            }
            if (transform.name == "Rug")
            {

                GetComponent<RectTransform>().position = startPosition;
                LastScene.Instance.rugshow();
                LastScene.Instance.rugArrow.SetActive(false);
                gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 1);
                // Cleared again so the rug can be dropped more than once; Guittar, Light and
                // Bucket do the same.
                isItemInstantiated = false;
            }
            if (transform.name == "Guittar")
            {
               
                LastScene.Instance.GuittershowFunc();
                LastScene.Instance.guittarMain.GetComponent<Image>().enabled = true;
                GetComponent<RectTransform>().position = startPosition;
                LastScene.Instance.GuittarArrow.SetActive(false);
                other.GetComponent<BoxCollider2D>().enabled = false;
                gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 1);
                isItemInstantiated = false;
            }
            if (transform.name == "Light")
            {
                GetComponent<RectTransform>().position = startPosition;
                gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 1);
                isItemInstantiated = false;
                LastScene.Instance.LightArrow.SetActive(false);
                LastScene.Instance.Lightshow();
            }
            if (transform.name == "Bucket")
            {
                GetComponent<RectTransform>().position = startPosition;
                gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 1);
                isItemInstantiated = false;
                LastScene.Instance.BasketArrow.SetActive(false);
                LastScene.Instance.bucketMain.GetComponent<Image>().enabled = true;
            }
            // In Firstlevel the item plays its rotate and hides, and itemActiveOnCollision rotates
            // in. WaitForDeactive counts the drop 0.2 s later.
            if (GameManager.Instance.currentLevelName == "Firstlevel")
            {
                gameObject.GetComponent<TransitionRotate>().playForward();
                // Unity schedules no Invoke on an inactive object, so WaitForDeactive is scheduled
                // before the item is hidden; once scheduled it still runs.
                Invoke("WaitForDeactive", 0.2f);
                gameObject.SetActive(false);
                SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                GameManager.Instance.particle();
                itemActiveOnCollision.GetComponent<TransitionRotate>().playForward();
            }
            // Each mini-game level disables the target's collider so it cannot count twice and
            // adds one to miniGamesCount. It then shows and animates itemActiveOnCollision, tells
            // that level's mini-game script it is complete, and hides the dragged item. The four
            // blocks differ only in which script is called.
            if(GameManager.Instance.currentLevelNameId == "StickMiniGames")
            {
                other.GetComponent<BoxCollider2D>().enabled = false;
                GameManager.Instance.miniGamesCount++;
                print(GameManager.Instance.bagItemCounter+"valuee");
                itemActiveOnCollision.SetActive(true);
                StickMiniGameScript.Instance.CompleteMiniGame();
                SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                GameManager.Instance.particle();
                itemActiveOnCollision.GetComponent<TransitionRotate>().playForward();
                gameObject.SetActive(false);
            }
            if (GameManager.Instance.currentLevelNameId == "FrameMiniGames")
            {
                other.GetComponent<BoxCollider2D>().enabled = false;
                GameManager.Instance.miniGamesCount++;
                print(GameManager.Instance.bagItemCounter + "valuee");
                itemActiveOnCollision.SetActive(true);
                FrameMiniGameScript.Instance.CompleteMiniGame();
                SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                GameManager.Instance.particle();
                itemActiveOnCollision.GetComponent<TransitionRotate>().playForward();
                gameObject.SetActive(false);
            }
            if (GameManager.Instance.currentLevelNameId == "BasketMiniGames")
            {
                other.GetComponent<BoxCollider2D>().enabled = false;
                GameManager.Instance.miniGamesCount++;
                print(GameManager.Instance.bagItemCounter + "valuee");
                itemActiveOnCollision.SetActive(true);
                BasketMiniGameScript.Instance.CompleteMiniGame();
                SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                GameManager.Instance.particle();
                itemActiveOnCollision.GetComponent<TransitionRotate>().playForward();
                gameObject.SetActive(false);
            }
            if (GameManager.Instance.currentLevelNameId == "TeleScopMiniGames")
            {
                other.GetComponent<BoxCollider2D>().enabled = false;
                GameManager.Instance.miniGamesCount++;
                print(GameManager.Instance.bagItemCounter + "valuee");
                itemActiveOnCollision.SetActive(true);
                TeleScopeMiniGameScript.Instance.CompleteMiniGame();
                SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                GameManager.Instance.particle();
                itemActiveOnCollision.GetComponent<TransitionRotate>().playForward();
                gameObject.SetActive(false);
            }

        }
    }
    /// <summary>
    /// Called on each physics step while the colliders overlap. Only DragRubExit items touching an
    /// object named like itemToRub do any rubbing.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.name == itemToRub.name && actionOnItem == ActionOnItem.DragRubExit)
        {
            isRubbing = true;
            // The fill schedule is started once per rub, not on every physics step, so the bar
            // fills at one steady rate until exit or a full bar cancels it.
            if (!IsInvoking("StartFillingBar"))
                InvokeRepeating("StartFillingBar", 0, timeToCompleteRubbing);

            if (transform.name == "Hair")
            {
                Color temp = DressUp.Instance.roughHair.GetComponent<Image>().color;
                // Each step fades roughHair by 0.007 alpha and raises clearHair by the same
                // amount, so about 143 steps take an opaque image to clear. This pace follows the
                // physics step rate, not timeToCompleteRubbing.
                temp.a -= 0.007f;
                DressUp.Instance.roughHair.GetComponent<Image>().color = temp;

                Color temp1 = DressUp.Instance.clearHair.GetComponent<Image>().color;
                temp1.a += 0.007f;
                DressUp.Instance.clearHair.GetComponent<Image>().color = temp1;
                // Starts the rub sound only when the one-shot source is idle, so it is not
                // restarted on every step.
                if(!SoundManager.Instance.oneshot.isPlaying)
                {
                    SoundManager.Instance.Play_OneShot(SoundManager.Instance.hairRub);
                }
                    
            }
          
        }
    }

    /// <summary>
    /// Leaving the rub target snaps the item back to its start and stops the fill ticks. The bar's
    /// fill and visibility are left as they are, so a later rub resumes from the current fill.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)

    {
        if (other.name == itemToRub.name && actionOnItem == ActionOnItem.DragRubExit)
        {
            isRubbing = false;
            GetComponent<RectTransform>().position = startPosition;
            CancelInvoke("StartFillingBar");
        }
    }

    /// <summary>
    /// The first tick only shows the bar; each later tick adds 0.007 to the first child's
    /// fillAmount. Reaching 1 takes 143 increments, so with timeToCompleteRubbing at 0.05 a full
    /// bar needs about 144 ticks, roughly 7.2 s of rubbing, summed across separate rubs.
    /// </summary>
    void StartFillingBar()
    {
        if (!barFiller.activeInHierarchy)
            barFiller.SetActive(true);
        else
        {
            barFiller.transform.GetChild(0).GetComponent<Image>().fillAmount += 0.007f;

            if (barFiller.transform.GetChild(0).GetComponent<Image>().fillAmount >= 1)
            {
                // Disabling this item's own collider ends further trigger callbacks, so it cannot
                // rub again. ResetBarFiller zeroes and hides the bar 0.2 s later.
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                CancelInvoke("StartFillingBar");
                Invoke("ResetBarFiller", 0.2f);

                GetComponent<RectTransform>().position = startPosition;
                if (transform.name == "Hair")
                {
                    // Marks the hair rub done for DressUp and plays the completion particles and
                    // sparkles.
                    DressUp.Instance.isHairUsed = true;
                    GameManager.Instance.particle();
                    DressUp.Instance.hairArrow.SetActive(false);
                    SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                }
            }
        }
    }

    /// <summary>
    /// Empties and hides the bar after a completed rub, so it starts at zero if it is shown again.
    /// </summary>
    void ResetBarFiller()
    {
        barFiller.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
        barFiller.SetActive(false);
    }

    /// <summary>
    /// Runs 0.2 s after a Firstlevel drop. Each call counts one bag item and reveals
    /// itemActiveOnCollision. When the count equals 13, the bag scene completes, and the counter is
    /// already 0 by the time OnBagComplete runs.
    /// </summary>
    void WaitForDeactive()
    {
            GameManager.Instance.bagItemCounter++;
            itemActiveOnCollision.SetActive(true);
            if (GameManager.Instance.bagItemCounter == 13)
            {
                FirstLevelScript.Instance.BagSceneComplete();
                GameManager.Instance.bagItemCounter = 0;
                FirstLevelScript.Instance.OnBagComplete();
            }
        
    }
    /// <summary>
    /// Plays every bandage's TransitionMove in reverse, then plays only index 0 forward, so one
    /// bandage is shown at a time. It needs bandages to hold at least one entry.
    /// </summary>
    void bandageMove1()
    {
        for(int i = 0; i<  BoyTreatmentScript.Instance.bandages.Length; i++)
        {
            BoyTreatmentScript.Instance.bandages[i].GetComponent<TransitionMove>().playReverse();
        }
       BoyTreatmentScript.Instance.bandages[0].GetComponent<TransitionMove>().playForward();
    }
    /// <summary>
    /// Same as bandageMove1 for index 1, so bandages needs at least two entries.
    /// </summary>
    void bandageMove2()
    {
        for (int i = 0; i < BoyTreatmentScript.Instance.bandages.Length; i++)
        {
            BoyTreatmentScript.Instance.bandages[i].GetComponent<TransitionMove>().playReverse();
        }
        BoyTreatmentScript.Instance.bandages[1].GetComponent<TransitionMove>().playForward();
    }
    /// <summary>
    /// Same as bandageMove1 for index 2, so bandages needs at least three entries.
    /// </summary>
    void bandageMove3()
    {
        for (int i = 0; i < BoyTreatmentScript.Instance.bandages.Length; i++)
        {
            BoyTreatmentScript.Instance.bandages[i].GetComponent<TransitionMove>().playReverse();
        }
        BoyTreatmentScript.Instance.bandages[2].GetComponent<TransitionMove>().playForward();
    }

    /// <summary>
    /// Plays the oh_god clip through the one-shot player. It takes no arguments, so it can be
    /// scheduled by name with Invoke.
    /// </summary>
    void PlayOhSound()
    {
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.oh_god);
    }
}
