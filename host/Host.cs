// The start: does the Unity engine's part for the game's scripts and no more. It builds the objects a scene would
// hold, with blank placeholders for art and sound, runs frames and turns typed commands into taps and drags.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using State = GameManager.GameState;
using Action = InteractableItem.ActionOnItem;

/// <summary>
/// Builds every manager and menu in code, keeps the menu templates under one inactive object, and
/// turns each input line into engine calls followed by a frame.
/// </summary>
public static class Host
{
    /// <summary>
    /// Inactive parent of every menu template; PushMenu instantiates copies, so only the copies are
    /// active.
    /// </summary>
    static GameObject prefabs;
    /// <summary>
    /// Menus in build order, handed to MenuManager.menuPrefabs at the end of BuildScene.
    /// </summary>
    static List<BaseMenu> menus;

    public static void Main()
    {
        BuildScene();
        // One frame runs before the first command is read, so commands meet the scene as that
        // first frame left it.
        Engine.RunFrame();
        string line;
        // Reading stops at end of input or at a line that is quit after trimming; every other
        // line, blank ones included, goes to Run.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            Run(line);
    }

    public static void BuildScene()
    {
        Engine.Reset();
        // All five managers share one object, so each Instance getter's FindObjectOfType finds
        // them there.
        GameObject managers = new GameObject("GameManager");
        // Fill with no names passes an empty array, not null, so every object it makes for
        // GameManager starts hidden.
        Fill(managers.AddComponent<GameManager>());
        MenuManager menuManager = managers.AddComponent<MenuManager>();
        SoundManager sound = managers.AddComponent<SoundManager>();
        Fill(sound);
        // Fill made oneshotloop an AudioSource on a new object; AudioSource is not a
        // MonoBehaviour, so Fill left its clip unset and it is set here.
        sound.oneshotloop.clip = new AudioClip("blurLoop", 1);
        AdsManager ads = managers.AddComponent<AdsManager>();
        // Banner and interstitial are placed at MAINMENU and the video at INCENTIVE, the placement
        // that RewardedLevel.RewardedVideoCallBack asks AdsManager to show.
        ads.adNetworks = new BaseAdNetwork[] { Network(ads, "Banner", eAdsType.BANNER, eGameStates.MAINMENU), Network(ads, "Interstitial", eAdsType.INTERSTITIAL, eGameStates.MAINMENU), Network(ads, "Video", eAdsType.VIDEO, eGameStates.INCENTIVE) };
        managers.AddComponent<InAppPurchases>();
        new GameObject("Canvas") { tag = "Canvas" }.AddComponent<Canvas>();

        prefabs = Make("Prefabs", null, false);
        // The list must exist before the first Menu call, which adds to it.
        menus = new List<BaseMenu>();
        StoryLineScreen story = (StoryLineScreen)Menu(typeof(StoryLineScreen), State.StoryLine);
        story.storyText = new[] { "A girl gets ready for school.", "She packs her bag in a hurry.", "On the way she meets a hurt boy." };
        Fill(story, "storyTextLabel", "previousStoryGO");
        // Set after Fill, which is what creates bg and story1.
        story.bg.sprite = story.story1;
        Menu(typeof(BaseMenu), State.MapScreen);
        // A popup, so PushMenu opens it over the level instead of closing the level first.
        Menu(typeof(BaseMenu), State.CongrationPopUp, true).gameObject.AddComponent<LevelCompeltePopScript>();
        Store store = (Store)Menu(typeof(Store), State.Store, true);
        Part("StorePanel", store.transform);
        Fill(store);
        DressUpMenu(State.Dressup);
        DressUpMenu(State.DressUpForDate);

        FirstLevelScript bagLevel = (FirstLevelScript)Menu(typeof(FirstLevelScript), State.Level1);
        bagLevel.bagScreenGame = Make("BagScreenGame", bagLevel.transform);
        GameObject openBag = Part("OpenBag", bagLevel.bagScreenGame.transform);
        // Item1 to Item13 all drop onto OpenBag, and each reveals its own hidden Packed object
        // under the open bag.
        for (int i = 1; i <= 13; i++)
            Item(bagLevel.bagScreenGame, "Item" + i, Action.SimpleDragDrop, openBag, Part("Packed" + i, openBag.transform, false));
        // Fill runs last because it skips fields that are already set: bagScreenGame is kept, and
        // bagOnShoulder gets a hidden object for BagSceneComplete to show.
        Fill(bagLevel);

        BoyTreatmentScript boy = (BoyTreatmentScript)Menu(typeof(BoyTreatmentScript), State.BoyClean);
        Item(boy.gameObject, "IceCube", Action.DragDrop, Part("Swelling", boy.transform));
        Item(boy.gameObject, "XrayBtn", Action.DragDrop, Part("Leg", boy.transform));
        boy.kantaTry = Part("ThornTray", boy.transform);
        boy.kantaTry.tag = "try";
        Part("TrayThorns", boy.kantaTry.transform, false);
        // There are three thorns, but only the first is the tweezers' drop base.
        GameObject thorn = Part("Thorn", boy.transform);
        Part("Thorn", boy.transform);
        Part("Thorn", boy.transform);
        // GetChild(0) is TwizerBtnChild, the first child Item makes; it is turned on but its Image
        // stays disabled, so look shows no thorn sprite until a script enables it.
        Transform tweezersThorn = Item(boy.gameObject, "TwizerBtn", Action.DragDrop, thorn).transform.GetChild(0);
        tweezersThorn.gameObject.SetActive(true);
        tweezersThorn.GetComponent<Image>().enabled = false;
        tweezersThorn.GetComponent<Image>().sprite = new Sprite("thorn");
        Item(boy.gameObject, "Blur", Action.DragDrop, Part("Wound", boy.transform));
        boy.bandagescoliders = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            boy.bandagescoliders[i] = Part("Bandage" + (i + 1), boy.transform);
            boy.bandagescoliders[i].tag = "bandage" + (i + 1);
            boy.bandagescoliders[i].GetComponent<Image>().enabled = false;
            boy.bandagescoliders[i].GetComponent<Image>().sprite = new Sprite("bandage");
            // Only Bandage1's collider starts enabled, and Trigger skips disabled colliders, so a
            // drag reaches bandage 2 or 3 only after a script enables its collider.
            boy.bandagescoliders[i].GetComponent<BoxCollider2D>().enabled = i == 0;
            Part("BandageHint" + (i + 1), boy.bandagescoliders[i].transform);
        }
        Item(boy.gameObject, "BandageBtn", Action.DragDrop);
        // Fill after the loop keeps bandagescoliders and fills bandages and bandgearrows with
        // three hidden objects each.
        Fill(boy);

