/*
 * At night, pulses the glow on this renderer's material and the light sprite's alpha with a sine
 * of game time. By day both are switched off.
 */
using UnityEngine;

public class CrazyLight : MonoBehaviour {
    public float speed=1;
    public float intensity=1;
    public SpriteRenderer light;
    float startLightAlpha;
    
	// Use this for initialization
	void Start () {
        startLightAlpha=light.color.a;
	}
	
	// Update is called once per frame
	void Update () {
        Renderer r=GetComponent<Renderer>();
        Color c=light.color;
        Material m=r.material;

        if (TimeSystem.isNight())
        {
            m.SetFloat("_Shadeless",Mathf.Max(0,Mathf.Sin(Time.time*speed)*intensity));
            // Negative parts of the sine clamp to zero, so the light is dark for half of each
            // period, and its alpha never exceeds the value read in Start.
            c.a=Mathf.Clamp(Mathf.Sin(Time.time*speed)*intensity,0,1)*startLightAlpha;
        }
        else
        {
            m.SetFloat("_Shadeless",0);
            c.a=0;
        }

        light.color=c;
        r.material=m;
	}
}
