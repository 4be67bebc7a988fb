/// <summary>
/// A MiniGameScript whose Start sets GameManager's level id to StickMiniGames and resets the found
/// count; Instance finds it lazily.
/// </summary>
public class StickMiniGameScript : MiniGameScript
{
    private static StickMiniGameScript instance;

    public static StickMiniGameScript Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<StickMiniGameScript>();
            return instance;
        }
    }

    void Start()
    {
        StartMiniGame("StickMiniGames");
    }
}
