/*
 * Shows a rod's sprite, plus its name and a min-max range when the optional text fields are
 * assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class RodView : MonoBehaviour {

    public Image image;
    public Text rangeText;
    public Text nameText;
    
	void Start () {
	
	}

    public void Build(Rod r)
    {
        
        image.sprite = r.sprite;
        if(nameText!=null)
        {
            nameText.text = r.name;
        }
        if (rangeText != null)
        {
            // Shows the day or night range, whichever has the larger max; a tie shows the night
            // range.
            if (r.dayMax > r.nightMax)
            {
                rangeText.text = r.dayMin + "-" + r.dayMax;
            }
            else
            {
                rangeText.text = r.nightMin + "-" + r.nightMax;
            }
        }
    }
}
