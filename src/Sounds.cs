/*
 * Keeps the most recently awakened instance in a static field, so any code can play UI sounds and
 * switch music without holding a reference; the static methods need Awake to have run first. Music
 * on or off is saved in SecurePrefs and applied to the mixer's Volume parameter, with 0 dB for
 * full level and -80 dB for silence.
 */
using UnityEngine;
using UnityEngine.Audio;

public class Sounds : MonoBehaviour
{
    public AudioMixer musicMixer;
    public AudioSource Button;
    public AudioSource BuySellSucess;
    public AudioSource BuySellFailed;

    static Sounds instance;

    float nightVolume;
    bool isMusic;

    void Awake()
    {
        instance = this;
    }

	// Use this for initialization
	void Start ()
    {
        isMusic = SecurePrefs.instance.getInt("Music", 1, false, false) == 1;
        musicMixer.SetFloat("Volume", isMusic ? 0 : -80);
    }

    public static void PlayButton()
    {
        instance.Button.Play();
    }
    public static void PlayBuySellSucess()
    {
        instance.BuySellSucess.Play();
    }

    public static void PlayBuySellFailed()
    {
        instance.BuySellFailed.Play();
    }
    
    public static void setMusic(bool on)
    {
        instance.isMusic = on;
        SecurePrefs.instance.set("Music", on ? 1 : 0, false, false);
        instance.musicMixer.SetFloat("Volume", instance.isMusic ? 0 : -80);

    }
    public static bool getMusic()
    {
        return instance.isMusic;
    }
}
