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
        bool b = rect.sizeDelta.x < minWidth;
        if (lastHide != b)
        {
            for (int i = 0; i < rect.childCount; i++)
            {
                rect.GetChild(i).gameObject.SetActive(!b);
            }
            lastHide = b;
        }
	}
}
