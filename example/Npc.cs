// The NPCs' parts of the Game scene (jobs 8-12): the two NPCs and their missions, the orbs, each
// map's NPC, map 0's boss and roulette, map 1's exchange, the containers, and the dialogs they open.
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    // An object the scene places on a map's object layer at its tile (i, j) when the map first
    // shows, as the editor's placed objects are, so that no fish or container takes that tile.
    public class PlacedObject : MonoBehaviour
    {
        public MapLayer layer;
        public int i, j;

        /// <summary>
        /// Placement waits until Start, so the layer, i and j that Spot assigns right after adding
        /// this component are already set when it runs; the GameObject must also carry a
        /// TileObject, which Spot's Tile call provides.
        /// </summary>
        void Start() { layer.placeObject(GetComponent<TileObject>(), i, j, 0); }
    }

    public static partial class Scenes
    {
        /// <summary>
        /// The dialog title uses the same key with "_title" appended, so "mission_rosa0" also needs
        /// a "mission_rosa0_title" entry; the wanted fishes are stored in the order given.
        /// </summary>
        static MissionAttrs Mission(string key, MissionRewardAttr reward, params MissionFishAttr[] fishs)
        {
            return new MissionAttrs { text = new TextLang { keyName = key }, secText = new TextLang { keyName = key + "_title" }, fishs = fishs, reward = reward };
        }

        /// <summary>
        /// Calls without a third argument store -1 as minSize, as every Want call here does except
        /// Want("Swordfish", 1, 2), which stores 2.
        /// </summary>
        static MissionFishAttr Want(string fish, int quantity, float minSize = -1) { return new MissionFishAttr { name = fish, quantity = quantity, minSize = minSize }; }

        /// <summary>
        /// The item count follows the item name: Pay(0, false, 0, "RiverOrb") gives itemName
        /// "RiverOrb" with itens 1, and every other Pay call here gives itens 0.
        /// </summary>
        static MissionRewardAttr Pay(int value, bool coin = false, int stars = 0, string item = null)
        {
            return new MissionRewardAttr { value = value, coin = coin, stars = stars, itemName = item, itens = item == null ? 0 : 1 };
        }

        // A world object on the map's object layer that takes the player's taps (the Manager sends
        // it "OnClick"); its collider stays inside its tile.
        static GameObject Spot(Map map, string name, int i, int j)
        {
            // Only GameObjects made by Spot are placed through PlacedObject, so each of them
            // reserves its tile on map.objects.
            TileObject t = Tile(name, map.objects.transform, 1, 1, 1);
            t.canSelect = false;
            // The sprite key is the lower-cased name, so "Roulette" loads "roulette" and "NPC"
            // loads "npc".
            t.GetComponentInChildren<SpriteRenderer>(true).sprite = B.Spr(name.ToLower());
            t.gameObject.Add<BoxCollider2D>().size = new Vector2(0.8f, 0.4f);
            PlacedObject p = t.gameObject.Add<PlacedObject>();
            p.layer = map.objects;
            p.i = i;
            p.j = j;
            return t.gameObject;
        }

        /// <summary>
        /// The same template is built for the mission screen and the exchange screen; its quantity
        /// label sits inside its own Quantity object.
        /// </summary>
        static MissionFish FishView(Transform parent)
        {
            MissionFish f = B.Ui("Fish", parent, false).Add<MissionFish>();
            f.image = B.Img(f.transform, "Image");
            f.quantity = B.Ui("Quantity", f.transform);
            f.quantityText = B.Label(f.quantity.transform, "Text");
            return f;
        }

        /// <summary>
        /// Any k other than 0 gets the river orb and Marta's exchange instead of the boss and
        /// roulette, so only map 0 has a boss.
        /// </summary>
        static partial void NpcMap(Map map, int k)
        {
            map.NPC = k;
            map.orb = k == 0 ? "SeaOrb" : "RiverOrb";
            map.orbs = 3;
            GameObject npc = Spot(map, "NPC", 6, 2);
            // The "New" marker is a child sprite 0.6 units above the NPC, handed to DialogButton
            // as dialogNew.
            npc.Add<DialogButton>().dialogNew = B.Sprite2D(npc.transform, "New", B.Spr("new"), new Vector3(0, 0.6f, 0)).gameObject;
            if (k == 0)
            {
                map.GetComponent<MapValues>().boss = "Kraken";
                Spot(map, "Boss", 14, 6).Add<Boss>();
                RouletteButton r = Spot(map, "Roulette", 2, 14).Add<RouletteButton>();
                r.sprite = B.Spr("wheel", 256, 256);
                r.border = B.Spr("wheel_border", 256, 256);
                r.rewards = new MissionRewardAttr[16];
                // Slots cycle in fours. When s % 4 == 3 the slot pays coins 1 + s/4 (s=3 gives 1,
                // s=15 gives 4). When s % 4 == 1 it pays stars 1 + s/4 (s=1 gives 1, s=13 gives
                // 4). Every other slot pays 500 * (s + 1), so s=0 gives 500 and s=14 gives 7500.
                for (int s = 0; s < 16; s++) r.rewards[s] = s % 4 == 3 ? Pay(1 + s / 4, true) : s % 4 == 1 ? Pay(0, false, 1 + s / 4) : Pay(500 * (s + 1));
            }
            else
            {
                ExchangeButton e = Spot(map, "Exchange", 0, 8).Add<ExchangeButton>();
                e.sprite = B.Spr("npc_Marta");
                e.npcName = "Marta";
                // Offers: one SeaOrb for three Sardines, and one RiverOrb for two Tuna plus one
                // Squid.
                e.attrs = new[] {
                    new ExchangeAttrs { itemName = "SeaOrb", fishes = new[] { Want("Sardine", 3) } },
                    new ExchangeAttrs { itemName = "RiverOrb", fishes = new[] { Want("Tuna", 2), Want("Squid", 1) } } };
            }
        }

        static partial void NpcParts()
        {
            // Both orbs are registered as Orb items with price 0 and tile: false, so the names
            // used by NpcMap, the exchange and Ned's reward exist in the catalogue.
            Item("SeaOrb", ItemType.Orb, 0, tile: false);
            Item("RiverOrb", ItemType.Orb, 0, tile: false);
            // Each NPC's map field matches the k that NpcMap gives that map, Rosa on 0 and Ned on
            // 1. Only Ned sets valuefactor, at 1.5.
            globals.GetComponentInChildren<NPCS>(true).npcs = new[] {
                new NPC { name = "Rosa", sprite = B.Spr("npc_Rosa"), map = 0, valueAmmount = 1500, missions = new[] {
                    Mission("mission_rosa0", Pay(250), Want("Sardine", 2)),
                    Mission("mission_rosa1", Pay(0, false, 3), Want("Tuna", 1), Want("Mackerel", 2)),
                    Mission("mission_rosa2", Pay(5, true), Want("Swordfish", 1, 2)) } },
                new NPC { name = "Ned", sprite = B.Spr("npc_Ned"), map = 1, valueAmmount = 3000, valuefactor = 1.5f, missions = new[] {
                    Mission("mission_ned0", Pay(1, true), Want("Tuna", 5)),
                    Mission("mission_ned1", Pay(0, false, 0, "RiverOrb"), Want("Squid", 2)) } } };

            GameObject screen;
            // The component goes on the object Dialog returns, while its screen field gets the
            // GameObject passed back through out.
            MissionScreen ms = Dialog("Mission", out screen).Add<MissionScreen>();
            Transform t = screen.transform;
            ms.screen = screen;
            ms.NPCImage = B.Img(t, "NPC");
            ms.nameText = B.Label(t, "Name");
            ms.secText = B.Label(t, "Title");
            ms.text = B.Label(t, "Text");
            ms.fishsView = B.Ui("Fishs", t).transform;
            ms.fishBase = FishView(t);
            ms.reward = RewardView(t);
            // These buttons call the MissionScreen's methods by name, so renaming complete,
            // another or hide there breaks them silently.
            B.Btn(t, "Complete", "complete", ms, "complete");
            B.Btn(t, "Another", "another_mission", ms, "another");
            Back(B.Btn(t, "Close", "close", ms, "hide"));

            GenericMissionScreen gs = Dialog("GenericMission", out screen).Add<GenericMissionScreen>();
            gs.screen = screen;
            GenericNPC n = gs.npc = B.Ui("NPC", screen.transform).Add<GenericNPC>();
            t = n.transform;
            n.image = B.Img(t, "Image");
            n.text = B.Label(t, "Text");
            n.taskRequiresView = B.Ui("Requires", t);
            // The "End" and "Complete" buttons are held as the normal and end views, so GenericNPC
            // can switch which one shows.
            n.missionNormalView = B.Btn(t, "End", "close", n, "end").gameObject;
            n.missionEndView = B.Btn(t, "Complete", "complete", n, "complete").gameObject;
            n.reward = RewardView(t);
            // The reward view starts hidden.
            n.reward.gameObject.SetActive(false);
            Back(B.Btn(t, "Hide", "hide", n, "hide"));
            // The requirement template: active, kept outside the scene (the clones are not activated).
            MissionRequire mr = n.missionBase = B.Ui("Require", assets.transform).Add<MissionRequire>();
            mr.itemView = B.Ui("Item", mr.transform);
            mr.itemImage = B.Img(mr.itemView.transform, "Image");
            mr.itemNameText = B.Label(mr.itemView.transform, "Name");
            mr.itemQuantity = B.Ui("Quantity", mr.itemView.transform);
            mr.itemQuantityText = B.Label(mr.itemQuantity.transform, "Text");
            mr.fishView = B.Ui("Fish", mr.transform);
            mr.fishImage = B.Img(mr.fishView.transform, "Image");
            mr.fishSizeText = B.Label(mr.fishView.transform, "Size");
            mr.fishQuantity = B.Ui("Quantity", mr.fishView.transform);
            mr.fishQuantityText = B.Label(mr.fishQuantity.transform, "Text");
            mr.text = B.Label(mr.transform, "Text");

            RouletteScreen rs = Dialog("Roulette", out screen).Add<RouletteScreen>();
            t = screen.transform;
            rs.screen = screen;
            rs.NPC = B.Img(t, "NPC");
            rs.roulette = B.Img(t, "Wheel");
            rs.border = B.Img(t, "Border");
            rs.buttons = B.Ui("Buttons", t);
            // The price label is a child of the Buy button and is what valueText updates; the spin
            // price itself is the value 5000 set below.
            rs.valueText = B.Label(B.Btn(rs.buttons.transform, "Buy", "spin", rs, "buy").transform, "Price");
            rs.or = B.Lang(rs.buttons.transform, "Or", "or").gameObject;
            rs.videoButton = B.Btn(rs.buttons.transform, "Video", "watch_video", rs, "video").gameObject;
            Back(B.Btn(rs.buttons.transform, "Close", "close", rs, "hide"));
            rs.value = 5000;
            rs.minSpeed = 10; rs.maxSpeed = 20; rs.accel = 30; rs.friction = 6;

            ExchangeScreen ex = Dialog("Exchange", out screen).Add<ExchangeScreen>();
            t = screen.transform;
            ex.screen = screen;
            ex.NPCImage = B.Img(t, "NPC");
            ex.nameText = B.Label(t, "Name");
            ex.offersView = B.Ui("Offers", t).transform;
            OrbItem offer = ex.offerBase = B.Ui("Offer", t, false).Add<OrbItem>();
            offer.image = B.Img(offer.transform, "Image");
            offer.nameText = B.Label(offer.transform, "Name");
            offer.quantityView = B.Ui("Owned", offer.transform);
            offer.quantityText = B.Label(offer.quantityView.transform, "Quantity");
            B.Btn(offer.transform, "Trade", "trade", null, null);
            ex.fishBase = FishView(t);
            Back(B.Btn(t, "Close", "close", ex, "hide"));

            // The container template sits under the inactive assets object, with a collider so it
            // can be tapped. The manager spawns from it, using the three rewards of 500, 1000 and
            // 2500 and a spawnDelay of 20.
            ContainerManager cm = B.Go("Containers", world).Add<ContainerManager>();
            TileObject box = Tile("Container", assets.transform, 1, 1, 1);
            box.gameObject.Add<BoxCollider2D>();
            box.gameObject.Add<Container>();
            cm.containerBase = box;
            cm.rewards = new[] { Pay(500), Pay(1000), Pay(2500) };
            cm.spawnDelay = 20;
        }
    }
}
