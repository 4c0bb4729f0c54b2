/*
 * Models the player's custom fish as one chosen FishPart and colour per part type, plus upgradable
 * attributes. load restores these from SecurePrefs and save writes them back. Every change passes
 * through update, which sums part boosts, derives rarity and rank, and rewrites the FishValues
 * component that stands for the fish. FishAtribute.add and the name and points setters reach
 * update through the static instance set in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class FishAtribute{

	public FishAtributeType type;
	[Space]
	public float minValue;
	public float maxValue;
	[System.NonSerialized]
	public int value;
	[System.NonSerialized]
	public int boost;
	[Space]
	public int max=10;

	/// <summary>
	/// Level plus part boost as a fraction of max; value 4, boost 2 and max 10 give 0.6.
	/// </summary>
	public float getFator(){
		return (float)(value+boost)/(float)max;
	}
	public float getFinalValue(){
		// The lerp is unclamped, so a boost that pushes the factor past 1 yields a value beyond
		// maxValue.
		return Mathf.LerpUnclamped (minValue,maxValue,getFator());
	}
	/// <summary>
	/// Keeps value within 0..max, without counting boost. On success it refreshes the fish stats;
	/// otherwise value is left unchanged and false is returned.
	/// </summary>
	public bool add(int n){
		if (value + n >= 0 && value + n <= max) {
			value+=n;
			FishParts.instance.update();
			return true;
		}
		return false;
	}
}
public class FishPartAttr{
	/// <summary>
	/// Index into FishParts.parts, read by get(FishPartType).
	/// </summary>
	public int id;
	public Color color;
}

public class FishParts : SaveLoad {
	public static FishParts instance;
	public FishPart[] parts;
	public FishAtribute[] atributes;
	[System.NonSerialized]
	public FishPartType[] types = new FishPartType[]{FishPartType.Body,FishPartType.Dorsal,FishPartType.Eye,FishPartType.Fin,FishPartType.Skin,FishPartType.Tail};
	public FishValues fish;

	/// <summary>
	/// Current part and colour per type. load creates every entry, and get(t) and save depend on
	/// them.
	/// </summary>
	private Dictionary<FishPartType,FishPartAttr> actual=new Dictionary<FishPartType, FishPartAttr>();
	private string _name;
	private int _points;

	private Dictionary<string,FishPart> bossPart;
	private Dictionary<string,FishPart> hash;
	private Dictionary < FishAtributeType, FishAtribute > hashAtributes ;
	/// <summary>
	/// Set at the end of load; save does nothing before then, so unloaded defaults never overwrite
	/// stored choices.
	/// </summary>
	private bool loaded;

	void Awake () {
		instance = this;
		fish = gameObject.AddComponent<FishValues> ();
	}

	/// <summary>
	/// Lazily indexes parts by GameObject name rather than the name field. The Dictionary indexer
	/// throws for an unknown name.
	/// </summary>
	public FishPart get(string name){
		if(hash==null){
			hash=new Dictionary<string, FishPart>();
			for(int i=0; i<parts.Length;i++){
				FishPart p=parts[i];
				hash.Add(p.gameObject.name,p);
			}
		}
		return hash[name];
	}
	/// <summary>
	/// Built once; if several parts name the same boss, the last one wins. Returns null when no
	/// part has that boss.
	/// </summary>
	public FishPart getBossPart (string boss) {
		if (bossPart == null) {
			bossPart = new Dictionary<string, FishPart> ();
			for (int i=0; i<parts.Length; i++) {
				FishPart p = parts [i];
				if (!string.IsNullOrEmpty (p.boss)) {
					bossPart [p.boss] = p;
				}
			}
		}
		if (bossPart.ContainsKey (boss)) {
			return bossPart [boss];
		}
		return null;
	}
	public FishPart get(FishPartType t){
		return parts [actual[t].id]; 
	}
	public FishPartAttr getAttr(FishPartType t){
		return actual [t];
	}
	public FishAtribute getAtribute(FishAtributeType t) {
		if(hashAtributes==null){
			hashAtributes=new Dictionary< FishAtributeType, FishAtribute>();
			for(int i=0; i<atributes.Length;i++){
				FishAtribute p=atributes[i];
				hashAtributes.Add(p.type,p);
			}
		}
		return hashAtributes [t];
	}
	public string getAtributeStr(FishAtributeType t) {
		switch(t){
			case FishAtributeType.Agility:return "agility";
			case FishAtributeType.ForceMax:return "force_max";
			case FishAtributeType.ForceMin:return "force_min";
			case FishAtributeType.Pull:return "pull";
			case FishAtributeType.Resistance:return "resistance";
			default:return string.Empty;
		}
	}

	public string name{
		get{ return _name;}
		// The setters call update, so showName and the stats follow at once.
		set{ _name=value; update();}
	}
	public int points{
		get{ return _points;}
		set{ _points=value; update();}
	}

	public override void save (){
		if(!loaded){
			return;
		}
		for (int i=0; i<parts.Length; i++) {
			SecurePrefs.instance.set ("fishPart" + i + ".a=", parts [i].available ? 1 : 0,false,false);
		}
		foreach(FishPartType t in types){
			SecurePrefs.instance.set ("actual_fishPart"+t.ToString()+".id=", actual[t].id,false,false);
			SecurePrefs.instance.set ("actual_fishPart"+t.ToString()+".r=", actual[t].color.r,false,false);
			SecurePrefs.instance.set ("actual_fishPart"+t.ToString()+".g=", actual[t].color.g,false,false);
			SecurePrefs.instance.set ("actual_fishPart"+t.ToString()+".b=", actual[t].color.b,false,false);
		}
		foreach(FishAtribute att in atributes){
			SecurePrefs.instance.set ("my_fish_"+att.type.ToString(), att.value,false,false);
		}
		SecurePrefs.instance.set ("my_fish_name", name,false,false);
		SecurePrefs.instance.set ("my_fish_points", points,false,false);
	}

	int firstAvailable(FishPartType t){
		for (int i=0; i<parts.Length; i++) {
			FishPart p=parts[i];
			if(p.available&&p.type==t){
				return i;
			}
		}
		return 0;
	}
	public override void load (){
		for (int i=0; i<parts.Length; i++) {
			// Parts with no stored flag are available only when they are marked isDefault.
			parts [i].available = SecurePrefs.instance.getInt ("fishPart" + i + ".a=", parts[i].isDefault?1:0,false,false) == 1 ? true : false;
		}
		foreach(FishPartType t in types){
			actual[t]=new FishPartAttr();
			// Defaults to the first available part of this type, or to index 0 when none is
			// available. Colours default to white.
			actual [t].id = SecurePrefs.instance.getInt ("actual_fishPart"+t.ToString()+".id=", firstAvailable(t),false,false);
			actual[t].color = new Color(
				SecurePrefs.instance.getFloat ("actual_fishPart"+t.ToString()+".r=", 1f,false,false),
				SecurePrefs.instance.getFloat ("actual_fishPart"+t.ToString()+".g=", 1f,false,false),
				SecurePrefs.instance.getFloat ("actual_fishPart"+t.ToString()+".b=", 1f,false,false));
		}
		foreach(FishAtribute att in atributes){
			att.value=SecurePrefs.instance.getInt ("my_fish_"+att.type.ToString(), 0,false,false);
		}
		// actual is filled for every type at this point, which update needs because it reads
		// get(t) for each type.
		update ();
		name = SecurePrefs.instance.getString ("my_fish_name", "Untitled",false,false);
		points = SecurePrefs.instance.getInt ("my_fish_points", 0,false,false);
		loaded = true;
	}

	public void select(FishPart p){
		actual[p.type].id=p.id;
		update ();
	}
	public bool isSelect(FishPart p){
		return actual[p.type].id==p.id;
	}
	public void update(){
		MyFishView.dirt = true;
		// Boost is reset and summed before rarity because getFator includes boost.
		recalculateBoost ();
		recalculateRarity ();

		fish.name="MyFish";
		fish.showName=name;
		fish.boss=false;
		fish.day=true;
		fish.night=true;
		fish.location=FishLocation.None;
		FishsAttrs.calculateAttrs (fish);
		// These stats are assigned after calculateAttrs, so they are the values left on fish.
		fish.minNumber = Mathf.FloorToInt (getAtribute (FishAtributeType.ForceMin).getFinalValue ());
		fish.maxNumber= Mathf.FloorToInt (getAtribute (FishAtributeType.ForceMax).getFinalValue ());
		fish.resistance= Mathf.FloorToInt (getAtribute (FishAtributeType.Resistance).getFinalValue ());
		fish.barSpeedFactor= getAtribute (FishAtributeType.Agility).getFinalValue ();
		fish.pullForce= getAtribute (FishAtributeType.Pull).getFinalValue ();
		// The sizes of the six selected parts are summed and used as both minSize and maxSize.
		float s=0;
		foreach (FishPartType t in types) {
			s+=get(t).size;
		}
		fish.minSize= s;
		fish.maxSize= s;
	}
	public int getFishValue(PlayerInfo user=null){
		if(user==null){
			user = MultiplayerSocial.instance.getUser ();
		}
		if(user!=null){
			// Scales the value by wins over losses, each counted as at least 1, clamped to 0.3..3.
			// Value 100 with 6 wins and 2 losses gives 300; 0 wins and 10 losses give 0.1, which
			// is clamped so the result is 30.
			return Mathf.FloorToInt(fish.value*Mathf.Clamp((float)Mathf.Max (1,user.fishWinCount)/Mathf.Max (1,user.fishLoseCount),0.3f,3f));
		}else{
			return fish.value;
		}
	}

	void recalculateBoost () {
		foreach (FishAtribute a in atributes) {
			a.boost = 0;
		}
		foreach (FishPartType t in types) {
			// Only positive boosts count, and each one is added to the attribute that the part
			// names.
			if (get(t).atributeBoost>0) {
				getAtribute(get(t).atribute).boost += get(t).atributeBoost;
			}
		}
	}
	
	void recalculateRarity () {
		float sum=0;
		foreach(FishAtribute a in atributes){
			sum+=a.getFator();
		}
		// With mean factor f, rarity is floor(5f)+1 capped at 6, and rank is the fractional part
		// of 5f times 3, rounded and capped at 3. For f=0.46, 5f is 2.3, so rarity is 3 and rank
		// is round(0.9)=1; f=1 gives rarity 6 and rank 0.
		float fator= sum/atributes.Length;
		fish.rarity= Mathf.Min (6,Mathf.FloorToInt(fator*5)+1);
		fish.rank= Mathf.Min (3,Mathf.RoundToInt((fator*5-Mathf.Floor(fator*5))*3));
	}
	public void setColor (FishPartType t,Color c) {
		// Colour does not affect any stat, so the method only marks the view dirty and skips
		// update.
		actual[t].color=c;
		MyFishView.dirt = true;
	}
}
