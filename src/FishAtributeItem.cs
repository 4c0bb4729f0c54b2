/*
 * Shows one fish attribute with its boost and moves points between the shared FishParts pool and
 * that attribute.
 */
using UnityEngine;
using UnityEngine.UI;

public class FishAtributeItem : MonoBehaviour{
	public FishAtributeType type;
	public Text text;

	int lastValue, lastBoost;

	void Update () {
		FishAtribute a = FishParts.instance.getAtribute(type);
		// The text is rebuilt only when the value or boost changes since the last frame.
		if(a.value != lastValue || a.boost != lastBoost){
			text.text = TextLang.get(FishParts.instance.getAtributeStr(type)) + ": " + a.value +((a.boost > 0)? " +"+a.boost : string.Empty);
			lastValue = a.value;
			lastBoost = a.boost;
		}
	}

	void OnEnable(){
		// This forces a refresh on enable unless the value happens to be -1.
		lastValue = -1;
		Update ();
	}

	public void add(){
		if(FishParts.instance.points > 0){
			// A point is spent only if the attribute accepts the increment.
			if(FishParts.instance.getAtribute(type).add(1)){
				FishParts.instance.points --;
			}
		}
	}

	public void sub(){
		if(FishParts.instance.getAtribute(type).add(-1)){
			FishParts.instance.points ++;
		}
	}
}
