/*
 * Swaps the material of every Image and Text under this object, inactive ones included, to mat and
 * later restores it. set() records each original material and then swaps it, skipping objects that
 * carry IgnoreBlackWhite. reset() writes the recorded materials back and clears the arrays, so the
 * next set() gathers the children afresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlackWhiteGroup : MonoBehaviour {
    public Material mat;

    Image[] imgs;
    Text[] ts;

    Material[] matImgBackup;
    Material[] matTextBackup;

    public void set()
    {
        // A second set() without a reset() between them does nothing, so the backups are never
        // overwritten with mat.
        if (imgs == null)
        {
            imgs = GetComponentsInChildren<Image>(true);
            matImgBackup = new Material[imgs.Length];

            for (int i = 0; i < imgs.Length; i++)
            {
                matImgBackup[i] = imgs[i].material;

                if (imgs[i].GetComponent<IgnoreBlackWhite>() == null)
                {
                    imgs[i].material = mat;
                }
            }
        }

        if (ts == null)
        {
            ts = GetComponentsInChildren<Text>(true);
            matTextBackup = new Material[ts.Length];

            for (int i = 0; i < ts.Length; i++)
            {
                matTextBackup[i] = ts[i].material;

                if (ts[i].GetComponent<IgnoreBlackWhite>() == null)
                {
                    ts[i].material = mat;
                }
            }
        }
    }

    public void reset()
    {
        if (imgs != null)
        {
            for (int i = 0; i < imgs.Length; i++)
            {
                imgs[i].material = matImgBackup[i];
            }

            imgs = null;
        }

        if (ts != null)
        {
            for (int i = 0; i < ts.Length; i++)
            {
                ts[i].material = matTextBackup[i];
            }

            ts = null;
        }
    }
}
