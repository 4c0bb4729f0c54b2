/*
 * Each frame and on enable, moves this object to a point on the world-space box of target's
 * RectTransform, or of its child number child.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {
    public GameObject target;
    public int child = -1;
    public float xOffset;
    public float yOffset;
    Vector3[] corners = new Vector3[4];
    void OnEnable()
    {
        Update();
    }
	
	// Update is called once per frame
	void Update () {
		if (target != null)
        {
            if (child == -1)
            {
                target.GetComponent<RectTransform>().GetWorldCorners(corners);
            }
            else
            {
                target.transform.GetChild(child).GetComponent<RectTransform>().GetWorldCorners(corners);
            }
        }

        // The negative infinite size makes the first corner replace the empty box, so the result
        // is exactly the corners' bounding box.
        Bounds bounds = new Bounds(Vector3.zero, Vector3.one * -Mathf.Infinity);
        foreach (Vector3 corner in corners) {
            bounds.Encapsulate(corner);
        }
        // Offsets are in half-sizes: a box spanning x 0..200 gives centre 100 and extents 100, so
        // xOffset 0.5 lands at 150; positive yOffset moves down.
        transform.position = bounds.center + Vector3.right * bounds.extents.x * xOffset + Vector3.down * bounds.extents.y * yOffset;
    }
}
