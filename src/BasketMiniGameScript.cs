/// <summary>
/// A MiniGameScript whose Start sets GameManager's level id to BasketMiniGames and resets the found
/// count; Instance finds it lazily.
/// </summary>
public class BasketMiniGameScript : MiniGameScript
{
    private static BasketMiniGameScript instance;

    public static BasketMiniGameScript Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<BasketMiniGameScript>();
            return instance;
        }
    }

    void Start()
    {
        StartMiniGame("BasketMiniGames");
    }
}
