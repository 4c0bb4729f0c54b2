using UnityEngine;
using UnityEngine.Audio;

public class Sounds : MonoBehaviour
{
    public AudioMixer musicMixer;
    public AudioSource Button;
    public AudioSource BuySellSucess;
    public AudioSource BuySellFailed;

    static Sounds s;

    float nightVolume;
    bool isMusic;

    void Awake()
    {
        s = this;
    }

	// Use this for initialization
	void Start ()
    {
        isMusic = SecurePrefs.instance.getInt("Music", 1, false, false) == 1;
        musicMixer.SetFloat("Volume", isMusic ? 0 : -80);
    }

    public static void PlayButton()
    {
        s.Button.Play();
    }
    public static void PlayBuySellSucess()
    {
        s.BuySellSucess.Play();
    }

    public static void PlayBuySellFailed()
    {
        s.BuySellFailed.Play();
    }
    
    public static void setMusic(bool m)
    {
        s.isMusic = m;
        SecurePrefs.instance.set("Music", m ? 1 : 0, false, false);
        s.musicMixer.SetFloat("Volume", s.isMusic ? 0 : -80);

    }
    public static bool getMusic()
    {
        return s.isMusic;
    }
}
