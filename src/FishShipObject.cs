/*
 * Grid cell and size, fishing speed and capacity; Unity does not serialize t.
 */
using UnityEngine;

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
