/*
 * Labels a floor button and tells the boat manager to switch to floor i when pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class FloorButton : MonoBehaviour{
	public MyBoatManager myCastle;
	public Text text;
	public int i;

	public void build(int level, int subFloor, bool single){
		if(single){
			text.text = TextLang.get("floor_"+(level+1)) + " " + TextLang.get("floor");
		}else{
			// subFloor is turned into a letter from 'A', so level 2 with subFloor 1 reads "3B".
			text.text = ((level+1) + ((char)(65+subFloor)).ToString());
		}
	}

	public void select(){
		myCastle.setFloor(i);
	}
}
