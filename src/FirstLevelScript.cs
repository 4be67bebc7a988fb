/*
 * First level, about packing a bag: Start names the level and zeroes GameManager's bag counter
 * each time a copy opens. BagSceneComplete swaps the bag game for the bag on her shoulder, and
 * OnBagComplete unlocks level 2 and opens the congratulation popup.
 */
using UnityEngine;

public class FirstLevelScript : BaseMenu
{
    public GameObject bagScreenGame;
    public GameObject bagOnShoulder;

    private static FirstLevelScript instance;

    public static FirstLevelScript Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<FirstLevelScript>();
            return instance;
        }
    }

    void Start()
    {
        GameManager.Instance.currentLevelName = "Firstlevel";
        GameManager.Instance.bagItemCounter = 0;
    }

    public void BagSceneComplete()
    {
        bagScreenGame.SetActive(false);
        bagOnShoulder.SetActive(true);
    }

    public void OnBagComplete()
    {
        // Written as the string False, matching how GameStats stores flags.
        GameManager.Instance.gameStats.IsLevel2locked = "False";
        MenuManager.Instance.PushMenu(GameManager.GameState.CongrationPopUp);
    }
}
