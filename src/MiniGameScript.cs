using UnityEngine;

/// <summary>
/// A find-the-items mini game: over once every hidden item is found.
/// </summary>
public class MiniGameScript : BaseMenu
{
    public GameObject[] hiddenItems;

    protected void StartMiniGame(string levelNameId)
    {
        GameManager.Instance.currentLevelNameId = levelNameId;
        GameManager.Instance.miniGamesCount = 0;
    }

    /// <summary>
    /// Called after each found item, once GameManager.miniGamesCount has counted it.
    /// </summary>
    public void CompleteMiniGame()
    {
        if (GameManager.Instance.miniGamesCount >= hiddenItems.Length)
            MenuManager.Instance.PushMenu(GameManager.GameState.CongrationPopUp);
    }
}
