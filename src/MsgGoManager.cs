/*
 * Shows a message panel and remembers where to send the player next: a menu code, a submenu and a
 * position. go then switches MenuManager to that menu, places the shop or fish SwapMenu for codes
 * 2 and 3, and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class MsgGoManager : MonoBehaviour {

    public GameObject screen;
    public Text text;
    public SwapMenu shopSwap;
    public SwapMenu fishSwap;
    static MsgGoManager instance;
    int menu;
    int submenu;
    float pos;
	
    void Awake()
    {
        instance = this;
    }
	
    public void Start ()
    {
		
    }
	
    /// <summary>
    /// Static entry point that relies on Awake having set instance, and overwrites any destination
    /// stored by an earlier call.
    /// </summary>
    public static void show(string text, int menu, int submenu, float pos = 1f)
    {
        instance.menu = menu;
        instance.submenu = submenu;
        instance.pos = pos;
        instance.screen.SetActive(true);
        instance.text.text = text;
    }

    public void go()
    {
        // A code outside 0–5 opens no menu, but the panel is still hidden below.
        switch (this.menu)
        {
            case 0: MenuManager.instance.goMainMenu(); break;
            case 1: MenuManager.instance.goMyBoatMenu(); break;
            case 2:
                MenuManager.instance.goShopMenu();
                this.shopSwap.set(this.submenu, this.pos);
                break;
            case 3:
                MenuManager.instance.goFishsMenu();
                this.fishSwap.set(this.submenu, this.pos);
                break;
            case 4: MenuManager.instance.goWorldMenu(); break;
            case 5: MenuManager.instance.goOptionsMenu(); break;
        }
        this.screen.SetActive(false);
    }

    public void hide()
    {
        screen.SetActive(false);
    }

}
