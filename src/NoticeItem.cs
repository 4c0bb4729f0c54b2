/*
 * One notice that starts its End animation once more than fadeDelay seconds have passed since
 * Start, then destroys itself after End has played through.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoticeItem : MonoBehaviour {

	public Image image;
	public Text quantity;
	public float fadeDelay;

	private float startTime;

	public void build(Sprite s, int n) {
		image.sprite = s;
		quantity.text = n.ToString();
	}

	void Start() {
		startTime = Time.time;
	}

	void Update () {
		Animator a = GetComponent<Animator>();
		if (Time.time - startTime > fadeDelay) {
			if (!a.GetCurrentAnimatorStateInfo(0).IsName("End")) {
				GetComponent<Animator>().Play("End");
			}
		}
		if (a.GetCurrentAnimatorStateInfo(0).IsName("End")) {
			// normalizedTime reaches 1 when the first pass of End finishes.
			if (a.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1) {
				Destroy(gameObject);
			}
		}
	}
}
