using UnityEngine;

public class Swing : MonoBehaviour {
    public float intensity;
    public float rotateIntensity;

    public float speed;
    public float rotateSpeed;

    public GameObject center;

    Vector3 pos;
    Quaternion r;

    Vector3 centerLocal;

    bool start;

    void Update () 
    {
        if (!start)
        {
            pos=transform.localPosition;
            r=transform.localRotation;
            centerLocal=transform.InverseTransformPoint(center.transform.position);
            start=true;
        }
        else
        {
            transform.localPosition=pos+Vector3.up*Mathf.Sin(Time.time*speed+transform.position.x*transform.position.y)*intensity;
            transform.localRotation=r;
            transform.RotateAround(transform.TransformPoint(centerLocal),Vector3.forward,Mathf.Sin(Time.time*rotateSpeed+transform.position.x*transform.position.y)*rotateIntensity);
        }
    }

    public void reset () {
        if (start)
        {
            transform.localPosition=pos;
            transform.localRotation=r;
        }
    }
}
