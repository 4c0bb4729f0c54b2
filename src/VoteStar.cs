/*
 * Fills one star by width: f from 0 to 1 sets the fill rect to that fraction of this star's width.
 */
using UnityEngine;
using UnityEngine.UI;

public class VoteStar : MonoBehaviour {
    public RectTransform rect;
    
    public void set(float f)
    {
        rect.sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x * f,rect.sizeDelta.y);
    }
}
