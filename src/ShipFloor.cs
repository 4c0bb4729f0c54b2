using UnityEngine;

public class ShipFloor : MonoBehaviour {

	public GameObject baseSprite;

	public bool showBase = true;

	// Use this for initialization
	void Start () {
	
	}
	

	public void showAll () {
	
		baseSprite.SetActive (showBase);
	}

	public void showInEdit () {

		baseSprite.SetActive (true);
	}

	// Update is called once per frame
	void Update () {
	
	}

	public bool loaded () {
	
		return GetComponent<TileMap> ().loaded ();
	}

}
