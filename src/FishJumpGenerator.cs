/*
 * Spawns clickable jumping fish at random intervals, on random valid tiles inside the camera's
 * visible area, and names each fish from the fish map at its tile.
 */
using UnityEngine;

public class FishJumpGenerator : MonoBehaviour 
{
	public TileObject fishBase;
	public TileMapLayer objects;

	public float minDelay;
	public float maxDelay;

	private float time;
	private float delay;

	private void Start()
	{
		// The first spawn comes anywhere from immediately to maxDelay; later gaps use the range
		// minDelay to maxDelay.
		delay = Random.Range (0.0f, maxDelay);
	}

	private void Update()
	{		
		time += Time.deltaTime;
		if (time > delay) 
		{
			Bounds bounds = MainCamera.getVisibleArea ();
			Vector2 p = bounds.center;
			int i;
			int j;
			int tries = 0;
			do 
			{
				// Picks a uniform random point in the visible bounds, then converts it to tile
				// coordinates.
				p = bounds.min + bounds.size.x * Vector3.right * Random.value
					+ bounds.size.y * Vector3.up * Random.value;
				objects.tileMap.pointToTile (p, out i, out j);
			} 
			while (!objects.validObject (fishBase, i, j, 0) && tries++ < 100);

			// The recheck rejects the last candidate when the retries ran out on an invalid tile.
			// The timer restarts whether or not a fish was placed.
			if (tries <= 100 && objects.validObject (fishBase, i, j, 0)) 
			{
				TileObject c = Instantiate (fishBase).GetComponent<TileObject> ();
				objects.placeObject (c, i, j, 0);
				FishJump f = c.GetComponent<FishJump> ();
				f.fishName = FishMap.selectFish (i, j);
			}
			time = 0.0f;
			delay = Random.Range (minDelay, maxDelay);
		}
	}
}
