/*
 * Lets a keyboard or controller button named keyName press this UI Button: each frame that press
 * fires the Button's onClick and, when anim is set, plays ButtonAnim's click.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActionButton : MonoBehaviour
{
    public string keyName;
    public bool anim;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown(keyName))
        {
            GetComponent<Button>().onClick.Invoke();
            ButtonAnim buttonAnim = GetComponent<ButtonAnim>();
            if (buttonAnim != null && anim)
            {
                GetComponent<ButtonAnim>().OnPointerClick(null);
            }
        }
    }
}
