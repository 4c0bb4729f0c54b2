/*
 * Rocks the object about its z axis from a rest rotation recorded on its first enable. shake()
 * restarts the timer, and Update rotates by sin(t × frequency) × intensity × 22.5 degrees,
 * shrinking linearly to zero at duration.
 */
using UnityEngine;

public class Shake : MonoBehaviour {
    Quaternion r0=Quaternion.identity;
    float intensity;
    float frequency;
    float duration;
    float t;
    float speed;
    bool started;

    // Use this for initialization
    void Start () {   
    }

    // Update is called once per frame
    void Update () {
        t+=Time.unscaledDeltaTime;

        if (t<duration)
        {
            transform.rotation=r0;
            // With intensity 1, halfway through the peak angle is 22.5 × 0.5 = 11.25 degrees.
            transform.Rotate(Vector3.forward,Mathf.Sin(t*frequency)*intensity*22.5f*(1-t/duration),Space.Self);
        }       
    }

    public void shake (float intensity,float frequency,float duration) 
    {
        this.intensity=intensity;
        this.duration=duration;
        this.frequency=frequency;
        t=0;
        transform.rotation=r0;
    }

    public void start () 
    {
        if (!started)
        {
            r0=transform.rotation;
            started=true;
        }
        
        transform.rotation=r0;
        // Setting t to duration ends any shake in progress, so re-enabling returns the object to
        // rest.
        t=duration;
    }

    void OnEnable () {
        start();
    }
        
}
