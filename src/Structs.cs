/*
 * Inspector structs for a weighted text entry and a ranked pier.
 */
using UnityEngine;

[System.Serializable]
public struct Rate{
    public float p;
    public string text;
}

[System.Serializable]
public struct Pier{
    public Renderer limits;
    public GameObject o;
    public int rank;
}
