/*
 * On its first Update, places the player's ships in slots 0 and 1 at the configured tiles when
 * those slots are not -1. Outside multiplayer battles and view mode, it then spawns a container
 * holding ContainerManager's pending reward, if there is one.
 */
using UnityEngine;

public class Map : MonoBehaviour {

    public string name;
    public MapLayer objects;
    public int shipI;
    public int shipJ;
    public int ship2I;
    public int ship2J;
	public TileObject emptyTile;
	[Space]
	public int NPC;
	public string orb;
	public int orbs;

	private bool start;

	void Update () {
		if (!start) {
			if(Globals.ships.actualShip[0]!=-1){
	            Globals.ships.placeOnMap(objects,shipI,shipJ,0);
			}
			if(Globals.ships.actualShip[1]!=-1){
	            Globals.ships.placeOnMap(objects,ship2I,ship2J,1);
			}
			MissionRewardAttr reward= ContainerManager.getSpawn ();
			if (!MultiplayerBattleManager.instance.active&&!MultiplayerSocial.instance.isView()&& reward!=null) {
				// Up to 100 random tiles are tried in total; tries stays below 100 only when a
				// valid tile was found.
				int l=Random.Range(0,objects.tileMap.lines);
				int c=Random.Range(0,objects.tileMap.cols);

				int tries=0;
				while(!objects.validObject(ContainerManager.getContainerBase(),l,c,0)&&tries++<99){
					l=Random.Range(0,objects.tileMap.lines);
					c=Random.Range(0,objects.tileMap.cols);
				}
				if(tries<100){
					TileObject o= Instantiate(ContainerManager.getContainerBase()).GetComponent<TileObject>();
					objects.placeObject(o, l, c, 0);
					o.GetComponent<Container>().reward= reward;
				}
			}
			start = true;
		}
	}
	private static int shipLines = 3;
	private static int shipCols = 5;

}
