/*
 * A clickable pickup on the tile layer. It grants its reward through ContainerManager, then
 * removes itself from its layer and is destroyed.
 */
using UnityEngine;

public class Container : MonoBehaviour 
{
	[HideInInspector]
	public MissionRewardAttr reward;

	private void Update()
	{

	}

	public void OnClick()
	{
		ContainerManager.collected (this);

		TileMapLayer t = (TileMapLayer)GetComponent<TileObject>().map;
		t.removeObject(GetComponent<TileObject>());
		Destroy (gameObject);
	}
}
