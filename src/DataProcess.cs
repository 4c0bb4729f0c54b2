/*
 * Totals the stars, or the value, of everything the player owns: held items, items placed on saved
 * floors and maps, and available ships. countStars and countValue walk the same three sources and
 * differ only in the amount each entry adds.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataProcess : MonoBehaviour
{
    public static DataProcess instance;
    public string[] floorsPreNames;
    public string[] mapsPreNames;

    void Awake()
    {
        instance = this;
    }

    public int countStars()
    {
        int total = 0;
        // Every asset under this Resources path counts as an item, weighted by how many the player
        // holds. For example, 3 stars with a count of 2 adds 6.
        Object[] items = Resources.LoadAll("Objects/Objects/");
        foreach (Object item in items)
        {
            ItemAttrs attrs = ItemsAttrs.get(item.name);
            total += attrs.stars * attrs.count;
        }
        {
            List<string> list = getPreNames();
            foreach (string preName in list)
            {
                // Each layout prefix stores its object count under ".n=" and each placed item's name
                // under "prefix,i.name=". Placed items therefore add once each, on top of held
                // ones.
                int count = SecurePrefs.instance.getInt(preName + ".n=", 0);
                for (int i = 0; i < count; i++)
                {
                    string itemName = SecurePrefs.instance.getString(preName + "," + i + ".name=", string.Empty);
                    ItemAttrs attrs = ItemsAttrs.get(itemName);
                    total += attrs.stars;
                }
            }
        }
        {
            for (int i = 0; i < ShipsAttrs.attrs.shipsAttrs.Length; i++)
            {
                ShipValues attrs = ShipsAttrs.get(ShipsAttrs.attrs.shipsAttrs[i].name);
                // Only ships marked avalible add to the total.
                if (attrs.avalible)
                    total += attrs.stars;
            }
        }
        return total;
    }

    public int countValue()
    {
        int total = 0;
        Object[] items = Resources.LoadAll("Objects/Objects/");
        foreach (Object item in items)
        {
            ItemAttrs attrs = ItemsAttrs.get(item.name);
            // This is the same walk as in countStars, with getValue in place of stars.
            total += attrs.getValue() * attrs.count;
        }
        {
            List<string> list = getPreNames();
            foreach (string preName in list)
            {
                int count = SecurePrefs.instance.getInt(preName + ".n=", 0);
                for (int i = 0; i < count; i++)
                {
                    string itemName = SecurePrefs.instance.getString(preName + "," + i + ".name=", string.Empty);
                    ItemAttrs attrs = ItemsAttrs.get(itemName);
                    total += attrs.getValue();
                }
            }
        }
        {
            for (int i = 0; i < ShipsAttrs.attrs.shipsAttrs.Length; i++)
            {
                ShipValues attrs = ShipsAttrs.get(ShipsAttrs.attrs.shipsAttrs[i].name);
                if (attrs.avalible)
                    total += attrs.getValue();
            }
        }
        return total;
    }

    public List<string> getPreNames()
    {
        // Builds a new list on each call with floor prefixes first, so callers can change it
        // without touching the arrays.
        List<string> list = new List<string>(floorsPreNames);
        list.AddRange(mapsPreNames);
        return list;
    }

}
