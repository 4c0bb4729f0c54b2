/*
 * NPC mission panel: build fills portrait, text and one requirement row per mission requirement.
 * show picks the normal or finished view by whether the mission is valid. complete shows any
 * reward, closes the screen, notifies the target and processes the mission. While enabled, the map
 * buttons are hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenericNPC : MonoBehaviour{
	public Image image;
	public Text text;
	[Space]
	public GameObject taskRequiresView;
	[Space]
	public GameObject missionNormalView;
	public GameObject missionEndView;
	[Space]
	public NauticalLife.Reward reward;
	public MissionRequire missionBase;

	MissionGenericAttrs mission;
	GameObject target;

	public void build(MissionGenericAttrs mission, Sprite sprite, string description, GameObject target){
		image.sprite = sprite;
		text.text = description;
		// DestroyImmediate removes the child at once so childCount drops; Destroy is deferred to
		// frame end, so this loop would not terminate.
		while(taskRequiresView.transform.childCount > 0){
			DestroyImmediate(taskRequiresView.transform.GetChild(0).gameObject);
		}
		if(mission.requires.Length > 0){
			foreach(MissionRequireAttr r in mission.requires){
				GameObject obj = Instantiate(missionBase.gameObject);
				// The row keeps its world position on reparenting, and its scale is then reset to
				// one.
				obj.transform.SetParent(taskRequiresView.transform, true);
				obj.transform.localScale = Vector3.one;

				MissionRequire mr = obj.GetComponent<MissionRequire>();
				mr.set(r);
			}
		}
		this.mission = mission;
		this.target = target;
	}

	public void show(){
		// Exactly one of the two views is active, chosen by mission.valid().
		missionNormalView.SetActive(!mission.valid());
		missionEndView.SetActive(mission.valid());
	}

	public void hide(){
		GenericMissionScreen.hide();
	}

	public void complete(){
		if(mission.reward != null){
			RewardScreen.show(TextLang.get("earned"),mission.reward, Color.black, Color.black, null);
		}
		hide();
		// The target receives a "Reward" message before mission.process() runs.
		if(target != null) target.SendMessage("Reward");
		mission.process();
	}

	public void end(){
		hide();
	}

	void OnEnable(){
		MapScreen.hideButtons();
	}

	void OnDisable(){
		MapScreen.showButtons();
	}
}
