using UnityEngine;
using UnityEngine.UI;

public class ColorGroup : MonoBehaviour {
    
    public void setColor(Color c)
    {
        var a = GetComponentsInChildren<Image>();
        foreach (var i in a)
        {
            i.color=c;
        }

        var b = GetComponentsInChildren<Text>();
        foreach (var i in b)
        {
            i.color=c;
        }
    }
}
