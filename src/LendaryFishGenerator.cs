/*
 * After each interval, with probability prob, places a copy of a random TileObject on a valid tile
 * inside the visible camera area. Start builds two pools: the shared lendaries plus the day-only
 * ones, and the shared lendaries plus the night-only ones; getRandomLendary draws from the pool
 * for the current time of day.
 */
using UnityEngine;
using System.Collections.Generic;

public class LendaryFishGenerator : MonoBehaviour {

	public TileObject[] lendaries;
	public TileObject[] onlyDaylendaries;
	public TileObject[] onlyNightlendaries;
	public TileMapLayer objects;
	public float prob;

	private List<TileObject> dayLendaries;
	private List<TileObject> nightLendaries;
	
	private float time;
	
	void Start () {
		dayLendaries=new List<TileObject>();
		dayLendaries.AddRange (lendaries);
		dayLendaries.AddRange (onlyDaylendaries);
		
		nightLendaries=new List<TileObject>();
		nightLendaries.AddRange (lendaries);
		nightLendaries.AddRange (onlyNightlendaries);
	}
	
	void Update () {
		time += Time.deltaTime;
		float interval = 60;
		float chance = prob;
		// Bait type 4 shortens the interval from 60 to 10 seconds and makes the spawn certain.
		if (BaitManager.inUse () != null && BaitManager.inUse ().type == 4) {
			interval = 10;
			chance = 1f;
		}
		if (time > interval) {
			if(Random.value<chance){
				TileObject lendary= getRandomLendary();
				
				Bounds box=MainCamera.getVisibleArea ();
				
				Vector2 point=box.center;
				int tries=0;
				int x,y;
				// Up to 101 random points are tried. A break leaves tries at 100 or below, so the
				// check after the loop tells a found tile from exhaustion.
				do{
					point=(Vector2)box.min+box.size.x*Vector2.right*Random.value+box.size.y*Vector2.up*Random.value;
					objects.tileMap.pointToTile(point,out x,out y);
					if(objects.validObject(lendary,x, y,0)){
						break;
					}
				}while(tries++<100);
				if(tries<=100&&objects.validObject(lendary,x, y,0)){
					TileObject lendaryObj=Instantiate(lendary).GetComponent<TileObject>();
					objects.placeObject(lendaryObj,x,y,0);
				}
			}
			// The timer resets after every interval, whether or not anything spawned.
			time=0;
		}
		
		
	}
	
	TileObject getRandomLendary(){
		if(TimeSystem.isNight ()){
			return nightLendaries[Random.Range (0,nightLendaries.Count)];
		}else{
			return dayLendaries[Random.Range (0,dayLendaries.Count)];
		}
	}
}
