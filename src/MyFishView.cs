/*
 * Builds the player's fish from its part sprites as UI images under one generated child, then
 * scales and centres that child to fit this rect. build creates images lazily and places each part
 * at its anchor on the body, and every part except skin grows the bounds b. Update rebuilds when
 * the static dirt flag is set and refits on every frame. Skin can sit inside a mask shaped like
 * the body and is ordered just above the body's colour layer.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MyFishView : MonoBehaviour {

	Bounds b;
	RectTransform child;

	Dictionary<FishPartType, Image> images = new Dictionary<FishPartType, Image>();
	Dictionary<FishPartType, Image> colorImages = new Dictionary<FishPartType, Image>();
	Dictionary<FishPartType, Mask> masks = new Dictionary<FishPartType, Mask>();

	Vector3[] cs = new Vector3[4];
	/// <summary>
	/// Static, so any code can set it to ask for a rebuild on the next Update.
	/// </summary>
	static public bool dirt = true;

	void OnEnable() {
		dirt = true;
		build();
	}
	
	// Update is called once per frame
	void Update () {

		if (dirt) {
			build();
			dirt = false;
		}

		Rect r = GetComponent<RectTransform>().rect;

		// A uniform scale fits the bounds on both axes; a 200x100 rect around 400x100 bounds gives
		// min(0.5, 1) = 0.5.
		float scale = Mathf.Min(r.width/b.size.x, r.height/b.size.y);
		// Shifting by the scaled centre puts the middle of the bounds on the anchor, which is the
		// rect's centre.
		child.anchoredPosition = -((Vector2)b.center) * scale;
		child.localScale = new Vector3(scale, scale, scale);

	}

	public void build() {
		if (child == null) {
			child = new GameObject("Transform").AddComponent<RectTransform>();
			child.SetParent(transform, false);
			child.localScale = Vector3.one;
			child.anchorMax = Vector2.one * 0.5f;
			child.anchorMin = Vector2.one * 0.5f;
			child.anchoredPosition = Vector2.zero;
		}

		// Negative infinite size makes the bounds empty, so the first Encapsulate sets it to that
		// point instead of growing it from the origin.
		b = new Bounds(Vector3.zero, -Vector3.one * float.PositiveInfinity);

		set(FishPartType.Dorsal);
		set(FishPartType.Body);
		set(FishPartType.Skin);
		set(FishPartType.Tail);
		set(FishPartType.Fin);
		set(FishPartType.Eye);

		// The skin goes right after the body's colour layer in sibling order so that it draws over
		// it; without a body colour sprite, creation order stands.
		if (colorImages.ContainsKey(FishPartType.Body)) {
			images[FishPartType.Skin].transform.SetSiblingIndex(colorImages[FishPartType.Body].transform.GetSiblingIndex()+1);
		}
	}

	void set(FishPartType t) {
		FishPart p = FishParts.instance.get(t);
		FishPart body = FishParts.instance.get(FishPartType.Body);
		// Body keeps its own transform, while Dorsal, Fin, Eye, Skin and Tail each use their
		// matching anchor on the body.
		Transform tPos = p.transform;
		switch (t) {
			case FishPartType.Dorsal:
				tPos = body.dorsalPos;
			break;
			case FishPartType.Fin:
				tPos = body.finPos;
			break;
			case FishPartType.Eye:
				tPos = body.eyePos;
			break;
			case FishPartType.Skin:
				tPos = body.skinPos;
			break;
			case FishPartType.Tail:
				tPos = body.tailPos;
			break;
		}
		// The colour layer is made only when first needed, and later it is hidden rather than
		// destroyed for parts without a colour sprite.
		if (!colorImages.ContainsKey(t) && p.colorSprite != null) {
			GameObject cImageObj = new GameObject(t.ToString());
			cImageObj.transform.SetParent(child, false);
			colorImages[t] = cImageObj.AddComponent<Image>();
			colorImages[t].rectTransform.localScale = Vector3.one;
		}
		if (!images.ContainsKey(t)) {
			GameObject imageObj = new GameObject(t.ToString());
			imageObj.transform.SetParent(child, false);
			images[t] = imageObj.AddComponent<Image>();
			images[t].rectTransform.localScale = Vector3.one;
		}
		// The skin image moves into a mask whose own graphic is hidden, so only the part inside
		// the body's mask shape shows; the mask sprite refreshes on every build.
		if (body.mask != null && t == FishPartType.Skin) {
			if (!masks.ContainsKey(t)) {
				GameObject maskObj = new GameObject("Mask");
				maskObj.transform.SetParent(child, false);
				maskObj.AddComponent<Image>();
				Mask m = maskObj.AddComponent<Mask>();
				m.showMaskGraphic = false;
				images[t].transform.SetParent(maskObj.transform, true);
				masks[t] = m;
			}
			masks[t].GetComponent<Image>().sprite = body.mask;
			setRect(p, masks[t].GetComponent<Image>(), tPos);
		}
		images[t].sprite = p.sprite;

		// With a colour sprite, the tint goes on that overlay instead of on the base image.
		Color c = p.canChangeColor ? FishParts.instance.getAttr(t).color : Color.white;
		if (p.colorSprite == null) {
			images[t].color = c;
			if (colorImages.ContainsKey(t)) colorImages[t].gameObject.SetActive(false);
		} else {
			colorImages[t].gameObject.SetActive(true);
			colorImages[t].sprite = p.colorSprite;
			colorImages[t].color = c;
		}


		setRect(p, images[t], tPos);
		if (colorImages.ContainsKey(t) && colorImages[t] != null) {
			setRect(p, colorImages[t], tPos);
		}
	}

	void setRect(FishPart p, Image i, Transform t) {
		// Anchor positions are in world units, so multiplying by pixels per unit gives UI pixels;
		// the pivot is normalised from the sprite's pixel pivot.
		i.rectTransform.anchoredPosition = (Vector2)t.localPosition*i.sprite.pixelsPerUnit;
		i.rectTransform.pivot = new Vector2(i.sprite.pivot.x/i.sprite.rect.width, i.sprite.pivot.y/i.sprite.rect.height);
		i.rectTransform.sizeDelta = i.sprite.rect.size;
		i.transform.localRotation = t.localRotation;
		i.transform.localScale = Vector3.one;
		// Skin is left out, so only the other parts decide the fit.
		if (p.type != FishPartType.Skin) {
			b.Encapsulate(getPoint(0, 0, i.rectTransform));
			b.Encapsulate(getPoint(1, 0, i.rectTransform));
			b.Encapsulate(getPoint(0, 1, i.rectTransform));
			b.Encapsulate(getPoint(1, 1, i.rectTransform));
		}
	}

	/// <summary>
	/// Finds a rect corner from normalised coordinates by offsetting from the pivot along the
	/// rotated axes; with pivot (0.5,0.5), size 100x40 and no rotation, corner (1,1) is
	/// anchoredPosition + (50, 20).
	/// </summary>
	Vector3 getPoint(float x, float y, RectTransform i) {
		return (Vector3)i.anchoredPosition + i.transform.right*((x - i.pivot.x)*i.sizeDelta.x) + i.transform.up*((y - i.pivot.y)*i.sizeDelta.y);
	}
}
