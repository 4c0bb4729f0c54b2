/*
 * Plays the attached sound at random intervals while the game clock is between t0 and t1. After
 * each play it waits minDelay to maxDelay seconds of game time.
 */
using UnityEngine;

public class SoundRandom : MonoBehaviour {
    AudioSource sound;
    [System.NonSerialized]
    public float t;

    public float t0;
    public float t1;

    public float minDelay;
    public float maxDelay;

    // Use this for initialization
    void Start () {
        sound=GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update () {
        float time=TimeSystem.getTime();

        if (sound.isPlaying)
        {
            return;    
        }


        // When t1 is below t0 the window wraps around: with t0 = 20 and t1 = 4 it plays when the
        // time is above 20 or below 4.
        if (t1<t0)
        {
            if ((time>t0 || time<t1) && Time.time>t)
            {
                sound.Play();
                t=Time.time+minDelay+(maxDelay-minDelay)*Random.value;
            }
        }
        else
        {
            if (time>t0 && time<t1 && Time.time>t)
            {
                sound.Play();
                t=Time.time+minDelay+(maxDelay-minDelay)*Random.value;
            }
        }
    }
}
