using UnityEngine;

public class Water : MonoBehaviour {
    public Vector2 speed;
    public float m, m2;

    void Update () {
        Material m = GetComponent<MeshRenderer>().material;

        Vector2 offset = m.GetTextureOffset("_NormalTex");
        m.SetTextureOffset("_NormalTex", offset + speed * this.m * Time.deltaTime);

        offset = m.GetTextureOffset("_MainTex");
        m.SetTextureOffset("_MainTex", offset + speed * this.m2 * Time.deltaTime);

        GetComponent<MeshRenderer>().material = m;
    }
}
