using UnityEngine;
using UnityEngine.UI;

public class FloorButton : MonoBehaviour{
	public MyBoatManager myCastle;
	public Text text;
	public int i;

	public void build(int i, int j, bool one){
		if(one){
			text.text = TextLang.get("floor_"+(i+1)) + " " + TextLang.get("floor");
		}else{
			text.text = ((i+1) + ((char)(65+j)).ToString());
		}
	}

	public void select(){
		myCastle.setFloor(i);
	}
}
