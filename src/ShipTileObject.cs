/*
 * On enable, sets up the map tile for ship slot i. It takes the origin offset from that slot's
 * ship attributes, puts the slot's baked day and night textures on the material, and uses the
 * baked UI sprite.
 */
using UnityEngine;

public class ShipTileObject : MonoBehaviour {


	[System.NonSerialized]
	public int i;
	public SpriteRenderer sprite;

	// Use this for initialization
	public void OnEnable () {

		TileObject tile = GetComponent<TileObject> ();

		tile.originPos = ShipsAttrs.attrs.shipsAttrs [Globals.ships.actualShip [i]].originOffset;

		sprite.material.SetTexture ("_Tex", Globals.ships.bakeData [i].dayTex);

		sprite.material.SetTexture ("_LightTex", Globals.ships.bakeData [i].nightTex);
		
		sprite.sprite = ItemsAttrs.get (tile.name).spriteUI;
	}
	


}
