using UnityEngine;

public class HideInEdit : MonoBehaviour {


	void OnEnable () {

		if (ShipScreenManager.isEdit) {
		
			gameObject.SetActive (false);
		}

	}


	// Update is called once per frame
	void Update () {
	
	}
}
