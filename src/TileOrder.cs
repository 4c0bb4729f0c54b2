/*
 * Plain data holders pairing an object with an order, or a rotation with space flags.
 */
using UnityEngine;

public class TileOrder
{
	public TileObject o;
	public int order;
}

[System.Serializable]
public class ObjectRotation
{
	public TileObjectRotation o;
	public bool[] space;
}
