/*
 * A drifting cloud sprite. It fades in while moving along its direction, then fades out and
 * destroys itself once it passes maxPos.
 */
using UnityEngine;

public class Cloud : MonoBehaviour 
{
	public GameObject origin;
	public float alphaSpeed = 1.0f;

	private Vector2 maxPos;
	private Vector2 dir;
	private float speed;
	private int layer;

	public void set(Vector2 pos, Vector2 maxPos, Vector2 dir, float speed)
	{
		// Subtracting the origin child's local position makes that child, not the root, land on
		// pos.
		transform.position = (Vector3)pos - origin.transform.localPosition;
		this.maxPos = maxPos;
		this.dir = dir.normalized;
		this.speed = speed;
		this.layer = layer;

		SpriteRenderer s = GetComponentInChildren<SpriteRenderer> ();
		Color c = s.color;
		c.a = 0.0f;
		s.color = c;
	}

	private void Update()
	{
		SpriteRenderer s = GetComponentInChildren<SpriteRenderer> ();
		// Lower clouds get a higher order and draw in front; for example, y = -3 gives order 6.
		s.sortingOrder = (int)(-transform.position.y / 0.5f);

		transform.position += (Vector3)dir * speed * Time.deltaTime;
		// A positive dot product means the cloud has moved past maxPos along its direction. At
		// alphaSpeed 1, a full fade takes one second.
		if (Vector2.Dot ((Vector2)transform.position - maxPos, dir) > 0.0f)
		{
			Color c = s.color;
			c.a -= alphaSpeed * Time.deltaTime;
			s.color = c;
			if (c.a <= 0.0f)
			{
				Destroy (gameObject);
			}
		} 
		else 
		{
			Color c = s.color;
			c.a = Mathf.Min(1.0f, c.a + alphaSpeed * Time.deltaTime);
			s.color = c;
		}
	}
}
