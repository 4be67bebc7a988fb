using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The lock on a locked item. Pressing it opens the store, whose get-it-free button unlocks it.
/// </summary>
public class lockScript : MonoBehaviour, IPointerClickHandler
{
    public string str;

    private static lockScript instance;

    /// <summary>
    /// The lock the player pressed last.
    /// </summary>
    public static lockScript Instance
    {
        get { return instance; }
    }

    void Start()
    {
        if (PlayerPrefs.GetString(str) == "True")
            unlockfunc();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        instance = this;
        GameManager.Instance.storeBtnClicked = true;
        MenuManager.Instance.PushMenu(GameManager.GameState.Store);
    }

    public void unlockfunc()
    {
        gameObject.SetActive(false);
    }
}
