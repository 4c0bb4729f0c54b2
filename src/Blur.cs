/*
 * Leaves a fading trail behind o0. Start makes n hidden copies of it, each with a CanvasGroup.
 * Every frame, o0's sprites, colours, position and scale are stamped onto one copy at full alpha.
 * Each copy then loses 1/duration alpha per unscaled second and is hidden at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Blur : MonoBehaviour {
    public int n;
    public GameObject o0;
    public float duration;
    CanvasGroup[] os;

    void Start()  {
        os = new CanvasGroup[n];

        for (int i = 0; i < n; i++)
        {
            os[i] = Instantiate(o0.gameObject).AddComponent<CanvasGroup>();
            os[i].transform.SetParent(transform,false);
            os[i].gameObject.SetActive(false);
        }
    }

    void Update () {
        blur(o0);

        foreach (var i in os)
        {
            i.alpha -= Time.unscaledDeltaTime / duration;

            if (i.alpha <= 0)
            {
                i.gameObject.SetActive(false);
            }
        }
    }

    CanvasGroup getFree()
    {
        // Needs n of at least 1. An inactive copy is taken first, and if every copy is showing,
        // the one with the lowest alpha is reused.
        float lowestAlpha = os[0].alpha;
        CanvasGroup mostFaded = os[0];

        foreach (var i in os)
        {
            if (!i.gameObject.activeSelf)
            {
                return i;
            }

            if (i.alpha < lowestAlpha)
            {
                lowestAlpha = i.alpha;
                mostFaded = i;
            }
        }

        return mostFaded;
    }

    void blur(GameObject o)
    {
        CanvasGroup c = getFree();
        Image[] copyImages = c.GetComponentsInChildren<Image>();
        Image[] sourceImages = o.GetComponentsInChildren<Image>();

        // Images are paired by their order in the hierarchy, which matches because each copy was
        // cloned from o0.
        for (int j = 0; j < copyImages.Length; j++)
        {
            copyImages[j].sprite = sourceImages[j].sprite;
            copyImages[j].color = sourceImages[j].color;
        }

        c.transform.position = o.transform.position;
        c.transform.localScale = o.transform.localScale;
        c.alpha = 1;
        c.gameObject.SetActive(true);
    }

}
