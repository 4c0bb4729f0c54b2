using UnityEngine;

public class Trophy : MonoBehaviour {


	public int i;



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		SpriteRenderer sprite = GetComponent<SpriteRenderer> ();

		if (sprite.enabled != TrophyManager.isActive (i)) {

			sprite.sprite = TrophyManager.getSprite (i);

			sprite.enabled = TrophyManager.isActive (i);
		}
	}
}
