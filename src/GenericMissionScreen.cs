/*
 * Static front for one mission popup: show activates the screen, builds the NPC panel and moves
 * the camera to the target. Once the screen goes inactive, Update clears the flag and unlocks
 * camera movement once.
 */
using UnityEngine;
using UnityEngine.UI;
using NauticalLife;

public class GenericMissionScreen : MonoBehaviour {
	public GenericNPC npc;
	public GameObject screen;
	/// <summary>
	/// Set in Awake, so show and hide need this component to have awoken first.
	/// </summary>
	private static GenericMissionScreen instance;
	bool active;

	void Awake(){
		instance = this;
	}

	public static void show(MissionGenericAttrs mission, Sprite sprite, string description, GameObject target){
		instance.screen.SetActive(true);
		instance.active = true;
		instance.npc.gameObject.SetActive(true);
		instance.npc.build(mission, sprite, description, target);
		instance.npc.show();
		MainCamera.moveToPos(target.transform.position);
	}

	public static void hide(){
		instance.screen.SetActive(false);
	}

	void Start(){
		screen.SetActive(false);
	}

	void Update(){
		// Catches any deactivation of the screen, including hide, while a mission was shown.
		if(!screen.activeSelf && active){
			active = false;
			MainCamera.unlockMove();
		}
	}
}
