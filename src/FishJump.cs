/*
 * A jumping fish that removes itself from its tile layer when its animation finishes, or starts a
 * catch of its fish when clicked.
 */
using UnityEngine;

public class FishJump : MonoBehaviour 
{
	public string fishName;
	public GameObject sprite;

	private void Start()
	{
	}

	private void Update()
	{
		Animator a = sprite.GetComponent <Animator> ();
		// normalizedTime reaches 1 once the current state of layer 0 has played through one time.
		if (a.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1.0f) 
		{
			TileMapLayer t = (TileMapLayer)GetComponent<TileObject>().map;
			t.removeObject(GetComponent<TileObject>());
			Destroy (gameObject);
		}
	}

	public void OnClick()
	{
		// No origin object is passed here, unlike boss catches.
		FishCatchManager.startCatch (fishName, null);
		TileMapLayer t = (TileMapLayer)GetComponent<TileObject>().map;
		t.removeObject(GetComponent<TileObject>());
		Destroy (gameObject);
	}
}
