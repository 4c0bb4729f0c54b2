/*
 * The pointer handler of the map and boat views. A tap sends "OnClick" to the object whose
 * Collider2D is under it. In edit mode (the boat screen, or the player's own map) taps select,
 * rotate and place tile objects of the edit layers, drags move them, and other drags pan the
 * camera like SimpleManager. Items from the DynamicList are placed through startPlace.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class Manager : MonoBehaviour, IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler {

	public ManagerValues values;

	public TileObjectUI UIObject;
	public Transform UIParent;

	static List<Manager> managers = new List<Manager> ();

	TileObject select;
	List<TileObject> faded = new List<TileObject> ();

	TileObject place;
	TileObject placePrefab;

	TileObject drag;
	int dragI, dragJ;

	public static Manager get () {
		foreach (Manager m in managers) {
			if (m.isActiveAndEnabled)
				return m;
		}
		return null;
	}

	void OnEnable () {
		managers.Add (this);
	}

	void OnDisable () {
		managers.Remove (this);
		clear ();
	}

	// The selection is dropped when edit mode ends, when the edit layers change (another floor)
	// or when the selected object was destroyed.
	void Update () {
		if (!isEdit () || EditableLayers.isDirt () || ((object)select != null && select == null)) {
			clear ();
		}
	}

	public TileObject getSelect () {
		return select;
	}

	public void createUIObject (TileObject o) {
		if (o.UIObjects == null || o.UIObjects.Length != o.UIPoints.Length) {
			o.UIObjects = new TileObjectUI[o.UIPoints.Length];
		}

		for (int k = 0; k < o.UIPoints.Length; k++) {
			if (k >= o.UIactive.Length || !o.UIactive [k])
				continue;

			if (o.UIObjects [k] != null) {
				Destroy (o.UIObjects [k].gameObject);
			}

			TileObjectUI ui = Instantiate (UIObject);
			ui.transform.SetParent (UIParent, false);
			ui.o = o;
			ui.gameObject.SetActive (true);
			o.UIObjects [k] = ui;
		}
	}

	bool isEdit () {
		Map m = Globals.maps.getActual ();
		return ShipScreenManager.isEdit || (m != null && m == Globals.maps.myMap);
	}

	Vector2 toWorld (Vector2 screen) {
		return Camera.main.ScreenToWorldPoint (screen);
	}

	public void OnPointerClick (PointerEventData data) {
		Vector2 p = toWorld (data.position);

		if (isEdit () && place != null) {
			placeNow ();
			return;
		}

		Collider2D c = Physics2D.OverlapPoint (p);
		if (c != null) {
			c.gameObject.SendMessage ("OnClick", SendMessageOptions.DontRequireReceiver);
			return;
		}

		if (!isEdit ())
			return;

		TileObject o = objectAt (p);
		if (o == null || !o.canSelect) {
			deselect ();
		} else if (o == select) {
			if (o.canRotate ()) {
				o.map.rotateObject (o);
				values.rotateSound.Play ();
			}
		} else {
			selectObject (o);
		}
	}

	public void OnBeginDrag (PointerEventData data) {
		drag = null;
		if (isEdit ()) {
			Vector2 p = toWorld (data.position);
			if (place != null && onObject (place, p)) {
				drag = place;
			} else if (select != null && select.canMove && onObject (select, p)) {
				drag = select;
			}
		}

		if (drag != null) {
			// The tile under the pointer keeps its offset from the object's origin tile.
			int i, j;
			drag.map.tileMap.pointToTile (toWorld (data.position), out i, out j);
			dragI = i - drag.i;
			dragJ = j - drag.j;
		} else {
			MainCamera.drag (data.delta);
		}
	}

	public void OnDrag (PointerEventData data) {
		if (drag == null) {
			MainCamera.drag (data.delta);
			return;
		}

		int i, j;
		drag.map.tileMap.pointToTile (toWorld (data.position), out i, out j);
		i -= dragI;
		j -= dragJ;

		if (drag == place) {
			showPlace (i, j);
			return;
		}

		if (i != drag.i || j != drag.j) {
			drag.map.moveObject (drag, i, j);
		}
		drag.setColor (drag.i == i && drag.j == j ? values.itemDragValidColor : values.itemDragInvalidColor);
	}

	public void OnEndDrag (PointerEventData data) {
		if (drag != null && drag == select) {
			drag.setColor (values.objectSelectColor);
			values.placeSound.Play ();
		}
		drag = null;
	}

	public void OnScroll (PointerEventData data) {
		MainCamera.scroll (data.scrollDelta);
	}

	// The object of the edit layers on the tile under p, top layer first.
	TileObject objectAt (Vector2 p) {
		EditableLayer[] layers = EditableLayers.get ();
		for (int l = layers.Length - 1; l >= 0; l--) {
			if (layers [l] == null)
				continue;

			MapLayer ml = layers [l].GetComponent<MapLayer> ();
			int i, j;
			ml.tileMap.pointToTile (p, out i, out j);
			TileObject o = ml.getObject (i, j);
			if (o != null)
				return o;
		}
		return null;
	}

	bool onObject (TileObject o, Vector2 p) {
		int i, j;
		o.map.tileMap.pointToTile (p, out i, out j);
		i -= o.i;
		j -= o.j;
		return i >= 0 && i < o.lines && j >= 0 && j < o.cols && o.getSpace (i, j);
	}

	List<TileObject> editObjects () {
		List<TileObject> list = new List<TileObject> ();
		foreach (EditableLayer l in EditableLayers.get ()) {
			if (l == null)
				continue;

			MapLayer ml = l.GetComponent<MapLayer> ();
			if (ml.getObjects () != null) {
				list.AddRange (ml.getObjects ());
			} else {
				foreach (TileObject o in ml.map) {
					if (o != null && !list.Contains (o))
						list.Add (o);
				}
			}
		}
		return list;
	}

	void selectObject (TileObject o) {
		deselect ();
		select = o;
		foreach (TileObject t in editObjects ()) {
			if (t != o) {
				t.setAlpha (values.othersObjectsAlpha);
				faded.Add (t);
			}
		}
		o.setColor (values.objectSelectColor);
	}

	void deselect () {
		if (select != null) {
			select.setColor (values.objectNormalColor);
		}
		foreach (TileObject t in faded) {
			if (t != null)
				t.setAlpha (1f);
		}
		faded.Clear ();
		select = null;
	}

	void clear () {
		dropPlace ();
		if ((object)select != null || faded.Count > 0) {
			deselect ();
		}
	}

	// A copy of the item's prefab waits at the tile under the view's centre until a tap places it;
	// placing starts and ends only while one is owned.
	public void startPlace (string itemName) {
		dropPlace ();
		deselect ();

		ItemAttrs attrs = ItemsAttrs.get (itemName);
		EditableLayer layer = EditableLayers.get () [attrs.layer];
		if (layer == null || attrs.count <= 0)
			return;

		MapLayer ml = layer.GetComponent<MapLayer> ();
		placePrefab = attrs.o.gameObject.GetComponent<TileObject> ();
		place = Instantiate (attrs.o.gameObject).GetComponent<TileObject> ();
		place.name = itemName;
		place.map = ml;
		place.transform.SetParent (ml.transform, true);
		place.gameObject.SetActive (true);
		place.updateSprite ();

		int i, j;
		ml.tileMap.pointToTile (MainCamera.get ().transform.position, out i, out j);
		showPlace (i - place.lines / 2, j - place.cols / 2);
	}

	void showPlace (int i, int j) {
		place.i = i;
		place.j = j;
		place.moveNow (place.tileToWorld (i, j) + (place.centerOrigin ? (Vector3)(TileSize.width * place.cols * 0.5f + TileSize.height * place.lines * 0.5f) : Vector3.zero));
		place.setColor (place.map.validObject (place, i, j, place.rotation) ? values.itemDragValidColor : values.itemDragInvalidColor);
	}

	void placeNow () {
		MapLayer ml = place.map;
		if (!ml.validObject (place, place.i, place.j, place.rotation))
			return;

		TileObject o = place;
		place = null;
		ml.placeObject (o, o.i, o.j, o.rotation, placePrefab);
		ItemsAttrs.get (o.name).count--;
		values.placeSound.Play ();
		selectObject (o);
	}

	void dropPlace () {
		if (place != null) {
			Destroy (place.gameObject);
		}
		place = null;
	}

	public void removeSelect () {
		if (select == null)
			return;

		TileObject o = select;
		deselect ();
		o.remove ();
	}
}
