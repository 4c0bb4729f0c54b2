/*
 * On click, passes itself, with its sprite, exchange list and NPC name, to the exchange screen.
 */
using UnityEngine;

public class ExchangeButton : MonoBehaviour 
{
	public Sprite sprite;
	public ExchangeAttrs[] attrs;
	public string npcName = "Tsumade";

	private void OnClick()
	{
		ExchangeScreen.instance.build (this);
	}
}
