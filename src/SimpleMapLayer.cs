/*
 * Keeps at most one TileObject per tile in a grid sized from tileMap. Placement and moves are
 * allowed only on in-bounds, empty tiles, and rotation and footprint are ignored. placeObject
 * attaches the object to this layer and sets its sprite order, then setObject moves it and records
 * it in the grid.
 */
using UnityEngine;

public class SimpleMapLayer : MapLayer
{
	
	void
	Awake() {
		// tileMap must already be assigned when Awake runs, since the grid is sized from its lines
		// and cols.
		map=new TileObject[tileMap.lines,tileMap.cols];
	}
	
	public override
	bool
	validObject(TileObject o,int i,int j,int rotation) {
		// Only the single target tile is checked, so the object's size and rotation have no effect
		// here.
		return canPlace(i,j);
	}
	
	public override
	bool
	validObject(TileObject o) {
		return canPlace(o.i,o.j);
	}
	
	public override
	bool
	objectInside(TileObject o,int i,int j,int rotation) {
		return tileMap.validTile(i,j);
	}
	
	public override
	bool
	objectInside(TileObject o) {
		return objectInside(o,o.i,o.j,o.rotation);
	}
	
	public override
	void
	removeObject(TileObject o) {
		if(o==null) return;
		o.map=null;
		// This clears the slot at the object's current i,j, so it must run before those indices
		// change.
		map[o.i,o.j]=null;
	}
	
	public
	bool
	canPlace(int i,int j) {
		return tileMap.validTile(i,j)&&map[i,j]==null;
	}
	
	public override
	void
	placeObject(TileObject o,int i,int j,int r, TileObject prefab=null) {
		if(o==null||!canPlace(i,j)) return;
		o.prefab=prefab;
		o.map=this;
		o.transform.SetParent(gameObject.transform);
		o.setDrawOrder(SortingLayer.NameToID(spriteLayer),layerOffset,0);
		o.gameObject.SetActive(true);
		o.updateMaterial();
		setObject(o,i,j,r);
	}
	
	void
	setObject(TileObject o,int i,int j,int r) {
		o.i=i;
		o.j=j;
		o.rotation=r;
		o.moveNow(o.tileToWorld(i,j));
		o.updateSprite();
		if(map[o.i,o.j]!=null) removeObject(map[o.i,o.j]);
		map[o.i,o.j]=o;
	}
	
	public override
	void
	moveObject(TileObject o,int i,int j) {
		if(o==null||!canPlace(i,j)) return;
		// removeObject nulls o.map, so it is set again before setObject writes the new tile.
		removeObject(o);
		o.map=this;
		setObject(o,i,j,o.rotation);
	}
	
	public override
	void
	rotateObject(TileObject o)
	{
		if (o == null)
			return;

		o.rotate();
	}

   
	void
	Update() {
	}
}
