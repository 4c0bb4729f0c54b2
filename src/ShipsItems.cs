/*
 * On Awake, gathers every ship name from ShipsAttrs and passes the array to the item generator.
 */
using UnityEngine;
using System.Collections.Generic;
public class ShipsItems : MonoBehaviour {
    public ItemGenerator generator;

    void Awake()
    {
        List<string> shipNames = new List<string>();
        
        foreach(ShipValues s in ShipsAttrs.attrs.shipsAttrs)
        {
            shipNames.Add(s.name);
        }
        generator.generate(shipNames.ToArray());
    }
}