        RoomDecorate room = (RoomDecorate)Menu(typeof(RoomDecorate), State.RoomDecorate);
        Item(room.gameObject, "Accessories", Action.SimpleDragDrop, Part("AccessoriesBase", room.transform));
        Item(room.gameObject, "BoxDrag", Action.SimpleDragDrop, Part("BoxBase", room.transform));
        Item(room.gameObject, "Teddy", Action.DragDrop);
        Fill(room);

        LastScene last = (LastScene)Menu(typeof(LastScene), State.LastDecorationScene);
        foreach (string name in new[] { "Rug", "Guittar", "Light", "Bucket" })
            Item(last.gameObject, name, Action.SimpleDragDrop, Part(name + "Base", last.transform));
        last.bucketMain = Part("bucketMain", last.transform);
        // bucketMain keeps its sprite behind a disabled Image, so look lists it without a sprite
        // until the Image is enabled.
        last.bucketMain.GetComponent<Image>().enabled = false;
        last.bucketMain.GetComponent<Image>().sprite = new Sprite("bucket");
        Fill(last);

        // The two arrays pair by index and must keep the same length and order.
        State[] miniGameStates = { State.StickMiniGame, State.FrameMiniGame, State.BasketMiniGame, State.TeleScopeMiniGame };
        Type[] miniGames = { typeof(StickMiniGameScript), typeof(FrameMiniGameScript), typeof(BasketMiniGameScript), typeof(TeleScopeMiniGameScript) };
        for (int g = 0; g < miniGames.Length; g++)
        {
            MiniGameScript miniGame = (MiniGameScript)Menu(miniGames[g], miniGameStates[g]);
            // Fill must come before the loop: it makes the three hidden objects hiddenItems0 to
            // hiddenItems2, which Item1 to Item3 reveal on Spot1 to Spot3, and that length of 3 is
            // what CompleteMiniGame counts to.
            Fill(miniGame);
            for (int i = 0; i < miniGame.hiddenItems.Length; i++)
                Item(miniGame.gameObject, "Item" + (i + 1), Action.SimpleDragDrop, Part("Spot" + (i + 1), miniGame.transform), miniGame.hiddenItems[i]);
        }

