/*
 * Sets draw order down a transform hierarchy, depth first, under the sorting layer named by
 * layerID. One counter, passed by reference, gives each sprite renderer and heliport the next
 * order value and reserves a block for each map layer.
 */
using UnityEngine;

public class AutoLayer : MonoBehaviour {

    public string layerID;

    void build(Transform t,ref int layer)
    {
        SpriteRenderer sr = t.GetComponent<SpriteRenderer>();

        if (sr != null)
        {
            sr.sortingLayerName = layerID;
            sr.sortingOrder = layer;
            layer++;
        }

        MapLayer m = t.GetComponent<MapLayer>();

        if (m != null)
        {
            m.spriteLayer = layerID;
            m.layerOffset = layer;
            // A map layer reserves 999 orders: with the counter at 5 its offset is 5 and the next
            // renderer gets 1004.
            layer += 999;
        }

        Heliport h = t.GetComponent<Heliport>();

        if (h != null)
        {
            h.layerName = layerID;
            h.layer = layer;
            layer++;
        }

        int c = t.childCount;

        for (int i = 0; i < c; i++)  {
            Transform t2 = t.GetChild(i);
            build(t2, ref layer);
        }
    }

    public void updateLayers()
    {
        int layer = 0;
        build(transform, ref layer);

    }
}
