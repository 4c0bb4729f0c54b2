/*
 * A singleton popup that shows a message and a reward widget. An optional target object gets an
 * "Ok" message when the popup is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardScreen : MonoBehaviour {
    public GameObject screen;
    public Text text;
    public Image background;
    public NauticalLife.Reward reward;

    /// <summary>
    /// This is assigned in Awake, so the static show works only after this component has awoken.
    /// </summary>
    static RewardScreen instance;
	void Awake()
    {
        instance = this;
    }

    GameObject target;
    public static void show(string str, MissionRewardAttr rw, Color backColor, Color textColor, GameObject target=null)
    {
        instance.screen.SetActive(true);
        instance.text.text = str;
        instance.reward.build(rw);
        instance.target = target;
    }

    public void hide()
    {
        screen.SetActive(false);

        // show with no target sets target to null, so an earlier target is never messaged again.
        if(instance.target!=null)
        {
            instance.target.SendMessage("Ok");
        }
    }
}
