/*
 * Bobs the object about the local position taken in Start, by offset times a sine of time ×
 * frequency. With unscaled set it keeps moving while Time.timeScale is zero.
 */
using UnityEngine;

public class ImportantAnim : MonoBehaviour {
    public Vector3 offset;
    public float frequency;
    public bool unscaled;
    Vector3 start;

    // Use this for initialization
    void Start () {
        start=transform.localPosition;
    }

    // Update is called once per frame
    void Update () {
        if (unscaled)
        {
            transform.localPosition=start+offset*Mathf.Sin(Time.unscaledTime*frequency);
        }
        else
        {
            transform.localPosition=start+offset*Mathf.Sin(Time.time*frequency);
        }
    }
}
