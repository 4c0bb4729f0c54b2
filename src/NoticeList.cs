/*
 * Adds notices under this object when a fish's quantity rises, and on request for an item. Update
 * checks only every third frame, comparing against quantities stored at Start or at the previous
 * check.
 */
using UnityEngine;

public class NoticeList : MonoBehaviour {

	public static NoticeList instance;

	public NoticeItem noticeBase;
	public int maxChilds;

	int[] lastQuantity;

	static int delay = 3;
	int delayIteration;

	void Awake() {
		instance = this;
	}

	void Start () {
		lastQuantity = new int[FishsAttrs.attrs.fishsAttrs.Length];
		for (int i = 0; i < FishsAttrs.attrs.fishsAttrs.Length; i++) {
			lastQuantity[i] = FishsAttrs.attrs.fishsAttrs[i].quantity;
		}
	}
	
	void Update () {
		// Post-increment means counter values 0, 3, 6 and so on run the check and all other frames
		// return.
		if (delayIteration++%delay != 0) {
			return;
		}
		for (int i = 0; i < FishsAttrs.attrs.fishsAttrs.Length; i++) {
			if (FishsAttrs.attrs.fishsAttrs[i].quantity > lastQuantity[i]) {
				notice(FishsAttrs.attrs.fishsAttrs[i].sprite,
					FishsAttrs.attrs.fishsAttrs[i].quantity);
			}
			// Stored even when it falls, so a later rise is measured from the lower count.
			lastQuantity[i] = FishsAttrs.attrs.fishsAttrs[i].quantity;
		}
	}

	public void noticeItem(string name) {
		ItemAttrs attr = ItemsAttrs.get(name);
		notice(attr.spriteUI, attr.count);
	}

	public void notice(Sprite s, int q) {
		NoticeItem item = Instantiate<NoticeItem>(noticeBase).GetComponent<NoticeItem>();
		item.transform.SetParent(transform, true);
		item.gameObject.SetActive(true);
		item.build(s, q);
		// Past maxChilds+1 children, the child at index 1 is removed at once and index 0 stays.
		if (transform.childCount > (maxChilds+1)) {
			DestroyImmediate(transform.GetChild(1).gameObject);
		}
	}
}
