/*
 * Holds three audio sources and the game's named clips, and Instance finds it lazily. Play_OneShot
 * puts the clip on the oneshot source and plays it, so it replaces whatever that source was
 * playing.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioSource oneshot;
    public AudioSource BGM;
    public AudioSource oneshotloop;

    public AudioClip click;
    public AudioClip sparkles;
    public AudioClip level3;
    public AudioClip level5;
    public AudioClip getting_late;
    public AudioClip its_really_good;
    public AudioClip congratz;
    public AudioClip hairRub;
    public AudioClip plukingSound;
    public AudioClip oh_god;
    public AudioClip scene1;
    public AudioClip scene2;
    public AudioClip scene3;

    private static SoundManager instance;

    public static SoundManager Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<SoundManager>();
            return instance;
        }
    }

    public void Play_OneShot(AudioClip clip)
    {
        oneshot.clip = clip;
        oneshot.Play();
    }
}
