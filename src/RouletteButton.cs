/*
 * OnClick opens RouletteScreen with this button, which carries the sprites and rewards for it.
 */
using UnityEngine;

public class RouletteButton : MonoBehaviour {

	public Sprite NPC;
	public Sprite sprite;
	public Sprite border;
	public MissionRewardAttr[] rewards;

	void Start () {
	
	}

	void Update () {
	
	}

	void OnClick(){
		RouletteScreen.show (this);
	}
}
