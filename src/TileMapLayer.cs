/*
 * Keeps one layer of the tile grid: a cell array pointing at the object that covers each cell, and
 * a list of the placed objects. Placing, moving and rotating first test validObject against this
 * layer and the other layers in tileMap; then remove and add rewrite the cells and link ground
 * objects to whatever stands on them. Every change calls updateMap, and LateUpdate recomputes
 * sorting once per frame. After a change, all objects refresh their auto-tiling so neighbours pick
 * matching variants.
 */
using UnityEngine;
using System.Collections.Generic;

public class TileMapLayer : MapLayer {

	private bool dirty;

	private int[,] priority;

	private List<TileObject> objects = new List<TileObject> ();
	private List<TileObject> toRemove = new List<TileObject> ();

	void Awake()
	{
		map = new TileObject[tileMap.lines,tileMap.cols];
		priority = new int[tileMap.lines,tileMap.cols];
		updateMap ();
	}

	/// <summary>
	/// When layers share one ordering (multLayerOrder), the flag is raised on tileMap instead of on
	/// this layer.
	/// </summary>
	void updateMap()
	{
		if (tileMap.multLayerOrder) {
			tileMap.dirty = true;
		} else {
			dirty = true;
		}
	}

	void LateUpdate()
	{
		if (!dirty)
			return;

		updateDrawOrder ();

		dirty = false;
	}
		
	/// <summary>
	/// Builds the order one object per pass. Each pass takes the first undrawn object that has no
	/// undrawn neighbour behind any of its occupied cells, gives it the next sort index and
	/// restarts the scan. It stops once every object has an index or after 999 passes.
	/// </summary>
	void updateDrawOrder()
	{
		bool[,] drawn = new bool[tileMap.lines,tileMap.cols];
		int startLayer = 0;
		int numIter = 0;
		do {
			for (int o = 0; o < objects.Count; o++) {
				if (drawn [objects [o].i, objects [o].j])
					continue;

				bool block = false;
				for (int i = objects[o].i; i < objects[o].i + objects[o].lines && !block; i++)
				{
					for (int j = objects[o].j; j < objects[o].j + objects[o].cols; j++)
					{
						if (!objects [o].getSpace (i - objects [o].i, j - objects [o].j))
							continue;
						
						// For each of height + 1 diagonal steps, three cells must be drawn first.
						// For cell (2,5), k = 0 checks (3,5), (3,4) and (2,4), and k = 1 checks
						// (4,4), (4,3) and (3,3).
						for (int k = 0; k < objects [o].height + 1; k++) {
							TileObject o2 = getObject (i + k + 1, j - k);
							if (o2 != null && o2 != objects [o] && !drawn [o2.i, o2.j]) {
								block = true;
								break;
							}
							o2 = getObject (i + k + 1, j - k - 1);
							if (o2 != null && o2 != objects [o] && !drawn [o2.i, o2.j]) {
								block = true;
								break;
							}
							o2 = getObject (i + k, j - k - 1);
							if (o2 != null && o2 != objects [o] && !drawn [o2.i, o2.j]) {
								block = true;
								break;
							}
						}
						if (block)
							break;
					}
				}
				if (!block)
				{
					drawn [objects [o].i, objects [o].j] = true;
					objects [o].setDrawOrder (SortingLayer.NameToID (spriteLayer), layerOffset, startLayer);
					startLayer++;
					break;
				}
			}
			if (startLayer >= objects.Count)
				break;
		} while (numIter++ < 999);

		if (numIter >= 999)
			print ("draw order problem");
	}

	/// <summary>
	/// Clears only the cells that still point at this object, so cells another object has claimed
	/// stay untouched. The ground under it drops its link (over) to it; an object standing on this
	/// one (over) is removed and destroyed as well, unless removeOver is false.
	/// </summary>
	void remove(TileObject o, bool removeOver = true)
	{
		objects.Remove (o);
		MapLayer ground = o.overGround > 0 ? tileMap.layers [o.overGround - 1] : null;
		for (int i = o.i; i < o.i + o.lines; i++) {
			for (int j = o.j; j < o.j + o.cols; j++) {
				if (i < 0 || i >= tileMap.lines || j < 0 || j >= tileMap.cols)
					continue;

				if (o.getSpace (i - o.i, j - o.j) && map [i, j] == o) {
					map [i, j] = null;
					if (ground != null && ground.map [i, j] != null && ground.map [i, j].over == o)
						ground.map [i, j].over = null;
				}
			}
		}

		if (o.over != null && removeOver)
			o.over.remove ();
	}

