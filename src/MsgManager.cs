/*
 * Static message panel with an optional target GameObject that receives an "Ok" message through
 * SendMessage when hide is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class MsgManager : MonoBehaviour {

    public GameObject screen;
    public Text text;
    static MsgManager instance;
    GameObject target;
	
    void Awake()
    {
        instance = this;
    }
	
	/// <summary>
	/// This overload leaves any earlier target set, so the next hide still notifies that target.
	/// </summary>
	public static void show(string text) 
    {
        instance.screen.SetActive(true);
        instance.text.text = text;
    }

    public static void show(string text, GameObject target)
    {
        instance.screen.SetActive(true);
        instance.text.text = text;
        instance.target = target;
    }

    public void hide()
    {
        screen.SetActive(false);
        if (instance.target != null)
        {
            instance.target.SendMessage("Ok");
            instance.target = null;
        }
    }

    public static void forceHide()
    {
        // Unlike hide, this neither notifies nor clears the target.
        instance.screen.SetActive(false);
    }
}
