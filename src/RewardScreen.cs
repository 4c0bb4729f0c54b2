using UnityEngine;
using UnityEngine.UI;

public class RewardScreen : MonoBehaviour {
    public GameObject screen;
    public Text text;
    public Image background;
    public NauticalLife.Reward reward;

    static RewardScreen r;
	void Awake()
    {
        r = this;
    }

    GameObject o;
    public static void show(string str, MissionRewardAttr rw, Color backColor, Color textColor, GameObject o=null)
    {
        r.screen.SetActive(true);
        r.text.text = str;
        r.reward.build(rw);
        r.o = o;
    }

    public void hide()
    {
        screen.SetActive(false);

        if(r.o!=null)
        {
            r.o.SendMessage("Ok");
        }
    }
}