        // FindObjectsOfTypeAll also finds the items under the inactive template parent; this runs
        // after every Item call, so fields set there are kept and only null ones get hidden
        // objects.
        foreach (InteractableItem item in Resources.FindObjectsOfTypeAll<InteractableItem>())
            Fill(item);
        // Assigned last, once every menu has been added.
        menuManager.menuPrefabs = menus.ToArray();
    }

    static void DressUpMenu(State state)
    {
        DressUp dressUp = (DressUp)Menu(typeof(DressUp), state);
        dressUp.currentLevelName = "DressUpWin";
        dressUp.startPopupText = "Help her pick her hair, dress, shoes, bag and stick.";
        dressUp.roughHair = Part("roughHair", dressUp.transform);
        dressUp.clearHair = Part("clearHair", dressUp.transform);
        // clearHair starts fully transparent while roughHair shows, and look prints it as alpha
        // 0.00.
        dressUp.clearHair.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        InteractableItem hair = Item(dressUp.gameObject, "Hair", Action.DragRubExit);
        hair.itemToRub = Part("Head", dressUp.transform);
        // The bar starts hidden, with its fill child at 0.
        hair.barFiller = Make("HairBar", dressUp.transform, false);
        Make("HairBarFill", hair.barFiller.transform).AddComponent<Image>().fillAmount = 0;
        // The fill step's interval: a call a frame fills the bar's 143 steps in about 3 seconds.
        hair.timeToCompleteRubbing = 0.02f;
        // The named fields start active, and every other object Fill makes here starts hidden.
        Fill(dressUp, "hair", "dresses", "shoes", "soundBtn", "startPopup", "popupTextLabel", "sideMenuMain", "tasklistButton");
        // This comes after Fill, which creates both soundBtn and the soundOnSprite sprite.
        dressUp.soundBtn.sprite = dressUp.soundOnSprite;
    }

    static BaseMenu Menu(Type type, State state, bool popup = false)
    {
        // The object is named after the state and placed under the inactive template parent.
        BaseMenu menu = (BaseMenu)Make(state.ToString(), prefabs.transform).AddComponent(type);
        menu.state = state;
        menu.isPopup = popup;
        // PushMenu takes the first menu with a matching state, so each state is built once.
        menus.Add(menu);
        // Rewarded levels and dress-up menus get a lock child whose lockScript.str equals its
        // name, for example BoyCleanLock; InAppPurchases uses str as the PlayerPrefs key when
        // unlocking.
        if (menu is RewardedLevel || menu is DressUp)
            Make(state + "Lock", menu.transform).AddComponent<Image>().gameObject.AddComponent<lockScript>().str = state + "Lock";
        return menu;
    }

    static BaseAdNetwork Network(AdsManager ads, string name, eAdsType adType, eGameStates placement)
    {
        AdmobMethods network = Make("Admob" + name, ads.transform).AddComponent<AdmobMethods>();
        network.configuration.adType = adType;
        network.configuration.showThisAdAt = placement;
        // This gives test-banner, test-interstitial and test-video from the lowercased name.
        network.androidID = "test-" + name.ToLower();
        return network;
    }

    static InteractableItem Item(GameObject parent, string name, Action action, GameObject dropBase = null, GameObject activeOnCollision = null)
    {
        GameObject go = Part(name, parent.transform);
        go.AddComponent<Button>();
        // The hidden child is created before any other child, so it is child 0, which BuildScene
        // relies on for the tweezers.
        Part(name + "Child", go.transform, false);
        InteractableItem item = go.AddComponent<InteractableItem>();
        item.actionOnItem = action;
        item.itemDropBase = dropBase;
        item.itemActiveOnCollision = activeOnCollision;
        return item;
    }

    static GameObject Make(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        // A null parent leaves the object at the root.
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    /// <summary>A blank object as the scripts reach into them: an Image, a collider and the three transitions.</summary>
    static GameObject Part(string name, Transform parent, bool active = true)
    {
        GameObject go = Make(name, parent, active);
        // Every part gets all five, so scripts that call GetComponent for an Image, a collider or
        // a transition find one, and Placeholder returns these rather than adding a second.
        foreach (Type type in new[] { typeof(Image), typeof(BoxCollider2D), typeof(TransitionMove), typeof(TransitionRotate), typeof(TransitionScale) })
            go.AddComponent(type);
        return go;
    }

    /// <summary>
    /// Gives every public field a scene would fill and that is still empty a blank placeholder named after it, three
    /// for an array. Placeholder objects start hidden unless named in shown; null shows them all.
    /// </summary>
    static void Fill(Component owner, params string[] shown)
    {
        foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // element is null unless the field is an array.
            Type type = field.FieldType, element = type.GetElementType();
            // shown is null only when a caller passes null itself, as Placeholder does;
            // Fill(owner) with no names gets an empty array, so everything starts hidden.
            bool active = shown == null || shown.Contains(field.Name);
            // Fields already set are left alone, which is why BuildScene assigns fields before
            // calling Fill.
            if (field.GetValue(owner) != null)
                continue;
            // Abstract types are skipped because no component of them can be added; value types
            // and strings are not UnityEngine.Object and are skipped too.
            if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract)
                field.SetValue(owner, Placeholder(owner, field.Name, type, active));
            else if (element != null && typeof(Object).IsAssignableFrom(element) && !element.IsAbstract)
            {
                // Arrays get three elements named after the field plus an index, for example
                // hiddenItems0 to hiddenItems2.
                Array array = Array.CreateInstance(element, 3);
                for (int i = 0; i < array.Length; i++)
                    array.SetValue(Placeholder(owner, field.Name + i, element, active), i);
                field.SetValue(owner, array);
            }
        }
    }

    static Object Placeholder(Component owner, string name, Type type, bool active)
    {
        // Sprites and clips are made directly and need no object.
        if (type == typeof(Sprite))
            return new Sprite(name);
        if (type == typeof(AudioClip))
            return new AudioClip(name, 1);
        GameObject go = Part(name, owner.transform, active);
        // Each object also gets a hidden Child, as items do.
        Part(name + "Child", go.transform, false);
        if (type == typeof(GameObject))
            return go;
        // Image, BoxCollider2D and the transitions already sit on the part, so those are returned
        // rather than added twice.
        Component component = go.GetComponent(type);
        if (component != null)
            return component;
        component = go.AddComponent(type);
        // Nested MonoBehaviours are filled with null, so their own objects start active, though
        // they still sit under this object, which may be hidden.
        if (component is MonoBehaviour)
            Fill(component, null);
        return component;
    }

    /// <summary>Runs one typed command.</summary>
    public static void Run(string line)
    {
        // Extra spaces collapse; a blank line yields no words, FirstOrDefault gives null and
        // nothing runs, not even a frame.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    return;
                case "open":
                    // Enum.Parse matches the state name exactly, for example open Level1.
                    MenuManager.Instance.PushMenu(Enum.Parse<State>(words[1]));
                    break;
                case "click":
                    // The form is click name method [arg]: SendMessage goes to the active object,
                    // with an int or another active object as argument.
                    Find(words[1]).SendMessage(words[2], words.Length > 3 ? Argument(words[3]) : null);
                    break;
                case "tap":
                    // Every IPointerClickHandler on the object gets a click, each with a fresh
                    // event.
                    foreach (IPointerClickHandler handler in Find(words[1]).GetComponents<IPointerClickHandler>())
                        handler.OnPointerClick(new PointerEventData());
                    break;
                case "drag":
                    // The form is drag item [target [seconds]], and seconds default to 0.
                    Drag(Find(words[1]), words.Length > 2 ? Find(words[2]) : null, words.Length > 3 ? float.Parse(words[3], CultureInfo.InvariantCulture) : 0);
                    break;
                case "wait":
                    // The frame count is seconds over Engine.FrameTime, rounded: with a frame time
                    // of 0.02, wait 0.5 runs 25 frames.
                    for (int i = 0; i < Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Engine.FrameTime); i++)
                        Engine.RunFrame();
                    return;
                case "look":
                    Console.WriteLine("state " + GameManager.Instance.currentState);
                    // Each active menu is listed from its own root.
                    foreach (BaseMenu menu in Object.FindObjectsOfType<BaseMenu>())
                        Look(menu.transform, "");
                    return;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    return;
            }
            // open, click, tap and drag end with one more frame; wait, look and unknown commands
            // return before it.
            Engine.RunFrame();
        }
        catch (Exception e)
        {
            // Any failure, such as a missing word, a bad number or an object that is not found,
            // prints its message and the input loop goes on.
            Console.WriteLine("error: " + e.Message);
        }
    }

    static GameObject Find(string name)
    {
        // GameObject.Find sees only active objects, so hidden parts and the templates cannot be
        // named.
        GameObject go = GameObject.Find(name);
        if (go == null)
            throw new ArgumentException("no active object named " + name);
        return go;
    }

    static object Argument(string word)
    {
        // A number becomes an int and anything else an active object; for example, click Foo Bar 3
        // passes 3.
        return int.TryParse(word, out int number) ? number : Find(word);
    }

    /// <summary>
    /// Begin and drag, then over the target enter, a stay every frame for the seconds, exit, then end. No physics: a
    /// trigger call is skipped once the item is inactive or a collider is off.
    /// </summary>
    static void Drag(GameObject item, GameObject target, float seconds)
    {
        PointerEventData data = new PointerEventData();
        // An item without these handlers throws here, and Run reports it.
        item.GetComponent<IBeginDragHandler>().OnBeginDrag(data);
        item.GetComponent<IDragHandler>().OnDrag(data);
        if (target != null)
        {
            Collider2D other = target.GetComponent<Collider2D>();
            Trigger(item, "OnTriggerEnter2D", other);
            // With 0 seconds no stay is sent, so enter and exit come back to back.
            for (int i = 0; i < Math.Round(seconds / Engine.FrameTime); i++)
            {
                Trigger(item, "OnTriggerStay2D", other);
                Engine.RunFrame();
            }
            Trigger(item, "OnTriggerExit2D", other);
        }
        // OnEndDrag is sent only while the item is still active, since a drop may have hidden it.
        if (item.activeInHierarchy)
            item.GetComponent<IEndDragHandler>().OnEndDrag(data);
    }

    static void Trigger(GameObject item, string message, Collider2D other)
    {
        // The item needs a Collider2D, which every Part has, and both sides must be active with
        // their colliders enabled.
        if (item.activeInHierarchy && item.GetComponent<Collider2D>().enabled && other.gameObject.activeInHierarchy && other.enabled)
            item.SendMessage(message, other);
    }

    /// <summary>An active object a line: name, sprite, fill, alpha below 1, text, a button that is not interactable.</summary>
    static void Look(Transform t, string indent)
    {
        // An inactive object hides its whole subtree from the listing.
        if (!t.gameObject.activeInHierarchy)
            return;
        Image image = t.GetComponent<Image>();
        Text text = t.GetComponent<Text>();
        Button button = t.GetComponent<Button>();
        string line = indent + t.name;
        // Sprites show only on enabled Images, so the bandages, the tweezers' thorn and bucketMain
        // list without one until enabled.
        if (image != null && image.enabled && image.sprite != null)
            line += " sprite " + image.sprite.name;
        // Fill shows only below 1, for example the hair bar's 0 as fill 0.00.
        if (image != null && image.enabled && image.fillAmount < 1)
            line += " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
        // Alpha is checked even on a disabled Image.
        if (image != null && image.color.a < 1)
            line += " alpha " + image.color.a.ToString("0.00", CultureInfo.InvariantCulture);
        if (text != null)
            line += " text \"" + text.text + "\"";
        if (button != null && !button.interactable)
            line += " not interactable";
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++)
            Look(t.GetChild(i), indent + "  ");
    }
}
