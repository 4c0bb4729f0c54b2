/*
 * Fits as many cells per row as the width allows, then each frame sizes the view tall enough for
 * all rows.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoGridLayout : MonoBehaviour {
	public int space = 20;
	public int verticalSpace = 20;

	public RectTransform view;
	RectTransform r;
	GridLayoutGroup g;
	int columns;
	
	void OnEnable () {
		r = GetComponent<RectTransform>();
		g = GetComponent<GridLayoutGroup>();
		g.padding.left = space;
		g.padding.right = space;
		g.padding.top = verticalSpace;
		g.padding.bottom = verticalSpace;
		float wid = r.rect.width-space*2;
		columns = (int)(wid/g.cellSize.x);
		// Leftover width becomes spacing: width 500, space 20 and cell 100 give 4 columns and
		// spacing (460-400)/3 = 20.
		g.spacing = new Vector2((wid-columns*g.cellSize.x)/Mathf.Max(columns-1,1),g.spacing.y);
	}
	
	// Update is called once per frame
	void Update () {
		int rows = Mathf.CeilToInt(r.childCount/(float)columns);
		view.sizeDelta = new Vector2(view.sizeDelta.x,rows*g.cellSize.y+rows*g.spacing.y+g.padding.top+g.padding.bottom);
	}
}
