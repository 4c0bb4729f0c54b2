using UnityEngine;
using UnityEngine.UI;

public class MsgManager : MonoBehaviour {

    public GameObject screen;
    public Text text;
    static MsgManager instance;
    GameObject obj;
	
    void Awake()
    {
        instance = this;
    }
	
	public static void show(string text) 
    {
        instance.screen.SetActive(true);
        instance.text.text = text;
    }

    public static void show(string text, GameObject obj)
    {
        instance.screen.SetActive(true);
        instance.text.text = text;
        instance.obj = obj;
    }

    public void hide()
    {
        screen.SetActive(false);
        if (instance.obj != null)
        {
            instance.obj.SendMessage("Ok");
            instance.obj = null;
        }
    }

    public static void forceHide()
    {
        instance.screen.SetActive(false);
    }
}
