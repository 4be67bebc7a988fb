/*
 * Boy treatment level, a RewardedLevel whose locked items open after a rewarded video. icecubefunc
 * hides the ice cube two seconds later, and xRayfunc shows the X-ray picture.
 */
using UnityEngine;

public class BoyTreatmentScript : RewardedLevel
{
    public GameObject icebagArrow;
    public GameObject xrayArrow;
    public GameObject twizerArrow;
    public GameObject blurArrow;
    public GameObject kantaTry;
    public GameObject icecube;
    public GameObject xrayPicture;
    public GameObject[] bandgearrows;
    public GameObject[] bandages;
    public GameObject[] bandagescoliders;
    public bool isbndageArrow1;
    public bool isbndageArrow2;
    public bool isbndageArrow3;
    public bool isBlur;
    public bool isTwizer;

    private static BoyTreatmentScript instance;

    public static BoyTreatmentScript Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<BoyTreatmentScript>();
            return instance;
        }
    }

    public void icecubefunc()
    {
        // Invoke finds HideIceCube by its name string, so renaming that method stops the cube from
        // hiding without any error.
        Invoke("HideIceCube", 2f);
    }

    void HideIceCube()
    {
        icecube.SetActive(false);
    }

    public void xRayfunc()
    {
        xrayPicture.SetActive(true);
    }
}
