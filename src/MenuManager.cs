using System;
using System.Collections.Generic;
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    public BaseMenu[] menuPrefabs;
    List<BaseMenu> openMenus = new List<BaseMenu>();

    private static MenuManager instance;

    public static MenuManager Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<MenuManager>();
            return instance;
        }
    }

    /// <summary>
    /// Opens a fresh copy of the state's menu, so its Start runs on every opening.
    /// </summary>
    public void PushMenu(GameManager.GameState state)
    {
        BaseMenu prefab = Array.Find(menuPrefabs, menu => menu.state == state);
        if (!prefab.isPopup)
        {
            while (openMenus.Count > 0)
                PopMenu();
            // A level sets its name in Start, so a drop never runs the previous level's branch.
            GameManager.Instance.currentLevelName = null;
            GameManager.Instance.currentLevelNameId = null;
        }
        GameManager.Instance.currentState = state;
        openMenus.Add(Instantiate(prefab));
    }

    public void PopMenu()
    {
        BaseMenu top = openMenus[openMenus.Count - 1];
        openMenus.RemoveAt(openMenus.Count - 1);
        Destroy(top.gameObject);
        if (openMenus.Count > 0)
            GameManager.Instance.currentState = openMenus[openMenus.Count - 1].state;
    }
}
