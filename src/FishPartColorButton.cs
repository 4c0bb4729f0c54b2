/*
 * Sets the fish part color to this button's normal tint.
 */
using UnityEngine;
using UnityEngine.UI;

public class FishPartColorButton : MonoBehaviour{
	public FishPartType type;

	public void set(){
		FishParts.instance.setColor(type, GetComponent<Button>().colors.normalColor);
	}
}
