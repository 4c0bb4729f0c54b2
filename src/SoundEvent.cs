using UnityEngine;

public class SoundEvent : MonoBehaviour {
    public float time;
    AudioSource sound;
    [System.NonSerialized]
    public int day=0;

    // Use this for initialization
    void Start () {
        sound=GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update () {
        int today=TimeSystem.getDay();
        float t=TimeSystem.getTime();
        

        if (day<=today && t>time && t<time+1 && !sound.isPlaying)
        {
            sound.Play();
            day=today+1;
        }
    }
}
