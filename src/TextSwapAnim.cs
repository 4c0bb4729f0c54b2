/*
 * Animates changes of a Text's string: the source is hidden while a new copy slides down from
 * height above into place fading in and an old copy slides down and fades out, over duration
 * seconds of unscaled time. Every animated frame also stamps a copy of both moving texts from a
 * pool of n clones, and those stamps fade on their own to leave a trail. Start creates the clones,
 * and disabling the source Text hides them all and resets the stored string.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextSwapAnim : MonoBehaviour {
    public int n;
    public Text text;
    public float height;
    public float duration;

    private Text[] texts;
    private Text newText;
    private Text oldText;
    private string lastText;
    private float t;
    private bool anim;

    private void Start() {
        // Pool of trail copies; n must be at least 1 because getFree reads texts[0].
        texts = new Text[n];
        for (int i = 0; i < n; i++) {
            texts[i] = Instantiate(text.gameObject).GetComponent<Text>();
            texts[i].transform.SetParent(transform, false);
            texts[i].enabled = true;
            texts[i].gameObject.SetActive(false);
        }

        newText = Instantiate(text.gameObject).GetComponent<Text>();
        newText.transform.SetParent(transform, false);
        newText.enabled = true;
        newText.gameObject.SetActive(false);

        oldText = Instantiate(text.gameObject).GetComponent<Text>();
        oldText.transform.SetParent(transform, false);
        oldText.enabled = true;
        oldText.gameObject.SetActive(false);

        lastText = text.text;
    }

    private void Update() {
        if (!text.enabled) {
            if (newText.gameObject.activeSelf) newText.gameObject.SetActive(false);
            if (oldText.gameObject.activeSelf) oldText.gameObject.SetActive(false);
            foreach (Text t in texts) {
                if (t.gameObject.activeSelf) t.gameObject.SetActive(false);
            }
            // Clearing lastText makes the string count as changed once the Text is enabled again,
            // so it animates in from an empty old copy.
            lastText = string.Empty;
            anim = false;
        } else if (!text.text.Equals(lastText)) {
            newText.text = text.text;
            oldText.text = lastText;
            lastText = text.text;

            // The source object stays inactive during the swap; its transform still supplies the
            // rest position and its color the tint.
            text.gameObject.SetActive(false);

            newText.gameObject.SetActive(true);
            oldText.gameObject.SetActive(true);

            t = 0;
            anim = true;
        }

        if (anim) {
            t += Time.unscaledDeltaTime;
            // f grows from 0 past 1; with duration 0.5 and t 0.25, f is 0.5, so the new copy is
            // halfway down from height above at alpha 0.5 and the old copy halfway below at alpha
            // 0.5.
            float f = t / duration;

            newText.transform.position = Vector3.Lerp(text.transform.position + Vector3.up * height, text.transform.position, f);
            newText.color = new Color(text.color.r, text.color.g, text.color.b, f);

            oldText.transform.position = Vector3.Lerp(text.transform.position, text.transform.position - Vector3.up * height, f);
            oldText.color = new Color(text.color.r, text.color.g, text.color.b, 1 - f);

            blur(newText);
            blur(oldText);

            if (f > 1) {
                anim = false;
                text.gameObject.SetActive(true);
                newText.gameObject.SetActive(false);
                oldText.gameObject.SetActive(false);
            }
        }

        foreach(Text t in texts) {
            Color c = t.color;
            // Stamps lose alpha at 1/duration per second, so one stamped fully opaque disappears
            // after duration seconds.
            c.a -= Time.unscaledDeltaTime / duration;

            t.color = c;

            if (c.a <= 0) t.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns the first inactive copy found; when every copy is active it reuses the most faded
    /// one.
    /// </summary>
    private Text getFree() {
        float a = texts[0].color.a;
        Text res = texts[0];

        foreach(Text t in texts) {
            if (!t.gameObject.activeSelf) return t;
            if(t.color.a < a) {
                a = t.color.a;
                res = t;
            }
        }

        return res;
    }

    private void blur(Text t) {
        Text copy = getFree();

        copy.transform.position = t.transform.position;
        copy.transform.localScale = t.transform.localScale;
        copy.color = t.color;
        copy.text = t.text;
        copy.gameObject.SetActive(true);
    }
}
