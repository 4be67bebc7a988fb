/*
 * Final decoration level, a RewardedLevel whose locked items open after a rewarded video; rugshow,
 * GuittershowFunc and Lightshow each only activate their finished object.
 */
using UnityEngine;

public class LastScene : RewardedLevel
{
    public GameObject rugArrow;
    public GameObject GuittarArrow;
    public GameObject LightArrow;
    public GameObject BasketArrow;
    public GameObject guittarMain;
    public GameObject bucketMain;
    public GameObject rug;
    public GameObject roomLight;

    private static LastScene instance;

    public static LastScene Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<LastScene>();
            return instance;
        }
    }

    public void rugshow()
    {
        rug.SetActive(true);
    }

    public void GuittershowFunc()
    {
        guittarMain.SetActive(true);
    }

    public void Lightshow()
    {
        roomLight.SetActive(true);
    }
}
