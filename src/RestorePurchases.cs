/*
 * Shows the restore button only on iPhone builds.
 */
using UnityEngine;

public class RestorePurchases : MonoBehaviour {

    public GameObject button;

    void OnEnable()
    {
        button.SetActive(Application.platform == RuntimePlatform.IPhonePlayer);
    }

	public void Press()
    {
        // A false result from the shop shows the restore_purchase message.
        if(!ShopController.instance.RestorePurchases())
        {
            MsgManager.show(TextLang.get("restore_purchase"));
        }
    }
}
