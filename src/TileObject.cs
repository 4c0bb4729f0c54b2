/*
 * A grid object is drawn through one of several variants, each with its own renderer and occupancy
 * mask, and rotation selects which one is shown. The layer reads getSpace to learn which cells the
 * object covers, sets i, j and rotation through its own methods, and calls updateAutoTile and
 * setDrawOrder after changes. Colour, material and alpha are pushed to every variant's renderer so
 * that switching variants keeps the look. Floating UI markers are created through Manager and
 * follow anchor points in screen space.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public struct ObjectRotation
{
	public TileRenderer o;
	public bool[] space;
}

public class TileObject : MonoBehaviour {


	public string name;
	[System.NonSerialized] public MapLayer map;
	public Vector3 originPos;

	//UI
	public int height = 1;

	public bool[] UIactive;
	public Transform[] UIPoints;
	[System.NonSerialized]public TileObjectUI[] UIObjects;

	public ObjectRotation[] rotations = new ObjectRotation[4];
	[System.NonSerialized] public int i;
	[System.NonSerialized] public int j;
	public int lines;
	public int cols;

	[System.NonSerialized] public int rotation;

	public int priority;
	public bool centerOrigin;

	public bool isGround;
	public int overGround;
	public int blockMask;

	public bool canSelect = true;
	public bool canMove = true;
	public bool canChangeColor = true;
	public bool canSave = true;

	public Material material;

	public TileObject original;

	public bool auto;

	[System.NonSerialized] public TileObject over;

	Color baseColor = Color.white;
	Color color = Color.clear;
	float border;

	Manager manager;

	Vector3 moveTo;

	[System.NonSerialized] public TileObject prefab;

	Vector3[] lastPos;

	public void hide()
	{
		for (int i = 0; i < rotations.Length; i++)
		{
			rotations [i].o.hide();
		}
	}

	public void show()
	{
		rotations[rotation].o.show();
	}

	/// <summary>
	/// When the Manager instance changes, the object requests markers from it, or destroys them if
	/// there is none, and then repositions the markers every frame.
	/// </summary>
	void Update()
	{
		if (manager != Manager.get()) {
			manager = Manager.get ();
			if (UIPoints.Length > 0) {
				if (manager != null) {
					manager.createUIObject (this);
				} else {
					destroyUI ();
				}
			}
		}

		updateUI ();
	}

	void FixedUpdate()
	{
		
	}
		
	/// <summary>
	/// A marker without an anchor gets a child transform at the right edge of the current variant's
	/// combined sprite bounds. The marker then tracks that anchor's screen position through
	/// Camera.main.
	/// </summary>
	public void updateUI()
	{
		if (UIObjects != null) {
			for (int i = 0; i < UIObjects.Length; i++) {
				if (UIObjects [i] != null) {
					if (i >= UIPoints.Length || UIPoints [i] == null) {
						if (i >= UIPoints.Length) {
							System.Array.Resize<Transform> (ref UIPoints, i + 1);
						}

						List<Renderer> r = rotations [rotation].o.getSprites ();

						// A negative-infinite size makes the first Encapsulate adopt that
						// renderer's bounds.
						Bounds b = new Bounds (Vector3.zero, Vector3.one * Mathf.NegativeInfinity);
						foreach (Renderer ri in r)
						{
							b.Encapsulate (ri.bounds);
						}

						UIPoints [i] = new GameObject("UIPoint").transform;
						UIPoints[i].transform.SetParent (transform, false);
						UIPoints[i].transform.position = b.center + b.extents.x * Vector3.right;
					}

					UIObjects [i].transform.position = Camera.main.WorldToScreenPoint (UIPoints [i].transform.position);
				}
			}
		}
	}

	/// <summary>
	/// The space array is a flattened lines by cols grid stored row by row, shared in width by all
	/// variants. With cols 3, cell (1, 2) is index 5.
	/// </summary>
	public bool getSpace(int i, int j)
	{
		return rotations [rotation].space [i * cols + j];
	}

	public bool getSpace(int i, int j, int r)
	{
		return rotations [r].space [i * cols + j];
	}

	/// <summary>
	/// Picks a variant from the four neighbours, where up is i + 1 and down is i - 1. Ground
	/// objects count any neighbour; other objects count only neighbours with the same name. Each
	/// pattern maps to one index: up and right alone gives 8, and no neighbours gives 0. An index
	/// past the end of rotations falls back to 0.
	/// </summary>
	public void updateAutoTile()
	{
		if (auto) {
			bool up, left, right, down;

			rotation = 0;
			up = map.getObject (i + 1, j) != null && (isGround || map.getObject (i + 1, j).name.Equals(name));
			left = map.getObject (i, j - 1) != null && (isGround || map.getObject (i, j - 1).name.Equals(name));
			right = map.getObject (i, j + 1) != null && (isGround || map.getObject (i, j + 1).name.Equals(name));
			down = map.getObject (i - 1, j) != null && (isGround || map.getObject (i - 1, j).name.Equals(name));

			if (!up && down && right && left) {
				rotation = 3;
			}

			if (!left && right && up && down) {
				rotation = 4;
			}

			if (!right && left && up && down) {
				rotation = 2;
			}

			if (!down && up && right && left) {
				rotation = 1;
			}

			if (up && left && !right && !down) {
				rotation = 5;
			}

			if (!up && left && !right && down) {
				rotation = 6;
			}

			if (!up && !left && right && down) {
				rotation = 7;
			}

			if (up && !left && right && !down) {
				rotation = 8;
			}

			if (up && down && !right && !left) {
				rotation = 9;
			}
				
			if (!up && !down && right && left) {
				rotation = 10;
			}

			if (up && !down && !right && !left) {
				rotation = 11;
			}

			if (!up && down && !right && !left) {
				rotation = 12;
			}

			if (!up && !down && right && !left) {
				rotation = 13;
			}

			if (!up && !down && !right && left) {
				rotation = 14;
			}

			if (up && down && right && left) {
				rotation = 15;
			}

			if (rotation >= rotations.Length)
				rotation = 0;

			updateSprite ();
		}
	}

	public void updateSprite()
	{
		for (int i = 0; i < rotations.Length; i++) {
			rotations [i].o.hide ();
		}

		rotations [rotation].o.show ();
	}

	public void rotate()
	{
		rotation = (rotation + 1) % rotations.Length;

		updateSprite ();
	}

	/// <summary>
	/// Auto objects choose their own variant, so manual rotation is refused for them.
	/// </summary>
	public bool canRotate()
	{
		return rotations.Length > 1 && !auto;
	}

	/// <summary>
	/// Every variant gets the same order, so a later variant switch keeps the depth.
	/// </summary>
	public void setDrawOrder(int baseLayer, int layerOffset, int layer)
	{
		for (int i = 0; i < rotations.Length; i++) {
			rotations [i].o.setLayer (baseLayer, layerOffset, layer);
		}
	}

	public bool pointInside(Vector2 p)
	{
		return rotations [rotation].o.pointInside(p, true);
	}

	public void setAlpha(float a)
	{
		for (int i = 0; i < rotations.Length; i++) {
			rotations [i].o.setAlpha (a);
		}
	}

	public void setColor(Color c)
	{
		color = c;
		updateColor ();
	}

	public void setBorder(float b)
	{
		border = b;
		updateColor ();
	}

	public Color getBaseColor()
	{
		return baseColor;
	}

	public void setBaseColor(Color c)
	{
		baseColor = c;
		updateColor ();
	}

	public void updateMaterial()
	{
		for (int i = 0; i < rotations.Length; i++) {
			rotations [i].o.setMaterial (material);
		}
	}

	/// <summary>
	/// The base colour is applied only when canChangeColor is set; the overlay colour and border
	/// are always applied.
	/// </summary>
	void updateColor()
	{
		for (int i = 0; i < rotations.Length; i++) {
			if (canChangeColor)
				rotations [i].o.setColor (baseColor);

			rotations [i].o.setOverColor (color);
			rotations [i].o.setBorder (border);
		}
	}

	/// <summary>
	/// Returns one unit to the item count for this name, then leaves the layer and destroys itself.
	/// The layer's remove also takes down anything standing on it.
	/// </summary>
	public void remove()
	{
		ItemAttrs attrs = ItemsAttrs.get (name);
		if (attrs != null) {
			attrs.count++;
		}
		map.removeObject (this);

		Destroy (gameObject);
	}

	/// <summary>
	/// Subtracting originPos puts the object's origin point on the tile's point, rather than its
	/// pivot.
	/// </summary>
	public Vector3 tileToWorld(int i, int j)
	{
		return (Vector3)map.tileMap.tileToPoint (i, j) - originPos;
	}

	public Vector3 getOriginPos()
	{
		return transform.TransformPoint (originPos);
	}

	public bool loaded()
	{
		for (int i = 0; i < rotations.Length; i++) {
			if (!rotations [i].o.loaded ())
				return false;
		}
		return true;	
	}

	void OnDestroy()
	{
		destroyUI ();
	}

	/// <summary>
	/// Only markers whose all flag is set are destroyed.
	/// </summary>
	void destroyUI()
	{
		if (UIObjects != null) {
			for (int i = 0; i < UIObjects.Length; i++) {
				if (UIObjects [i] != null && UIObjects [i].all) {
					Destroy (UIObjects [i].gameObject);
				}
			}
		}
	}

	public void moveNow(Vector3 pos)
	{
		transform.position = pos;
	}

	public void move(Vector3 pos)
	{
		transform.position = pos;
	}
}
