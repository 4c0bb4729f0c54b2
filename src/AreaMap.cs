/*
 * Every fifth frame, hides all tiles of the area layer, then shows only the rectangle of area
 * tiles under the currently selected ship, so the highlight follows whatever Manager reports as
 * selected.
 */
using UnityEngine;

public class AreaMap : MonoBehaviour 
{
	private static int delay = 5;

	public SimpleMapLayer areaMap;
	public TileMapLayer objectsMap;

	private int delayIteration;

	private void Start()
	{
	}

	private void Update()
	{
		// The post-increment means frames 0, 5, 10 and so on do the work, and the frames in
		// between return at once.
		if (delayIteration++ % delay != 0)
			return;

		for (int i = 0; i < areaMap.tileMap.lines; i++) 
		{
			for (int j = 0; j < areaMap.tileMap.cols; j++) 
			{
				areaMap.getObject(i, j).gameObject.SetActive(false);
			}
		}

		TileObject select = Manager.get ().getSelect ();
		if (select != null)
		{
			FishShipObject shipSelect = select.GetComponent<FishShipObject> ();
			if (shipSelect != null) 
			{
				// The ship's own i and j are subtracted from the selected tile. For example, a
				// selection at (10,4) with ship i=1, j=2 and a 3 by 4 size lights rows 9 to 11 and
				// columns 2 to 5.
				int startLine = select.i - shipSelect.i;
				int startCol = select.j - shipSelect.j;

				for (int i = startLine; i < startLine + shipSelect.lines; i++) 
				{
					for (int j = startCol; j < startCol + shipSelect.cols; j++) 
					{
						// Cells of the rectangle that fall outside the area layer return null and
						// are skipped.
						if (areaMap.getObject (i, j) != null) 
						{
							areaMap.getObject (i, j).gameObject.SetActive (true);
						}
					}
				}
			}
		}
	}
}
