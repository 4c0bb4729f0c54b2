/*
 * Keeps the boat catalog, serves lookups by name and counts the boats that are available.
 * Availability is stored per array index in SecurePrefs and loaded on the first get; save does
 * nothing until then.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShipsAttrs : SaveLoad {

    public ShipValues[] shipsAttrs;

    public static ShipsAttrs attrs;
    private static Dictionary<string, ShipValues> shipsHash = new Dictionary<string, ShipValues>();

    private bool loaded = false;

    public static ShipValues get(string name){

        if(!attrs.loaded){
            attrs.load();
        }

        // The first miss indexes every boat and computes its stars.
        if(!shipsHash.ContainsKey(name)){
            foreach(ShipValues s in attrs.shipsAttrs){
                s.stars = Stars.instance.getStars(s.isSpecial(), s.getValue());
                shipsHash.Add(s.name, s);
            }
        }
        return shipsHash[name];
    }

    public static int countAvailables(){

        int result = 0;
        foreach(ShipValues s in attrs.shipsAttrs){
            if(s.avalible){
                result ++;
            }
        }
        return result;
    }

    public static bool allAvailables(){
        return countAvailables() == attrs.shipsAttrs.Length;
    }

    /// <summary>
    /// Returns the first available boat in array order, or null if none is available.
    /// </summary>
    public static ShipValues firstAvail(){
        foreach(ShipValues s in attrs.shipsAttrs){
            if(s.avalible){
                return s;
            }
        }
        return null;
    }

    private void Awake () {

        attrs = this;
    }

    public override void save(){
        if(!loaded){
            return;
        }
        for(int i = 0; i < shipsAttrs.Length; i ++){
            SecurePrefs.instance.set("ships"+i+".a=", shipsAttrs[i].avalible ? 1 : 0, false, false);
        }
    }

    public override void load(){
        loaded = true;

        for(int i = 0; i < shipsAttrs.Length; i ++){
            // Missing keys read as 0, so every boat starts unavailable.
            shipsAttrs[i].avalible = SecurePrefs.instance.getInt("ships"+i+".a=", 0, false, false) == 1 ? true : false;
        }
    }
}
