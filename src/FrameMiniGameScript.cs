/// <summary>
/// A MiniGameScript whose Start sets GameManager's level id to FrameMiniGames and resets the found
/// count; Instance finds it lazily.
/// </summary>
public class FrameMiniGameScript : MiniGameScript
{
    private static FrameMiniGameScript instance;

    public static FrameMiniGameScript Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<FrameMiniGameScript>();
            return instance;
        }
    }

    void Start()
    {
        StartMiniGame("FrameMiniGames");
    }
}
