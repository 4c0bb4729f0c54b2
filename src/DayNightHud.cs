/*
 * Every frame moves the roller along x by (time factor − timeOffset) × rollerWidth, keeping its y
 * and z, and shows a 12-hour label. The static instance holds the last one awakened.
 */
using UnityEngine;
using UnityEngine.UI;

public class DayNightHud : MonoBehaviour {
    public static DayNightHud instance;
    public GameObject view;
    public float timeOffset;
    public GameObject roller;
    public Text text;
    int lastHour=-1;
    public float rollerWidth=200;
    float lastT;
    
    // Use this for initialization
    void Awake () {
        instance=this;
    }

    // Update is called once per frame
    void Update () {
        float t=TimeSystem.getTimeFactor();
        RectTransform r=roller.GetComponent<RectTransform>();
        Vector3 v=r.localPosition;
        r.localPosition=v.y*Vector3.up+v.z*Vector3.forward+(t-timeOffset)*rollerWidth*Vector3.right;

        int hour=-1;
        bool am=false;

        // For factor t = 0.3, (int)7.2 + 1 gives 8am. For t = 0.75, (int)6 + 1 gives 7pm.
        if (t<0.5)
        {
            hour=(int)(t*24)+1;
            am=true;
        }
        else
        {
            hour=(int)((t-0.5f)*24)+1;
            am=false;
        }

        // The label string is rebuilt only when the hour changes.
        if (hour!=lastHour)
        {
            text.text=hour+(am?"am":"pm");
            lastHour=hour;

        }
	}

    public void show ()
    {
        view.SetActive(true);
    }

    public void hide ()
    {
        view.SetActive(false);
    }
}
