/*
 * Maps world points to tile indices and back using the TileSize.height (i) and TileSize.width (j)
 * axis vectors, measured from the origin object. It also checks bounds and waits until every child
 * MapLayer reports loaded. When dirty is set, LateUpdate rebuilds the sprite draw order across all
 * layers once.
 */
using UnityEngine;
using System.Collections.Generic;

public class TileMap : MonoBehaviour
{
	public int lines;
	public int cols;
	public GameObject origin;
	public MapLayer[] layers;
	[System.NonSerialized]
	public MapLayer[] ls;
	
	public bool multLayerOrder;
	public string spriteLayer;
	public int layerOffset;
	
	[System.NonSerialized]
	public bool dirty;
	
	public
	void
	pointToTile(Vector2 p,out int i,out int j) {
		Vector2 rp=p-(Vector2)origin.transform.position;
		float det=TileSize.width.x*TileSize.height.y-TileSize.width.y*TileSize.height.x;
		// This solves rp = i*height + j*width by Cramer's rule, and flooring picks the tile whose
		// corner lies below the point; for example, with width=(1,0) and height=(0,1), det=1, so
		// the point (2.7,1.2) gives j=2 and i=1.
		j=Mathf.FloorToInt((rp.x*TileSize.height.y-rp.y*TileSize.height.x)/det);
		i=Mathf.FloorToInt((rp.x*TileSize.width.y-rp.y*TileSize.width.x)/-det);
	}
	
	public
	void
	pointToTileRound(Vector2 p,out int i,out int j) {
		Vector2 rp=p-(Vector2)origin.transform.position;
		float det=TileSize.width.x*TileSize.height.y-TileSize.width.y*TileSize.height.x;
		// Rounding picks the nearest tile corner instead of the containing tile.
		j=Mathf.RoundToInt((rp.x*TileSize.height.y-rp.y*TileSize.height.x)/det);
		i=Mathf.RoundToInt((rp.x*TileSize.width.y-rp.y*TileSize.width.x)/-det);
	}
	
	public
	Vector2
	tileToPoint(int i,int j) {
		return (Vector2)origin.transform.position+TileSize.height*i+TileSize.width*j;
	}
	
	public
	Vector2
	tileToOffset(int i,int j) {
		return TileSize.height*i+TileSize.width*j;
	}
	
	public
	bool
	validTile(int i,int j) {
		return i>=0&&i<lines&&j>=0&&j<cols;
	}
	
	public
	Bounds
	getBounds() {
		// The corners use lines and cols, one past the last index, so the box covers the far edges
		// of the last tiles.
		Bounds b=new Bounds((Vector3)tileToPoint(0,0),Vector3.zero);
		b.Encapsulate((Vector3)tileToPoint(lines,0));
		b.Encapsulate((Vector3)tileToPoint(0,cols));
		b.Encapsulate((Vector3)tileToPoint(lines,cols));
		return b;
	}
	
	public
	bool
	loaded() {
		// The child layer list is cached on the first call, so layers added later are not checked.
		if(ls==null) ls=GetComponentsInChildren<MapLayer>();
		for(int l=0;l<ls.Length;l++) {
			if(!ls[l].loaded()) return false;
		}
		return true;
	}
	
	private
	void
	updateDrawOrder() {
	//Try to always draw higher objects first otherwise draw order must be computed
		bool[,,] drawn=new bool[layers.Length,lines,cols];
		int numObjects=0;
		for(int l=0;l<layers.Length;l++) {
			MapLayer ml=layers[l];
			List<TileObject> objects=ml.getObjects();
			if(objects!=null) numObjects+=objects.Count;
		}
		int count=0;
		int steps=0;
		// Each pass gives the next order number to the first object, in layer order, that has no
		// undrawn neighbour diagonally above any tile it occupies; then the scan starts again from
		// layer 0.
		do {
			bool done=false;
			for(int l=0;l<layers.Length;l++) {
			 //Draw next layer
				MapLayer ml=layers[l];
				List<TileObject> objects=ml.getObjects();
				if(objects!=null) {
					for(int oo=0;oo<objects.Count;oo++) {
						if(drawn[l,objects[oo].i,objects[oo].j]) continue;
						bool waitForHigher=false;
						for(int i=objects[oo].i;i<objects[oo].i+objects[oo].lines;i++) {
							for(int j=objects[oo].j;j<objects[oo].j+objects[oo].cols;j++) {
								if(objects[oo].getSpace(i-objects[oo].i,j-objects[oo].j)) {
								 //Ignore space in front if used also by the same object
									TileObject ignored=null;
									for(int ll=l+1;ll<layers.Length;ll++) {
										MapLayer ml2=layers[ll];
										TileObject o=ml2.getObject(i,j);
										// A different object on this tile in a higher layer is
										// excluded from the wait check; if several exist, the last
										// one found is used.
										if(o!=null&&o!=objects[oo]) ignored=o;
									}
								 //Search for unordered object above
									for(int ii=0;ii<objects[oo].height+1;ii++) {
										for(int l2=0;l2<layers.Length;l2++) {
											MapLayer ml2=layers[l2];
											// For ii=0 at tile (2,3), the tiles tested are (3,3),
											// (3,2) and (2,2), and each further ii steps one more
											// diagonal out.
											TileObject o=ml2.getObject(i+ii+1,j-ii);
											if(o!=null&&o!=ignored&&o!=objects[oo]&&!drawn[l2,o.i,o.j]) { waitForHigher=true; break; }
											o=ml2.getObject(i+ii+1,j-ii-1);
											if(o!=null&&o!=ignored&&o!=objects[oo]&&!drawn[l2,o.i,o.j]) { waitForHigher=true; break; }
											o=ml2.getObject(i+ii,j-ii-1);
											if(o!=null&&o!=ignored&&o!=objects[oo]&&!drawn[l2,o.i,o.j]) { waitForHigher=true; break; }
										}
										if(waitForHigher) break;
									}
									if(waitForHigher) break;
								}
								if(waitForHigher) break;
							}
							if(waitForHigher) break;
						}
					 //Draw this one
						if(!waitForHigher) {
							drawn[l,objects[oo].i,objects[oo].j]=true;
							objects[oo].setDrawOrder(SortingLayer.NameToID(spriteLayer),layerOffset,count++);
							done=true;
							break;
						}
					}
				}
				if(done) break;
			}
			// The loop stops once every counted object has an order, or after 1000 passes.
			if(count>=numObjects) break;
		} while(steps++<999);
		if(steps>=999) print("draw order problem");
	}

  void LateUpdate() {
    // Draw order is recomputed at most once per frame, and only after something set dirty.
    if(!dirty) return;
    updateDrawOrder();
    dirty=false;
  }
}
