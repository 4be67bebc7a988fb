/*
 * Buys and restores four products through StoreBilling and applies each one to the game.
 * Remove-ads sets AdsRemoved, all-levels unlocks levels 2, 4 and 6, all-decoration unlocks every
 * lock object, and the full version does all three. Purchase applies a product only when
 * StoreBilling returns true, and RestorePurchases applies each id it returns.
 */
using Billing;
using UnityEngine;

/// <summary>
/// Asks the store's billing; a product is applied only when the store answers paid.
/// </summary>
public class InAppPurchases : MonoBehaviour
{
    public const string removeAds = "remove_ads";
    public const string allLevels = "all_levels";
    public const string allDecoration = "all_decoration";
    public const string fullVersion = "full_version";

    private static InAppPurchases instance;

    public static InAppPurchases Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<InAppPurchases>();
            return instance;
        }
    }

    public void purchaseRemoveAds()
    {
        Purchase(removeAds);
    }

    public void purchaseAllLevels()
    {
        Purchase(allLevels);
    }

    public void purchaseAllDecoration()
    {
        Purchase(allDecoration);
    }

    public void purchaseFullVersion()
    {
        Purchase(fullVersion);
    }

    public void RestorePurchases()
    {
        string[] owned = StoreBilling.RestorePurchases();
        Debug.Log("Restored purchases: " + owned.Length);
        foreach (string productId in owned)
            Apply(productId);
    }

    void Purchase(string productId)
    {
        if (StoreBilling.Purchase(productId))
            Apply(productId);
        else
            Debug.Log("Purchase not paid: " + productId);
    }

    void Apply(string productId)
    {
        GameStats stats = GameManager.Instance.gameStats;
        // These are separate ifs rather than else-ifs, so full_version goes through all three
        // branches.
        if (productId == removeAds || productId == fullVersion)
            stats.AdsRemoved = "True";
        if (productId == allLevels || productId == fullVersion)
        {
            stats.IsLevel2locked = "False";
            stats.IsLevel4locked = "False";
            stats.IsLevel6locked = "False";
        }
        if (productId == allDecoration || productId == fullVersion)
        {
            // FindObjectsOfTypeAll also returns locks on inactive objects; each one records True
            // in PlayerPrefs under its str and then has unlockfunc called.
            foreach (lockScript itemLock in Resources.FindObjectsOfTypeAll<lockScript>())
            {
                PlayerPrefs.SetString(itemLock.str, "True");
                itemLock.unlockfunc();
            }
        }
    }
}
