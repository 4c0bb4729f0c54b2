/*
 * Scales the fill's x to the fraction clamped to 0..1, keeping y and z.
 */
using UnityEngine;

public class BarView : MonoBehaviour {
	public RectTransform fill;

	public void Build(float f){
		Vector3 s = fill.localScale;
		fill.localScale = new Vector3 (Mathf.Clamp01 (f), s.y, s.z);
	}
}
