/*
 * Writes a given total star count into a text field.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarsView : MonoBehaviour {
    public Text numberText;
    public void Build(int totalStars)
    {
        numberText.text = totalStars.ToString();
    }
}
