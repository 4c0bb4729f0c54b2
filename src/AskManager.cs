/*
 * Provides one yes/no dialog that any code can open through static calls, which go to the last
 * AskManager to wake. A caller passes a GameObject, which later gets a "Yes" or "No" message, or a
 * UnityEvent that runs only on yes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class AskManager : MonoBehaviour
{
    public GameObject screen;
    public Text text;

    GameObject target;
    UnityEvent action;

    static AskManager instance;

    void Awake()
    {
        instance = this;
    }

    public static void show(string text, GameObject target)
    {
        instance.screen.SetActive(true);
        instance.text.text = text;
        instance.target = target;
        instance.action = null;
    }

    public static void show(string text, UnityEvent action)
    {
        instance.screen.SetActive(true);
        instance.text.text = text;
        instance.action = action;
        instance.target = null;
    }

    /// <summary>
    /// The target gets its message before the event runs. Both are then cleared so that a later
    /// dialog cannot reuse them.
    /// </summary>
    public void yes()
    {
        screen.SetActive(false);
        if (target != null)
            target.SendMessage("Yes", SendMessageOptions.DontRequireReceiver);
        target = null;
        if (action != null)
            action.Invoke();
        action = null;
    }

    public void no()
    {
        screen.SetActive(false);
        if (target != null)
            target.SendMessage("No", SendMessageOptions.DontRequireReceiver);
        target = null;
        action = null;
    }

    public static void forceHide()
    {
        instance.screen.SetActive(false);
    }

}
