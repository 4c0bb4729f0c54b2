/*
 * When enabled, puts the baked day and night textures into _Tex and _LightTex on its material. It
 * does nothing when no bake data is set.
 */
using UnityEngine;

public class ShipRender : MonoBehaviour
{

	[HideInInspector]
	public BakeShipData bakeData;


	void OnEnable()
	{

		if(bakeData == null) {

			return;
		}

		Renderer rend = GetComponent<Renderer>();

		rend.material.SetTexture ("_Tex", bakeData.dayTex);

		rend.material.SetTexture ("_LightTex", bakeData.nightTex);

	}


}
