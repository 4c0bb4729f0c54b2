/*
 * Scrolls the water material's normal and main texture offsets each frame along speed, scaled
 * separately by m and m2.
 */
using UnityEngine;

public class Water : MonoBehaviour {
    public Vector2 speed;
    public float m, m2;

    void Update () {
        // Reading .material gives this renderer its own material instance, so the scrolling leaves
        // other objects sharing the asset unchanged.
        Material material = GetComponent<MeshRenderer>().material;

        Vector2 offset = material.GetTextureOffset("_NormalTex");
        material.SetTextureOffset("_NormalTex", offset + speed * this.m * Time.deltaTime);

        offset = material.GetTextureOffset("_MainTex");
        material.SetTextureOffset("_MainTex", offset + speed * this.m2 * Time.deltaTime);

        GetComponent<MeshRenderer>().material = material;
    }
}
