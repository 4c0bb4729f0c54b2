/*
 * Labels a list entry with a resolution written as width/height, then the refresh rate in hz.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResolutionItem : MonoBehaviour
{
    public Text text;
    Resolution r;
    
    public void build(Resolution r)
    {
        this.r = r;
        text.text = r.width +"/"+ r.height+" "+r.refreshRate+"hz";
    }
}
