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

	MissionGenericAttrs m;
	GameObject o;

	public void build(MissionGenericAttrs m, Sprite s, string t, GameObject o){
		image.sprite = s;
		text.text = t;
		while(taskRequiresView.transform.childCount > 0){
			DestroyImmediate(taskRequiresView.transform.GetChild(0).gameObject);
		}
		if(m.requires.Length > 0){
			foreach(MissionRequireAttr r in m.requires){
				GameObject obj = Instantiate(missionBase.gameObject);
				obj.transform.SetParent(taskRequiresView.transform, true);
				obj.transform.localScale = Vector3.one;

				MissionRequire mr = obj.GetComponent<MissionRequire>();
				mr.set(r);
			}
		}
		this.m = m;
		this.o = o;
	}

	public void show(){
		missionNormalView.SetActive(!m.valid());
		missionEndView.SetActive(m.valid());
	}

	public void hide(){
		GenericMissionScreen.hide();
	}

	public void complete(){
		if(m.reward != null){
			RewardScreen.show(TextLang.get("earned"),m.reward, Color.black, Color.black, null);
		}
		hide();
		if(o != null) o.SendMessage("Reward");
		m.process();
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
