/*
 * Room decoration level, a RewardedLevel; afteraccessoriescomplete and afterboxcomplete each only
 * activate the finished accessories or box object.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoomDecorate : RewardedLevel
{
    public GameObject accossorieArrow;
    public GameObject BoxArrow;
    public Image shoes;
    public GameObject accessories;
    public GameObject box;

    private static RoomDecorate instance;

    public static RoomDecorate Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<RoomDecorate>();
            return instance;
        }
    }

    public void afteraccessoriescomplete()
    {
        accessories.SetActive(true);
    }

    public void afterboxcomplete()
    {
        box.SetActive(true);
    }
}
