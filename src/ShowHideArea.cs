/*
 * Slides a UI panel between its authored anchored position (shown) and that position plus offset
 * (hidden), easing each physics step.
 */
using UnityEngine;

public class ShowHideArea : MonoBehaviour {

    public Vector2 offset;
    public float smooth;

    bool active;
    Vector2 startPos;

    void Awake()
    {
        RectTransform r = GetComponent<RectTransform>();
        startPos = r.anchoredPosition;
    }

    void OnEnable()
    {
        RectTransform r = GetComponent<RectTransform>();
        // Enabling again snaps the panel back to its shown position.
        r.anchoredPosition = startPos;
        active = true;
    }

    public void setActive(bool a)
    {
        active = a;
    }

    void FixedUpdate()
    {
        RectTransform r = GetComponent<RectTransform>();
        if (active)
        {
            // Moves 1/smooth of the remaining gap each FixedUpdate; smooth 4 covers a quarter per
            // step, so smooth must not be zero.
            r.anchoredPosition += (startPos - r.anchoredPosition) / smooth;
        }
        else
        {
            r.anchoredPosition += (startPos + offset - r.anchoredPosition) / smooth;
        }

    }

}
