/*
 * Bobs the object up and down and rocks it around the center object, using sine waves whose phase
 * is offset by its world x times y. Copies at different places therefore sway out of step.
 */
using UnityEngine;

public class Swing : MonoBehaviour {
    public float intensity;
    public float rotateIntensity;

    public float speed;
    public float rotateSpeed;

    public GameObject center;

    Vector3 pos;
    Quaternion startRotation;

    Vector3 centerLocal;

    bool started;

    void Update () 
    {
        // The rest pose and the pivot, kept in local coordinates, are recorded on the first
        // Update, so movement begins on the next frame.
        if (!started)
        {
            pos=transform.localPosition;
            startRotation=transform.localRotation;
            centerLocal=transform.InverseTransformPoint(center.transform.position);
            started=true;
        }
        else
        {
            transform.localPosition=pos+Vector3.up*Mathf.Sin(Time.time*speed+transform.position.x*transform.position.y)*intensity;
            transform.localRotation=startRotation;
            transform.RotateAround(transform.TransformPoint(centerLocal),Vector3.forward,Mathf.Sin(Time.time*rotateSpeed+transform.position.x*transform.position.y)*rotateIntensity);
        }
    }

    /// <summary>
    /// Restores the rest pose. Before the first frame has recorded it, nothing happens.
    /// </summary>
    public void reset () {
        if (started)
        {
            transform.localPosition=pos;
            transform.localRotation=startRotation;
        }
    }
}
