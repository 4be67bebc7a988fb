using UnityEngine;

/// <summary>
/// Base of every screen and popup. A popup opens over the open screen; a screen replaces all that is open.
/// </summary>
public class BaseMenu : MonoBehaviour
{
    public GameManager.GameState state;
    public bool isPopup;
}
