using UnityEngine;
using UnityEngine.UI;
using NauticalLife;

public class GenericMissionScreen : MonoBehaviour {
	public GenericNPC npc;
	public GameObject screen;
	private static GenericMissionScreen m;
	bool active;

	void Awake(){
		m = this;
	}

	public static void show(MissionGenericAttrs ma, Sprite s, string t, GameObject o){
		m.screen.SetActive(true);
		m.active = true;
		m.npc.gameObject.SetActive(true);
		m.npc.build(ma, s, t, o);
		m.npc.show();
		Vector3 pos = o.transform.position;
		MainCamera.moveToPos(pos);
	}

	public static void hide(){
		m.screen.SetActive(false);
	}

	void Start(){
		screen.SetActive(false);
	}

	void Update(){
		if(!screen.activeSelf && active){
			active = false;
			MainCamera.unlockMove();
		}
	}
}
