/*
 * setColor gives one colour to every active Image and Text under this object, including its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorGroup : MonoBehaviour {
    
    public void setColor(Color c)
    {
        var images = GetComponentsInChildren<Image>();
        foreach (var i in images)
        {
            i.color=c;
        }

        var texts = GetComponentsInChildren<Text>();
        foreach (var i in texts)
        {
            i.color=c;
        }
    }
}