	/// <summary>
	/// The first pass destroys every current occupant before the second pass writes the new object,
	/// so an evicted object's remove cannot clear the new claims. Under each claimed cell, the
	/// object on layer overGround - 1 gets over pointing here; overGround 0 links nothing.
	/// </summary>
	void add(TileObject o)
	{
		objects.Add (o);
		for (int i = o.i; i < o.i + o.lines; i++) {
			for (int j = o.j; j < o.j + o.cols; j++) {
				if (i < 0 || i >= tileMap.lines || j < 0 || j >= tileMap.cols)
					continue;

				if (o.getSpace (i - o.i, j - o.j)) {
					if (map [i, j] != null) {
						GameObject g = map [i, j].gameObject;
						remove (map [i, j]);
						Destroy (g);
					}

				}
			}
		}
		
		for (int i = o.i; i < o.i + o.lines; i++) {
			for (int j = o.j; j < o.j + o.cols; j++) {
				if (i < 0 || i >= tileMap.lines || j < 0 || j >= tileMap.cols)
					continue;

				if (o.getSpace (i - o.i, j - o.j)) {
					map [i, j] = o;

					for (int k = 0; k < tileMap.layers.Length; k++) {
						if (k == o.overGround - 1 && tileMap.layers[k] != null) {
							tileMap.layers [k].map [i, j].over = o;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Fails if an occupied cell is off the grid. It also fails if an object there on another layer
	/// has equal or higher priority and either blockMask has that layer's bit, or if layer
	/// overGround - 1 lacks a ground object. A same-layer occupant of equal or higher priority
	/// fails it too; a lower one passes and add destroys it.
	/// </summary>
	public override bool validObject(TileObject o, int i, int j, int rotation)
	{
		for (int x = i; x < i + o.lines; x++) {
			for (int y = j; y < j + o.cols; y++) {
				if (o.getSpace (x - i, y - j, rotation)) {
					if (x < 0 || x >= tileMap.lines || y < 0 || y >= tileMap.cols)
						return false;

					for (int k = 0; k < tileMap.layers.Length; k++) {
						if ((1 << k & o.blockMask) != 0 && tileMap.layers[k] != null && tileMap.layers [k].map [x, y] != null && o.priority <= tileMap.layers [k].map [x, y].priority)
							return false;

						if (tileMap.layers[k] != null && tileMap.layers [k].map [x, y] != null && (1 << k & tileMap.layers [k].map [x, y].blockMask) != 0 && o.priority <= tileMap.layers [k].map [x, y].priority)
							return false;

						if (k == o.overGround - 1 && tileMap.layers[k] != null) {
							if (tileMap.layers [k].map [x, y] == null || !tileMap.layers [k].map [x, y].isGround)
								return false;
						}
					}
						
					if (map [x, y] != null && o.priority <= map [x, y].priority)
						return false;
				}
			}
		}

		return true;
	}

	public override bool validObject(TileObject o)
	{
		return validObject (o, o.i, o.j, o.rotation);
	}

	public override bool objectInside(TileObject o, int i, int j, int rotation)
	{
		for (int x = i; x < i + o.lines; x++) {
			for (int y = j; y < j + o.cols; y++) {
				if (o.getSpace (x - i, y - j, rotation)) {
					if (x < 0 || x >= tileMap.lines || y < 0 || y >= tileMap.cols)
						return false;
				}
			}
		}

		return true;
	}

	public override bool objectInside(TileObject o)
	{
		return objectInside (o, o.i, o.j, o.rotation);
	}

	public override List<TileObject> getObjects()
	{
		return objects;
	}

	public override void removeObject(TileObject o)
	{
		if (o == null)
			return;

		remove (o);

		o.map = null;
		updateMap ();
		foreach (TileObject ot in objects) {
			ot.updateAutoTile ();
		}
	}

	public override void placeObject(TileObject o, int i, int j, int r, TileObject prefab = null)
	{

		if (!validObject (o, i, j, r) || o == null)
			return;

		o.prefab = prefab;
		o.map = this;

		o.transform.SetParent (gameObject.transform);
		o.gameObject.SetActive (true);

		o.updateMaterial ();

		setObject (o, i, j, r);

		add (o);

		foreach (TileObject ot in objects) {
			ot.updateAutoTile ();
		}
	}

	public override void moveObject(TileObject o, int i, int j)
	{
		if (o == null)
			return;

		// The object leaves the grid first so it cannot block its own target cells. If the move
		// fails, it is re-added at its old cell with what stands on it; else that is removed.
		remove (o, false);

		updateMap ();
		if (!validObject (o, i, j, o.rotation)) {
			add (o);
			updateMap ();
			return;
		}
		if (o.over != null)
			o.over.remove ();

		setObject (o, i, j, o.rotation, false);
			
		add (o);

		foreach (TileObject ot in objects) {
			ot.updateAutoTile ();
		}
	}

	/// <summary>
	/// When centerOrigin is set, the position is shifted by half the footprint in TileSize steps.
	/// For example, 2 cols by 4 lines adds width * 1 + height * 2.
	/// </summary>
	private void setObject(TileObject o, int i, int j, int r, bool now = true)
	{
		o.i = i;
		o.j = j;
		o.rotation = r;
			
		if (now) {
			o.moveNow (o.tileToWorld (i, j) + (o.centerOrigin ? (Vector3)(TileSize.width * o.cols * 0.5f + TileSize.height * o.lines * 0.5f) : Vector3.zero));
		} else {
			o.move (o.tileToWorld (i, j) + (o.centerOrigin ? (Vector3)(TileSize.width * o.cols * 0.5f + TileSize.height * o.lines * 0.5f) : Vector3.zero));
		}
		o.updateSprite();
		updateMap ();
	}

	/// <summary>
	/// Steps through the rotations, wrapping past the last, and keeps the first one that
	/// validObject accepts at the current cell.
	/// </summary>
	public override void rotateObject(TileObject o)
	{
		if (o == null)
			return;

		remove (o, false);
		updateMap ();

		do {
			o.rotate ();
		} while(!validObject (o));

		add (o);
		updateMap ();
	}
}
