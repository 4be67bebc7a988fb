/// <summary>
/// A MiniGameScript whose Start sets GameManager's level id to TeleScopMiniGames and resets the
/// found count; Instance finds it lazily.
/// </summary>
public class TeleScopeMiniGameScript : MiniGameScript
{
    private static TeleScopeMiniGameScript instance;

    public static TeleScopeMiniGameScript Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<TeleScopeMiniGameScript>();
            return instance;
        }
    }

    void Start()
    {
        StartMiniGame("TeleScopMiniGames");
    }
}
