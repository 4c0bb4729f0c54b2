using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class BlockArea : MonoBehaviour {
    List<Button> buttons = new List<Button>();

    void OnEnable () {
        RectTransform r = GetComponent<RectTransform>();
        Vector3[] v4 = new Vector3[4];
        Bounds b = new Bounds(Vector3.zero, Vector3.one * Mathf.NegativeInfinity);
        r.GetWorldCorners(v4);
        b.Encapsulate(v4[0]);
        b.Encapsulate(v4[1]);
        b.Encapsulate(v4[2]);
        b.Encapsulate(v4[3]);
        buttons.Clear();
        Button[] a = FindObjectsOfType<Button>();

        foreach (var i in a)
        {
            if (b.Contains(i.transform.position) && i.interactable)
            {
                buttons.Add(i);
                i.interactable = false;
            }
        }
    }

    void OnDisable()
    {
        foreach (var i in buttons)
        {
            i.interactable = true;
        }
    }
}
