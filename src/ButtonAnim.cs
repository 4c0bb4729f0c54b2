/*
 * On each click, scales the object from its first recorded scale toward a uniform toSize and back
 * again, over twice the duration in unscaled time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonAnim : MonoBehaviour,IPointerClickHandler {
    public float toSize;
    public float duration;

    bool anim;
    float t;

    Vector3 startScale;

    void Start()  {
    }

    void Update()
    {
        if (anim)
        {
            t+=Time.unscaledDeltaTime;
            float f=t/duration;
             
            // Past the midpoint f folds back. At t = 1.5 × duration, f = 0.5, halfway down, and at
            // 2 × duration it reaches 0 and the animation stops.
            if (f>1)
            {
                f=2-f;
            }
            
            transform.localScale=Vector3.Lerp(startScale,Vector3.one*toSize,f);
            
            if (t/duration>2)
            {
                anim=false;
            }
        }                
    }
        
    public void OnPointerClick(PointerEventData e)
    {
        anim=true;
        t=0;
        // A zero startScale means no scale has been recorded yet. Later clicks restore the
        // recorded scale first, so a click mid-animation restarts from the base scale.
        if (startScale==Vector3.zero)
        {
            startScale=transform.localScale;
        }
        else
        {
            transform.localScale=startScale;
        }
    }

    
}
