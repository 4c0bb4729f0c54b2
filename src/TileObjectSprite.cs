using UnityEngine;


public class TileObjectSprite : MonoBehaviour

{
    public bool lockMaterial;
    public bool lockOrder;
	
	void Start (){
	}
	
	// Update is called once per frame
	void Update (){
	}
}
