/*
 * Applies one-time fixes to saved map data on wake. Each fix is guarded by a SecurePrefs flag that
 * is set after it runs, so it runs once per save. The first fix copies ship layouts into the ship
 * 10 slots, and the second recounts the items placed in those slots.
 */
using UnityEngine;

public class Corrections : MonoBehaviour
{
    void Awake()
    {
        if (SecurePrefs.instance.getInt("Correction: ships 9,10") != 1)
        {
            if (SecurePrefs.instance.getInt("ships" + 9 + ".a=", 0) == 1)
            {
                for (int x = 1; x <= 4; x++)
                {
                    for (int y = 1; y <= 2; y++)
                    {
                        // Concatenation runs left to right, so x=1 and y=2 give "ship912" and
                        // "ship1012". The two loops cover eight slots.
                        string ship9Slot = "ship" + 9 + x + y;
                        string ship10Slot = "ship" + 10 + x + y;
                        MapPersistence.copy(ship9Slot, ship10Slot);
                        if (SecurePrefs.instance.getInt("ships" + 8 + ".a=", 0) != 1)
                            MapPersistence.delete(ship9Slot);
                    }
                }
            }
            if (SecurePrefs.instance.getInt("ships" + 8 + ".a=", 0) == 1)
            {
                MapPersistence.copy("ship441", "ship951");
                MapPersistence.copy("ship442", "ship952");
            }
            SecurePrefs.instance.set("Correction: ships 9,10", 1);
        }
        //Contar novamente o Mapa 4_5
        if (SecurePrefs.instance.getInt("Correction: ship 4_5") != 1)
        {
            for (int x = 1; x <= 4; x++)
            {
                for (int y = 1; y <= 2; y++)
                {
                    string name = "ship" + 10 + x + y;
                    int count = SecurePrefs.instance.getInt(name+".n=", 0);
                    // Each slot stores its object count under ".n=" and one item name per object.
                    // Every placed item adds one to that item's count.
                    for (int i = 0; i < count; i++)
                    {
                        string itemName = SecurePrefs.instance.getString(name + "," + i + ".name=", string.Empty);
                        ItemsAttrs.get(itemName).count++;
                    }
                }
            }
            SecurePrefs.instance.set("Correction: ship 4_5", 1);
        }
    }

}
