using UnityEngine;
using System.Collections.Generic;
public class ShipsItems : MonoBehaviour {
    public ItemGenerator generator;

    void Awake()
    {
        List<string> sh = new List<string>();
        
        foreach(ShipValues s in ShipsAttrs.attrs.shipsAttrs)
        {
            sh.Add(s.name);
        }
        generator.generate(sh.ToArray());
    }
}
