/*
 * Holds game-wide state in one component: the current state, progress stats, level name and id,
 * and counters for bag items and found mini-game items. Instance finds it lazily. Start opens the
 * story screen through MenuManager, so MenuManager's menuPrefabs must be set before the first
 * frame.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public enum GameState
    {
        StoryLine,
        MapScreen,
        Level1,
        Dressup,
        DressUpForDate,
        BoyClean,
        RoomDecorate,
        LastDecorationScene,
        StickMiniGame,
        FrameMiniGame,
        BasketMiniGame,
        TeleScopeMiniGame,
        Store,
        CongrationPopUp,
    }

    public GameState currentState;
    public GameStats gameStats = new GameStats();
    public bool storeBtnClicked;
    public bool timerLevelStoreCall;
    public string currentLevelName;
    public string currentLevelNameId;
    public int bagItemCounter;
    public int miniGamesCount;
    public ParticleSystem sparkleParticle;

    private static GameManager instance;

    public static GameManager Instance
    {
        get
        {
            // The first component found is cached; if none exists, the getter returns null and
            // searches again on the next access.
            if (instance == null)
                instance = FindObjectOfType<GameManager>();
            return instance;
        }
    }

    void Start()
    {
        // The game starts here: the story intro is the first screen.
        MenuManager.Instance.PushMenu(GameState.StoryLine);
    }

    public void particle()
    {
        sparkleParticle.Play();
    }
}
