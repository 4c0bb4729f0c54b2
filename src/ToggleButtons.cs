/*
 * Hides every object in buttons and then shows only the one at index i.
 */
using UnityEngine;

public class ToggleButtons : MonoBehaviour {
    public GameObject[] buttons;
    public void select(int i)
    {
        foreach(GameObject g in buttons)
        {
            g.SetActive(false);
        }
        buttons[i].SetActive(true);
    }
}
