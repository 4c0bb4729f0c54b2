/*
 * Each frame lines active children up left to right with gaps and widens this panel to their total
 * length.
 */
using UnityEngine;
using UnityEngine.UI;
public class AutoList : MonoBehaviour {
	
	public float space;

	void Awake () {
	
	}
	
	// Update is called once per frame
	void Update () {
		float x = space;
		for (int i = 0; i < transform.childCount; i++) {
			GameObject go = transform.GetChild(i).gameObject;
			if(go.activeSelf)
			{
				RectTransform r = go.GetComponent<RectTransform>();
				r.localPosition = new Vector3(x,r.localPosition.y,r.localPosition.z);
				// Advances by the scaled width plus the gap, so inactive children take no room.
				x+=r.rect.width*r.localScale.x+space;
			}
		}
		
		RectTransform t = GetComponent<RectTransform>();
		t.sizeDelta = new Vector2(x,t.sizeDelta.y);
	}
}
