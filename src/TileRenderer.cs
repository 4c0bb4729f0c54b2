using UnityEngine;
using System.Collections.Generic;

// One rotation variant of a TileObject: the sprites in its children. Sprites marked by TileObjectSprite
// keep their own order (lockOrder) or material (lockMaterial).
public class TileRenderer : MonoBehaviour {

	private List<Renderer> sprites;

	public void hide () {
		gameObject.SetActive (false);
	}

	public void show () {
		gameObject.SetActive (true);
	}

	public List<Renderer> getSprites () {
		if (sprites == null) {
			sprites = new List<Renderer> (GetComponentsInChildren<SpriteRenderer> (true));
		}
		return sprites;
	}

	// Every sprite of the variant gets the object's one order step (the layers count one step an object).
	public void setLayer (int sortingLayerId, int layerOffset, int layer) {
		foreach (Renderer r in getSprites ()) {
			r.sortingLayerID = sortingLayerId;
			if (!lockOrder (r)) {
				r.sortingOrder = layerOffset + layer;
			}
		}
	}

	// onlyShown: only the sprites shown now (active and enabled) count.
	public bool pointInside (Vector2 p, bool onlyShown) {
		foreach (Renderer r in getSprites ()) {
			if (onlyShown && (!r.enabled || !r.gameObject.activeInHierarchy)) {
				continue;
			}
			Bounds b = r.bounds;
			if (p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y) {
				return true;
			}
		}
		return false;
	}

	public void setAlpha (float a) {
		foreach (Renderer r in getSprites ()) {
			SpriteRenderer s = (SpriteRenderer)r;
			Color c = s.color;
			c.a = a;
			s.color = c;
		}
	}

	public void setMaterial (Material m) {
		foreach (Renderer r in getSprites ()) {
			if (!lockMaterial (r)) {
				r.material = m;
			}
		}
	}

	// The sprites keep their alpha (setAlpha).
	public void setColor (Color c) {
		foreach (Renderer r in getSprites ()) {
			SpriteRenderer s = (SpriteRenderer)r;
			Color n = c;
			n.a = s.color.a;
			s.color = n;
		}
	}

	public void setOverColor (Color c) {
		foreach (Renderer r in getSprites ()) {
			if (!lockMaterial (r)) {
				r.material.SetColor ("_OverColor", c);
			}
		}
	}

	public void setBorder (float b) {
		foreach (Renderer r in getSprites ()) {
			if (!lockMaterial (r)) {
				r.material.SetFloat ("_Border", b);
			}
		}
	}

	// The sprites are there at once here (no sprite is loaded later).
	public bool loaded () {
		return true;
	}

	bool lockOrder (Renderer r) {
		TileObjectSprite s = r.GetComponent<TileObjectSprite> ();
		return s != null && s.lockOrder;
	}

	bool lockMaterial (Renderer r) {
		TileObjectSprite s = r.GetComponent<TileObjectSprite> ();
		return s != null && s.lockMaterial;
	}
}
