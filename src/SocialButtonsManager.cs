/*
 * Switches between a buttons panel and a set of menus: opening a menu hides the buttons, and
 * Update brings them back once every menu is inactive, however the menu was closed.
 */
using UnityEngine;

public class SocialButtonsManager : MonoBehaviour
{
    public GameObject buttons;
    public GameObject[] menus;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // With an empty menus array no menu counts as active, so the buttons reappear at once.
        if (!buttons.activeSelf)
        {
            bool is_any_active = false;
            foreach (GameObject menu in menus)
            {
                is_any_active |= menu.activeSelf;
            }

            if (!is_any_active)
            {
                buttons.SetActive(true);
            }
        }
    }

    void OnEnable()
    {
        foreach (GameObject menu in menus)
        {
            menu.SetActive(false);
        }
        buttons.SetActive(true);
    }

    public void show(int i)
    {
        menus[i].SetActive(true);
        buttons.SetActive(false);
    }

    public void hide(int i)
    {
        menus[i].SetActive(false);
        buttons.SetActive(true);
    }
}
