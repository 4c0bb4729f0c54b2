/*
 * Spawns a random cloud prefab on a random map row at random intervals. Each cloud crosses the
 * whole row left to right, or right to left when invert is set.
 */
using UnityEngine;

public class CloudGenerator : MonoBehaviour 
{
	public Cloud[] baseCloud;

	public TileMap map;
	public float minSpeed;
	public float maxSpeed;
	public float minInterval;
	public float maxInterval;

	public bool invert;

	private float t;
	/// <summary>
	/// delay starts at 0, so the first cloud appears on the first frame.
	/// </summary>
	private float delay;

	private void Start()
	{
	}

	private void Update()
	{
		t += Time.deltaTime;
		if (t > delay) 
		{
			generate ();
		}
	}

	private void generate()
	{
		Cloud c = Instantiate (baseCloud[Random.Range(0, baseCloud.Length)]).GetComponent<Cloud> ();
		c.gameObject.SetActive (true);
		c.transform.SetParent (transform);

		// Integer Random.Range excludes the upper bound, so i is always a valid row. The far end
		// of the row uses column cols, one past the last column.
		int i = Random.Range(0, map.lines);
		if (!invert) 
		{
			c.set (map.tileToPoint (i, 0), map.tileToPoint (i, map.cols), map.tileToOffset (0, 1), Random.Range (minSpeed, maxSpeed));
		} 
		else 
		{
			c.set (map.tileToPoint (i, map.cols), map.tileToPoint (i, 0), map.tileToOffset (0, -1), Random.Range (minSpeed, maxSpeed));
		}
		// The next gap and the reset timer take effect only after a cloud has spawned.
		delay = Random.Range (minInterval, maxInterval);
		t = 0.0f;
	}
}
