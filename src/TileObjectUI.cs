/*
 * Holds a TileObject reference that is not serialized, plus an all flag.
 */
using UnityEngine;

public class TileObjectUI : MonoBehaviour {
    public bool all;
    [System.NonSerialized]
    public TileObject o;
}
