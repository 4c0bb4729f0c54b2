/*
 * Switches between tabbed menus. set plays an exit animation on the current menu and an enter
 * animation on menu i. It also sets the new menu's scroll position and disables the active tab's
 * button. A call made while the object is inactive only stores the tab and position. OnEnable then
 * applies them without animation and resets them to tab 0 at the top.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwapMenu : MonoBehaviour {

    public GameObject[] menus;
    public Button[] buttons;

    int startMenu;
    GameObject prev;
    GameObject actual;
    /// <summary>
    /// 1 is the top for ScrollRect.verticalNormalizedPosition.
    /// </summary>
    float startPos=1;

	void Start () {
	
	}

	void Update () {
	
	}

    public void set(int i) { set(i, 1); }

    public void set(int i, float pos)
    {
        if(!this.gameObject.activeInHierarchy)
        {
            startMenu = i;
            startPos = pos;
            return;
        }
        // Ignores the tab already shown, and any switch while the previous menu object is still
        // active.
        if(actual == menus[i] || (prev!=null && prev.activeSelf))
        {
            return;
        }
        prev = actual;
        if(prev!=null)
        {
            prev.GetComponent<Animator>().Play("SwapExit");
        }
        actual = menus[i];
        actual.SetActive(true);
        actual.GetComponent<Animator>().Play("SwapEnter");
        if(actual.GetComponent<ScrollRect>()!=null)
        {
            actual.GetComponent<ScrollRect>().verticalNormalizedPosition = pos;
        }
        foreach(Button b in buttons)
        {
            if(b!=null)
                b.interactable = true;
        }
        // A non-empty buttons array must have an entry at index i.
        if (buttons.Length > 0 && buttons[i] != null)
            buttons[i].interactable = false;
    }

    void OnEnable()
    {
        foreach(GameObject m in menus)
        {
            m.SetActive(false);
        }
        menus[startMenu].SetActive(true);
        prev = null;
        actual = menus[startMenu];
        if(actual.GetComponent<ScrollRect>()!=null)
            actual.GetComponent<ScrollRect>().verticalNormalizedPosition = startPos;
        foreach (Button b in buttons)
        {
            if (b != null)
                b.interactable = true;
        }
        if (buttons.Length > 0 && buttons[startMenu] != null)
            buttons[startMenu].interactable = false;
        // The reset makes the next enable open tab 0 at the top unless set is called again while
        // inactive.
        startMenu = 0;
        startPos = 1;
    }
}
