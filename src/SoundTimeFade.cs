/*
 * Each frame tells the SoundFade on this object to fade in while the game clock is inside the
 * window from t0 to t1, and to fade out otherwise.
 */
using UnityEngine;

public class SoundTimeFade : MonoBehaviour {
    public float t0;
    public float t1;

    SoundFade s;

    // Use this for initialization
    void Start () {
        s=GetComponent<SoundFade>();
    }

    // Update is called once per frame
    void Update () {
        float time=TimeSystem.getTime();

        // When t1 is below t0 the window wraps past the end of the day, covering times after t0 or
        // before t1. Both ends are excluded.
        if (t1<t0)
        {
            if (time>t0 || time<t1)
            {
                s.Play();
            }
            else
            {
                s.Stop();
            }
        }
        else
        {
            if (time>t0 && time<t1)
            {
                s.Play(); 
            }
            else
            {
                s.Stop();
            }                       
        }
    }
}
