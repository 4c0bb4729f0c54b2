using UnityEngine;
using UnityEngine.UI;

public class AutoGridLayout : MonoBehaviour {
	public int space = 20;
	public int verticalSpace = 20;

	public RectTransform view;
	RectTransform r;
	GridLayoutGroup g;
	int n;
	
	void OnEnable () {
		r = GetComponent<RectTransform>();
		g = GetComponent<GridLayoutGroup>();
		g.padding.left = space;
		g.padding.right = space;
		g.padding.top = verticalSpace;
		g.padding.bottom = verticalSpace;
		float wid = r.rect.width-space*2;
		n = (int)(wid/g.cellSize.x);
		g.spacing = new Vector2((wid-n*g.cellSize.x)/Mathf.Max(n-1,1),g.spacing.y);
	}
	
	// Update is called once per frame
	void Update () {
		int line = Mathf.CeilToInt(r.childCount/(float)n);
		view.sizeDelta = new Vector2(view.sizeDelta.x,line*g.cellSize.y+line*g.spacing.y+g.padding.top+g.padding.bottom);
	}
}
