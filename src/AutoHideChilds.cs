/*
 * Deactivates every direct child while this RectTransform's sizeDelta.x is below minWidth and
 * reactivates them when it widens, touching children only when that state flips.
 */
using UnityEngine;

public class AutoHideChilds : MonoBehaviour
{
    public float minWidth;
    private bool lastHide;
	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
        RectTransform rect = GetComponent<RectTransform>();
        bool hide = rect.sizeDelta.x < minWidth;
        if (lastHide != hide)
        {
            for (int i = 0; i < rect.childCount; i++)
            {
                rect.GetChild(i).gameObject.SetActive(!hide);
            }
            lastHide = hide;
        }
	}
}
