/*
 * World offsets of one step along each of the two tile axes, a 2:1 diamond grid.
 */
using UnityEngine;

public static class TileSize {
	public static Vector2 width = new Vector2 (0.5f, -0.25f), height = new Vector2 (0.5f, 0.25f);
}
