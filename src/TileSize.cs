using UnityEngine;

// The two axes of a tile in world units: j runs along width, i along height (a higher i or a lower j is
// further back).
public static class TileSize {
	public static Vector2 width = new Vector2 (0.5f, -0.25f), height = new Vector2 (0.5f, 0.25f);
}
