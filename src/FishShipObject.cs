using UnityEngine;

// On fishing-boat items: its fishing area around the object (AreaMap shows it), its speed and capacity
// (FishsShipItem) and the time FishShipsMap keeps.
public class FishShipObject : MonoBehaviour {

	public int i;
	public int j;
	public int lines;
	public int cols;

	[System.NonSerialized]
	public System.DateTime t;

	public float fishingSpeed;
	public int fishsCapacity;
}
