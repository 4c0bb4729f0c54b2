/*
 * Keeps the fish catalog for the scene. On Awake it derives every fish's stats from its rarity
 * tier and rank, then serves lookups by name, random picks and collection checks over the same
 * array. Static methods reach the one live instance through attrs, so Awake must run before any of
 * them. Per-fish quantity, known flag and size record are read from SecurePrefs on the first get
 * if not already loaded, and are written back under keys built from the array index. Each frame it
 * also posts the caught-fish total as score 1.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class FishsAttrs : SaveLoad {

    /// <summary>
    /// The array order is part of the save format: each entry's index goes into its preference
    /// keys, so reordering entries remaps stored progress.
    /// </summary>
    public FishValues[] fishsAttrs;
    /// <summary>
    /// Tiers are indexed from 0 here, while a fish's rarity counts from 1, which is why getRarity
    /// subtracts one.
    /// </summary>
    public FishRarityAttrs[] fishRarityAttrs;

    public static FishsAttrs attrs;

    /// <summary>
    /// Name-to-fish index, built once on the first get from the whole array; Dictionary.Add throws
    /// if two fish share a name.
    /// </summary>
    private static Dictionary<string, FishValues> fishsHash;

    /// <summary>
    /// Stays false until load runs, so save cannot overwrite stored progress with defaults.
    /// </summary>
    private bool loaded = false;

    private void Awake () {

        attrs = this;

        // Stats are derived here from inspector data only, before any saved progress is loaded.
        foreach(FishValues f in fishsAttrs){
            calculateAttrs(f);
        }
    }

    public static void calculateAttrs(FishValues f){

        // Rank is turned into two blend weights: rank 3 gives 0.5 for the count range and 0.3 for
        // pull, stars, value and drop chance.
        float rankFactor = f.rank / 6f;
        float rarityFactor = f.rank / 10f;

        // rarity1 is the fish's own tier and rarity2 the next one up. Both indexes are clamped, so
        // the top tier blends with itself; with four tiers, rarity 2 reads tiers 1 and 2.
        FishRarityAttrs rarity1 = attrs.fishRarityAttrs[Mathf.Clamp(f.rarity -1, 0, attrs.fishRarityAttrs.Length -1)];
        FishRarityAttrs rarity2 = attrs.fishRarityAttrs[Mathf.Clamp(f.rarity , 0, attrs.fishRarityAttrs.Length -1)];
        // Rank bonuses come only from the fish's own tier, clamped to that tier's ranks array.
        FishRankAttrs rankAttrs = rarity1.ranks[Mathf.Clamp(f.rank, 0, rarity1.ranks.Length -1)];

        // Rounding the minimum up and the maximum down keeps the range inside the blended bounds.
        // For example, minimums 2 and 5 blended at 0.5 give 3.5, which becomes 4.
        f.minNumber = Mathf.CeilToInt(Mathf.Lerp(rarity1.minNumber, rarity2.minNumber, rankFactor)) + rankAttrs.addMinNumber + f.addMinNumber;
        f.maxNumber = Mathf.FloorToInt(Mathf.Lerp(rarity1.maxNumber, rarity2.maxNumber, rankFactor)) + rankAttrs.addMaxNumber + f.addMaxNumber;
        f.resistance = rarity1.resistance + f.addResistance;
        f.pullForce = Mathf.Lerp(rarity1.pullForce, rarity2.pullForce, rarityFactor) + f.addPullForce;
        f.barSpeedFactor = rarity1.barSpeedFactor + f.addBarSpeed;
        f.timeout = rarity1.timeout;
        f.stars = (int)Mathf.Lerp(rarity1.stars, rarity2.stars, rarityFactor) + rankAttrs.addStars;
        f.startValue = (int)Mathf.Lerp(rarity1.value, rarity2.value, rarityFactor) + rankAttrs.addValue;
        f.value = f.startValue;
        f.dropChance = Mathf.Lerp(rarity1.dropChance, rarity2.dropChance, rarityFactor) + rankAttrs.addDropChance;
    }

    /// <summary>
    /// Derives stats for a fish assembled from parts. Each factor blends from the lowest tier to
    /// the highest and is clamped to 0..1 by Lerp. Stars, value, drop chance and timeout are left
    /// untouched.
    /// </summary>
    public static void calculateParts(FishValues f, float pull, float agility, float forceMin, float forceMax, float resistance){

        FishRarityAttrs rarity1 = attrs.fishRarityAttrs[0];
        FishRarityAttrs rarity2 = attrs.fishRarityAttrs[attrs.fishRarityAttrs.Length -1];

        f.minNumber = Mathf.CeilToInt(Mathf.Lerp(rarity1.minNumber, rarity2.minNumber, forceMin)) + f.addMinNumber;
        f.maxNumber = Mathf.FloorToInt(Mathf.Lerp(rarity1.maxNumber, rarity2.maxNumber, forceMax)) + f.addMaxNumber;
        f.resistance = Mathf.FloorToInt(Mathf.Lerp(rarity1.resistance, rarity2.resistance, resistance)) + f.addResistance;
        f.pullForce = Mathf.Lerp(rarity1.pullForce, rarity2.pullForce, pull) + f.addPullForce;
        f.barSpeedFactor = Mathf.Lerp(rarity1.barSpeedFactor, rarity2.barSpeedFactor, agility) + f.addBarSpeed;
    }

    public override void Update(){
        base.Update();
        if(SocialController.instance != null){
            SocialController.instance.PostScore(1, FishValues.collected);
        }
    }

    public static FishValues get(string name){
        
        // Loading on demand lets lookups return saved quantities even when nothing else has called
        // load yet.
        if(!attrs.loaded){
            attrs.load();
        }
        
        // "MyFish" is not in the catalog; it resolves to the fish currently held by FishParts.
        if(name.Equals("MyFish")){
            return FishParts.instance.fish;
        }
        
        if(fishsHash == null){
            fishsHash = new Dictionary<string, FishValues>();
            foreach(FishValues f in attrs.fishsAttrs){
                fishsHash.Add(f.name, f);
            }
        }
        // A name that is not in the catalog throws KeyNotFoundException.
        return fishsHash[name];
    }

    public static float getStartValue(string name){
        return FishsAttrs.getRarity(FishsAttrs.get(name).rarity).value;
    }

    /// <summary>
    /// Rarity is one-based, so 1 reads the first tier and 0 throws.
    /// </summary>
    public static FishRarityAttrs getRarity(int i){
        return attrs.fishRarityAttrs[i -1];
    }

    public static FishRarityAttrs getRarity(string name){
        return FishsAttrs.getRarity(FishsAttrs.get(name).rarity);
    }

    /// <summary>
    /// Moves the tier's prob toward 50 as the current rod's rank rises. For example, prob 10 with
    /// rod rank 2 out of 4 rods gives 10*0.5 + 50*0.5 = 30.
    /// </summary>
    public static int getProb(string name){    
        float rarityProb = FishsAttrs.getRarity(FishsAttrs.get(name).rarity).prob;
        float rodRank = Globals.rods.get().rank/(float)Globals.rods.rods.Length;
        return (int)(rarityProb * (1 - rodRank) + 50 * rodRank);
    }

    public static int countKnows(){

        int result = 0;

        foreach(FishValues f in attrs.fishsAttrs){
            if(f.know){
                result++;
            }
        }
        return result;
    }

    public static bool allKnows(){
        return countKnows() == attrs.fishsAttrs.Length;
    }

    /// <summary>
    /// Returns true when every fish of rarity i is known, including when no fish has that rarity.
    /// </summary>
    public static bool allRarity(int i){
        foreach(FishValues f in attrs.fishsAttrs){
            if(f.rarity == i && !f.know){
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Lent fish are ignored; every other fish must be both known and held at least once.
    /// </summary>
    public static bool oneOfEach(){
        foreach(FishValues f in attrs.fishsAttrs){
            if(!f.isLend() && (!f.know || f.quantity == 0)){
                return false;
            }
        }
        return true;
    }

    public static void removeOneOfEach(){
        foreach(FishValues f in attrs.fishsAttrs){
            if(!f.isLend()){
                f.sub(1);
            }
        }
    }

    /// <summary>
    /// Picks uniformly among non-boss fish whose rarity lies in the inclusive range, skipping lent
    /// fish when noLend is set. If no fish qualifies, Range(0,0) returns 0 and the index throws.
    /// </summary>
    public static FishValues getRandomFish(int minRarity, int maxRarity, bool noLend){
        List<FishValues> candidates = new List<FishValues>();
        foreach(FishValues f in attrs.fishsAttrs){
            if(noLend == true && f.isLend()){
                continue;
            }else if(f.rarity >= minRarity && f.rarity <= maxRarity && !f.boss){
                candidates.Add(f);
            }
        }
        return candidates[UnityEngine.Random.Range(0, candidates.Count)];
    }

    public override void save(){
        if(!loaded){
            return;
        }
        for(int i = 0; i < fishsAttrs.Length; i++){
            SecurePrefs.instance.set("fishs"+i+".q=", fishsAttrs[i].quantity, false, false);
            SecurePrefs.instance.set("fishs"+i+".k=", fishsAttrs[i].know ? 1 : 0, false, false);
            SecurePrefs.instance.set("fishs"+i+".s=", fishsAttrs[i].sizeRecord, false, false);
        }
        // The running caught total is stored under its own key, apart from the per-fish entries.
        SecurePrefs.instance.set("FishsCollected", FishValues.collected, false, false);
    }

    public override void load(){   
        for(int i = 0; i < fishsAttrs.Length; i++){
            fishsAttrs[i].quantity = SecurePrefs.instance.getInt("fishs"+i+".q=", 0, false, false);
            fishsAttrs[i].know = SecurePrefs.instance.getInt("fishs"+i+".k=", 0, false, false) == 1 ? true : false;
            fishsAttrs[i].sizeRecord = SecurePrefs.instance.getFloat("fishs"+i+".s=", 0, false, false);
        }
        FishValues.collected = SecurePrefs.instance.getInt("FishsCollected", 0, false, false);
        // Set last, so save stays disabled until every field has been read.
        loaded = true;
    }
}
