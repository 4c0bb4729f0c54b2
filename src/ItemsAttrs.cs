/*
 * Builds and caches shop item records on demand from prefabs under Objects/Objects in Resources,
 * and keeps each item's owned count in step with SecurePrefs. get fills the cache once per name,
 * then loadItem rereads the stored count whenever SecurePrefs switches between normal and other
 * data mode. Items with rank limits also add the number of placed copies, tallied across all
 * stored pre-name lists. save writes the count of every cached item, but only after load has run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ItemsAttrs : SaveLoad {
    
    public static ItemsAttrs attrs;
    private static Dictionary<string, ItemAttrs> itemsHash = new Dictionary<string, ItemAttrs>();
    private static Dictionary<string, int> itemCount;
    /// <summary>
    /// Data mode the shared placed-item tally was built for; -1 forces a build on the first use.
    /// </summary>
    private static int dataMode = -1;
    private bool loaded = false;

    public static ItemAttrs get(string name){

        // Null or empty names return null without touching Resources or the cache.
        if(string.IsNullOrEmpty(name)){
            return null;
        }

        if(!itemsHash.ContainsKey(name)){

            // The name is trimmed for loading, but the untrimmed name stays the cache key.
            GameObject o = Resources.Load("Objects/Objects/"+name.Trim()) as GameObject;
            ItemAttrs i = new ItemAttrs();

            // A missing prefab falls back to EmptyTile and sets none, so unknown names still
            // produce a usable record.
            if(o==null){
                o = Resources.Load("Objects/Objects/EmptyTile") as GameObject;
                i.none = true;
            }

            ItemValues iv = o.GetComponent<ItemValues>();
            i.o = o;
            i.type = iv.type;
            i.name = name;
            i.desc = iv.desc;
            i.itemExchange = iv.itemExchange;
            i.itemCount = iv.itemCount;
            // Regular prices are scaled by itemValueFactor and truncated, while special-money
            // prices are kept as set. For example, 150 with a factor of 1.5 gives 225.
            i.value = iv.specialMoney ? iv.value : (int)((float)iv.value * Values.instance.itemValueFactor);
            i.valuePC = iv.valuePC;
            i.specialMoney = iv.specialMoney;
            i.showName = iv.showName;
            i.spriteUI = iv.sprite;
            i.sprite = null;
            i.layer = iv.layer;
            i.minRank = iv.minRank;
            i.minRankPC = iv.minRankPC;
            i.rankLimit = iv.rankLimit;
            // Runs after value is set, since getValue feeds the star calculation.
            i.stars = iv.stars ? Stars.instance.getStars(i.isSpecial(), i.getValue()) : 0;
            i.orderOffset = iv.orderOffset;
            i.hideShop = iv.hideShop;
            i.startCount = iv.startCount;
            i.loadSprite = iv.loadSprite;
            // A maxCount of 0 in the prefab means a cap of 99.
            i.maxCount = iv.maxCount == 0 ? 99 : iv.maxCount;
            i.analyticsName = iv.analyticsName;

            // sprite was just cleared, so it is taken from the first rotation of a tile or from a
            // Heli child; spriteUI falls back to it when the prefab has none.
            if(i.sprite == null && i.o.GetComponent<TileObject>() != null){
                SpriteRenderer r = i.o.GetComponent<TileObject>().rotations[0].o.GetComponentInChildren<SpriteRenderer>(true);
                if(r != null){
                    i.sprite = r.sprite;
                }
            }

            if(i.sprite == null && i.o.GetComponent<Heli>() != null){
                i.sprite = i.o.GetComponentInChildren<SpriteRenderer>().sprite;
            }
            if(i.spriteUI == null){
                i.spriteUI = i.sprite;
            }

            itemsHash.Add(name, i);
        }

        // Runs on every call, cached or not, so counts follow a data-mode switch.
        loadItem(itemsHash[name]);

        return itemsHash[name];
    }

    private void Awake () {
        attrs = this;
    }

    public static bool anyItem(string[] names){
        foreach(string name in names){
            if(ItemsAttrs.get(name).count > 0){
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Checks names[i0] through names[i0+n-1]; a range past the array throws.
    /// </summary>
    public static bool anyItem(string[] names, int i0, int n){
        for(int i = i0; i < i0+n; i ++){
            string name = names[i];
            if(ItemsAttrs.get(name).count > 0){
                return true;
            }
        }
        return false;
    }

    private static void loadItem(ItemAttrs i){
        // Mode is 1 in normal mode and 0 otherwise; the stored count is reread only when this
        // differs from the mode recorded on the item.
        int newDataMode = SecurePrefs.instance.isNormalMode() ? 1 : 0;
        if(newDataMode != i.dataMode){
            i.count = Mathf.Max(0, SecurePrefs.instance.getInt("items"+i.name+".c=", i.startCount, true, true));
            // Items without rank limits count only stock; the others also add placed copies.
            if(i.rankLimit == null || i.rankLimit.Length == 0){
                i.globalCount = i.count;
            }else{
                i.globalCount = i.count + countItems(i.name);
            }
            i.dataMode = newDataMode;
        }
    }

    private static int countItems(string name){
        int newDataMode = SecurePrefs.instance.isNormalMode() ? 1 : 0;
        // The tally is rebuilt only on a mode change and is shared by all items.
        if(newDataMode != ItemsAttrs.dataMode){
            itemCount = new Dictionary<string, int>();
            List<string> preNames = DataProcess.instance.getPreNames(); 
            foreach(string preName in preNames){
                // Each pre-name list stores its length under .n= and item names under
                // preName,i.name=.
                int count = SecurePrefs.instance.getInt(preName+".n=", 0, true, false);
                for(int i = 0; i < count; i ++){
                    string iName = SecurePrefs.instance.getString(preName+","+i+".name=", string.Empty, true, true);
                    if(itemCount.ContainsKey(iName)){
                        itemCount[iName] ++;
                    }else{
                        itemCount[iName] = 1;
                    }
                }
            }
            ItemsAttrs.dataMode = newDataMode;

        }
        if(itemCount.ContainsKey(name)){
            return itemCount[name];
        }
        return 0;
    }

    public override void save(){
        if(!loaded){
            return;
        }

        foreach(KeyValuePair<string, ItemAttrs> pair in itemsHash){
            // Refreshing first ensures a count read in one mode is not written under the other
            // mode.
            loadItem(pair.Value);
            SecurePrefs.instance.set("items"+pair.Value.name+".c=", pair.Value.count, true, true);
        }
    }

    /// <summary>
    /// Counts are read lazily per item, so load only enables save.
    /// </summary>
    public override void load(){  

        loaded = true;
    }
}
