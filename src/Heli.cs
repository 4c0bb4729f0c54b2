/*
 * Replaces the child sprite with one loaded asynchronously from Resources under Dynamic/ with the
 * same sprite name. loaded() reports true once that load has finished or while the object is
 * inactive. set subtracts the offset between origin and this object that was measured in Awake.
 */
using UnityEngine;

public class Heli : MonoBehaviour {
	public string name;
	public GameObject origin;
	Vector3 offset;
	ResourceRequest loading;
	SpriteRenderer sprite;
	bool isLoaded=true;

	void Awake(){
		offset=origin.transform.position-transform.position;

		sprite=GetComponentInChildren<SpriteRenderer>();
		if(sprite!=null){
			loading=Resources.LoadAsync<Sprite>("Dynamic/"+sprite.sprite.name);
		}
		isLoaded=false;
	}

	public void set (string layerName, int layer) {
		transform.localPosition-=offset;
		sprite.sortingOrder=layer;
		sprite.sortingLayerName=layerName;
	}

	public void Update(){
		isLoaded=true;
		if(loading!=null){
			if(loading.isDone){
				sprite.sprite=(Sprite)loading.asset;
				loading=null;
			}else{
				isLoaded=false;
			}
		}
	}

	public bool loaded(){
		return isLoaded||!gameObject.activeSelf;
	}
}
