/*
 * While enabled, makes non-interactable every interactable Button whose position lies inside this
 * RectTransform's world rectangle. On disable it turns those same buttons back on. Buttons that
 * were already off are not recorded, so they stay off.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class BlockArea : MonoBehaviour {
    List<Button> buttons = new List<Button>();

    void OnEnable () {
        RectTransform r = GetComponent<RectTransform>();
        Vector3[] corners = new Vector3[4];
        // Negative infinite extents make the first Encapsulate shrink the box onto that corner
        // instead of also including the origin.
        Bounds bounds = new Bounds(Vector3.zero, Vector3.one * Mathf.NegativeInfinity);
        r.GetWorldCorners(corners);
        bounds.Encapsulate(corners[0]);
        bounds.Encapsulate(corners[1]);
        bounds.Encapsulate(corners[2]);
        bounds.Encapsulate(corners[3]);
        buttons.Clear();
        Button[] a = FindObjectsOfType<Button>();

        foreach (var button in a)
        {
            if (bounds.Contains(button.transform.position) && button.interactable)
            {
                buttons.Add(button);
                button.interactable = false;
            }
        }
    }

    void OnDisable()
    {
        foreach (var button in buttons)
        {
            button.interactable = true;
        }
    }
}
