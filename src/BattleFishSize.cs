/*
 * Rolls and shows a fish's size on a Text label, using recordColor when it beats sizeRecord;
 * bosses show an unknown size instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleFishSize : MonoBehaviour
{
    public Text text;
    public Color recordColor;
    public Color normalColor;
    [HideInInspector]
    public float size;
    public void start(bool boss, float min, float max, float sizeRecord)
    {
        if (!boss)
        {
            // Multiplying two random values skews sizes toward min; the product lies in 0..1, so
            // size stays within min..max.
            size = min + (max - min) * Random.value * Random.value;
            // Truncates to one decimal: 3.47 becomes 3.4m.
            text.text = TextLang.get("size") + ": " + (((int)size).ToString() + "." + (((int)((size - (int)size) * 10)).ToString() + "m"));
            // The label is hidden when max is zero or negative.
            text.enabled = max > 0;
            if (size > sizeRecord)
            {
                text.color = recordColor;
            }
            else
            {
                text.color = normalColor;
            }
        }
        else
        {
            text.enabled = true;
            text.text = TextLang.get("size") + ": ???";
            text.color = normalColor;
        }
    }
}
