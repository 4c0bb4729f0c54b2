// The example's own small catalogue, as the scene and prefab files would hold it: rarity tiers and
// fish, rods, ranks, items (prefabs in the Resources registry under Objects/Objects/<item>), boats
// (under Objects/Ships/<boat>), NPCs with missions, the own fish's parts and the trophies. All art
// is blank placeholder sprites.
using System.Collections.Generic;
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Builds one rank's bonus on top of a rarity tier: value, stars, minimum and maximum
        /// number, and drop chance. Tier supplies the numbers.
        /// </summary>
        static FishRankAttrs Rank(int value, int stars, int min, int max, float drop)
        {
            return new FishRankAttrs { addValue = value, addStars = stars, addMinNumber = min, addMaxNumber = max, addDropChance = drop };
        }

        static FishRarityAttrs Tier(int min, int max, int resistance, float pull, float timeout, int stars, int value, float drop, int prob)
        {
            // Each tier gets three ranks: rank 0 adds nothing, rank 1 adds a tenth of the tier's
            // value and stars, and rank 2 adds a fifth, with integer division. For example, value
            // 300 and stars 20 give +30/+2 at rank 1 and +60/+4 at rank 2. barSpeedFactor is fixed
            // at 1 for every tier.
            return new FishRarityAttrs
            {
                minNumber = min, maxNumber = max, resistance = resistance, pullForce = pull, barSpeedFactor = 1,
                timeout = timeout, stars = stars, value = value, dropChance = drop, prob = prob,
                ranks = new[] { Rank(0, 0, 0, 0, 0), Rank(value / 10, stars / 10, 0, 1, 0.01f), Rank(value / 5, stars / 5, 1, 1, 0.02f) }
            };
        }

        static FishValues Fish(Transform parent, string name, int rarity, int rank, bool day, bool night, float minSize, float maxSize)
        {
            // The fish is a component on its own object under parent, so the catalogue's fish sit
            // as children of one root.
            FishValues f = B.Go(name, parent).Add<FishValues>();
            f.name = name;
            f.showName = name;
            f.rarity = rarity;
            f.rank = rank;
            f.day = day;
            f.night = night;
            f.minSize = minSize;
            f.maxSize = maxSize;
            // Each fish has its own picture key, "fish_<name>".
            f.sprite = B.Spr("fish_" + name);
            // Every fish asks for the same "fish_hidden" key at the default size, so B.Spr's cache
            // hands all of them one shared sprite.
            f.hideSprite = B.Spr("fish_hidden");
            return f;
        }

        static void Catalogue()
        {
            FishsAttrs fishs = data.GetComponent<FishsAttrs>();
            // The four tiers are positional. Their prob values (60, 25, 10, 5) add up to 100.
            fishs.fishRarityAttrs = new[] {
                Tier(1, 3, 6, 0.6f, 30, 10, 100, 0.05f, 60),
                Tier(2, 5, 9, 0.9f, 30, 20, 300, 0.10f, 25),
                Tier(3, 7, 12, 1.2f, 35, 40, 800, 0.20f, 10),
                Tier(5, 10, 16, 1.6f, 40, 80, 2000, 0.50f, 5) };
            Transform fishRoot = B.Go("Fishs", assets.transform).transform;
            // Positions in this list matter: the boss and lend flags below are set by index (5 =
            // Kraken, 6 = GoldenCarp). Inserting or reordering fish before them would flag the
            // wrong fish.
            List<FishValues> fish = new List<FishValues> {
                Fish(fishRoot, "Sardine", 1, 0, true, false, 0.1f, 0.3f),
                Fish(fishRoot, "Mackerel", 1, 1, true, true, 0.2f, 0.5f),
                Fish(fishRoot, "Tuna", 2, 0, true, false, 0.8f, 2.5f),
                Fish(fishRoot, "Squid", 2, 2, false, true, 0.3f, 1.2f),
                Fish(fishRoot, "Swordfish", 3, 1, true, true, 1.5f, 3.5f),
                Fish(fishRoot, "Kraken", 4, 2, true, true, 5f, 9f),
                Fish(fishRoot, "GoldenCarp", 4, 0, true, true, 0.5f, 1f) };
            // The name "Kraken" must match the Bosses list below and the KrakenEye part's boss
            // field.
            fish[5].boss = true;
            fish[5].location = FishLocation.CentralSea;
            // GoldenCarp is the fish that the legendary jump tile in Fishing.cs names.
            fish[6].lend = true;
            fishs.fishsAttrs = fish.ToArray();

            Stars stars = data.gameObject.Add<Stars>();
            // Four ranks, each with sprite "rank<i>" and a star ceiling that rises 100, 300, 800,
            // 2000.
            stars.ranks = new[] { RankOf(0, 100), RankOf(1, 300), RankOf(2, 800), RankOf(3, 2000) };
            stars.starCoins = 10;
            data.GetComponent<Bosses>().bosses = new[] { "Kraken" };
            Values values = data.GetComponent<Values>();
            values.moneyColor = new Color(0.1f, 0.6f, 0.1f);
            values.specialMoneyColor = new Color(0.9f, 0.7f, 0.1f);
            values.starsColor = new Color(0.9f, 0.9f, 0.2f);
            values.itemValueFactor = 1;

            // Passing true also searches inactive children, so the Rods component is found even
            // when its object starts disabled. The same holds for Ships below.
            Rods rods = globals.GetComponentInChildren<Rods>(true);
            // Arguments in order: name, id, rank, minRank, value, then day min/max and night
            // min/max. Bamboo costs 0 and needs rank 0.
            rods.rods = new[] {
                Rod(rods.transform, "Bamboo", 0, 0, 0, 0, 1, 4, 1, 3), Rod(rods.transform, "Carbon", 1, 1, 0, 5000, 2, 6, 2, 5),
                Rod(rods.transform, "Titanium", 2, 2, 1, 120000, 7, 13, 8, 14) };

            // Items registers its prefabs through Item, and Boats and Parts build on the assets
            // root. Each helper fills its own data component.
            Items();
            Boats();
            Parts();
        }

        /// <summary>
        /// A rank's sprite comes from the "rank&lt;i&gt;" placeholder key.
        /// </summary>
        static Rank RankOf(int i, int maxStars) { return new Rank { sprite = B.Spr("rank" + i), maxStars = maxStars }; }

        static Rod Rod(Transform parent, string name, int id, int rank, int minRank, int value, int dayMin, int dayMax, int nightMin, int nightMax)
        {
            Rod r = B.Go(name, parent).Add<Rod>();
            // The rod's sprite key is "rod_<name>".
            r.name = name; r.id = id; r.rank = rank; r.minRank = minRank; r.value = value; r.sprite = B.Spr("rod_" + name);
            r.dayMin = dayMin; r.dayMax = dayMax; r.nightMin = nightMin; r.nightMax = nightMax;
            // Every rod gets the same single-entry multProb array.
            r.multProb = new[] { 0.1f };
            return r;
        }

        // The grid objects' sprites' material.
        static readonly Material sprites = new Material((Shader)null) { name = "Sprites" };

        // A grid object: lines x cols cells, one TileRenderer a rotation with one blank sprite.
        public static TileObject Tile(string name, Transform parent, int lines, int cols, int rotations)
        {
            // The tile's object lives under the given parent. Its rotations array gets one entry
            // per rotation.
            TileObject t = B.Go(name, parent).Add<TileObject>();
            t.name = name;
            // All grid objects share the one static material.
            t.material = sprites;
            t.lines = lines;
            t.cols = cols;
            t.rotations = new ObjectRotation[rotations];
            // Each rotation is a child "R<r>" holding a TileRenderer with a Sprite child. The
            // blank sprite is 64 px per column by 32 px per line, so a 2x2 table gets 128x64.
            for (int r = 0; r < rotations; r++)
            {
                TileRenderer tr = B.Go("R" + r, t.transform).Add<TileRenderer>();
                B.Sprite2D(tr.transform, "Sprite", B.Spr(name + "_" + r, 64 * cols, 32 * lines), Vector3.zero);
                // space holds lines*cols flags and starts all true, so every cell is occupied. The
                // Table in Boat.cs overwrites these per rotation.
                bool[] space = new bool[lines * cols];
                for (int k = 0; k < space.Length; k++) space[k] = true;
                t.rotations[r] = new ObjectRotation { o = tr, space = space };
            }
            return t;
        }

        // An item prefab in the Resources registry: a TileObject (unless it is only held) with its values.
        public static ItemValues Item(string name, ItemType type, int value, int layer = 0, int lines = 1, int cols = 1, int rotations = 1, bool tile = true)
        {
            // With tile false the item is a plain object with no TileObject or renderers; the
            // baits in Fishing.cs are built this way.
            GameObject g = tile ? Tile(name, assets.transform, lines, cols, rotations).gameObject : B.Go(name, assets.transform);
            ItemValues v = g.Add<ItemValues>();
            v.type = type;
            // Both text keys derive from the name. The bait buttons in Fishing.cs use the same
            // "item_<name>" key for their labels.
            v.showName = new TextLang { keyName = "item_" + name };
            v.desc = new TextLang { keyName = "item_" + name + "_desc" };
            v.sprite = B.Spr("item_" + name);
            v.value = value;
            v.layer = layer;
            // Only items with a positive value get stars, so EmptyTile and ShipObject (value 0)
            // get none.
            v.stars = value > 0;
            // The prefab becomes loadable by the path "Objects/Objects/<name>".
            Resources.Register("Objects/Objects/" + name, g);
            return v;
        }

        static void Items()
        {
            // EmptyTile must be registered here before the Resources.Load below asks for it;
            // otherwise GetComponent would be called on a missing object.
            Item("EmptyTile", ItemType.None, 0);
            ItemValues ship = Item("ShipObject", ItemType.None, 0);
            // The ship tile's sprite is the first SpriteRenderer found, which is under rotation R0
            // because Item builds one rotation by default.
            ship.gameObject.Add<ShipTileObject>().sprite = ship.GetComponentInChildren<SpriteRenderer>(true);
            // The boat's picture keeps the material that holds its baked textures.
            ship.GetComponentInChildren<SpriteRenderer>(true).gameObject.Add<TileObjectSprite>().lockMaterial = true;
            Ships ships = globals.GetComponentInChildren<Ships>(true);
            ships.shipObject = ship.GetComponent<TileObject>();
            ships.emptyTile = Resources.Load<GameObject>("Objects/Objects/EmptyTile").GetComponent<TileObject>();
        }

        // A layer that the editor edits (its index i in EditableLayers) and that is saved under preName.
        static void Edited(TileMapLayer layer, int i, string preName, List<string> preNames)
        {
            // i is the layer's index in the editor's layers.
            layer.gameObject.Add<EditableLayer>().i = i;
            // MapPersistence saves this layer under preName. Each name is also collected into
            // preNames, so the shared list ends up holding every floor layer of every boat.
            MapPersistence save = layer.gameObject.Add<MapPersistence>();
            save.map = layer;
            save.preName = preName;
            preNames.Add(preName);
        }

        // A boat prefab (Objects/Ships/<name>), its price in money (or in coins) and the rank it asks
        // for: its floors, each a tile grid with the objects layer that the boat editor edits (saved
        // under "ship<id><floor>1"), the deck (saved under "ship<id><floor>2", loaded before the
        // objects that stand on it; the editor's layer 0, so a tap picks the furniture on it first)
        // and a roof that edit mode hides.
        static ShipValues Boat(string name, int id, int[] floorsLayout, int capacity, int value, int minRank, List<string> preNames, bool coins = false)
        {
            // The boat is built under assets and registered at the end, like the items.
            GameObject g = B.Go(name, assets.transform);
            Ship ship = g.Add<Ship>();
            ship.id = id;
            ship.floorsLayout = floorsLayout;
            ship.cameraSize = 4;
            // Swing starts disabled, so a fresh boat does not rock.
            Swing swing = g.Add<Swing>();
            swing.center = B.Go("Center", g.transform);
            swing.intensity = 0.02f; swing.speed = 1; swing.rotateIntensity = 0.5f; swing.rotateSpeed = 0.8f;
            swing.enabled = false;
            // The floor count is the sum of floorsLayout; for example {2, 1} gives three floors,
            // Floor1 to Floor3.
            int floors = 0;
            foreach (int n in floorsLayout) floors += n;
            ship.floors = new ShipFloor[floors];
            for (int f = 0; f < floors; f++)
            {
                ShipFloor floor = B.Go("Floor" + (f + 1), g.transform).Add<ShipFloor>();
                floor.baseSprite = B.Sprite2D(floor.transform, "Base", B.Spr(name + "_floor", 512, 256), Vector3.zero).gameObject;
                TileMap grid = Grid(floor.transform, 6, 8);
                // Both layers share one 6x8 grid. grid.layers lists the objects layer before the
                // deck.
                TileMapLayer deck = Layer(grid, "Deck", -1), layer = Layer(grid, "Layer", 0);
                grid.layers = new MapLayer[] { layer, deck };
                // Save names join the boat id, the floor number from 1, and 1 for objects or 2 for
                // deck. For Yacht (id 1), floor 2 gives "ship121" and "ship122".
                Edited(layer, 1, "ship" + id + (f + 1) + "1", preNames);
                Edited(deck, 0, "ship" + id + (f + 1) + "2", preNames);
                // The roof sits one unit above the floor's base.
                B.Sprite2D(floor.transform, "Roof", B.Spr("roof"), new Vector3(0, 1, 0)).gameObject.Add<HideInEdit>();
                ship.floors[f] = floor;
            }
            ShipValues v = g.Add<ShipValues>();
            // coins only sets specialMoney. The Catamaran is priced 80 with coins true, while the
            // others use money.
            v.name = name; v.id = id; v.floors = floors; v.capacity = capacity; v.value = value; v.minRank = minRank; v.specialMoney = coins;
            v.showName = name; v.sprite = B.Spr("boat_" + name);
            Resources.Register("Objects/Ships/" + name, g);
            return v;
        }

        // Seven boats, as the trophy for boats asks.
        static void Boats()
        {
            // One list is shared by all seven boats. It fills in boat order, then floor order,
            // then objects before deck: "ship011", "ship012", "ship111", and so on.
            List<string> preNames = new List<string>();
            // The boat ids run 0 to 6 in the same order as the array.
            data.GetComponent<ShipsAttrs>().shipsAttrs = new[] {
                Boat("Dinghy", 0, new[] { 1 }, 10, 20000, 0, preNames),
                Boat("Yacht", 1, new[] { 2, 1 }, 30, 150000, 1, preNames),
                Boat("Sloop", 2, new[] { 1 }, 15, 50000, 0, preNames),
                Boat("Catamaran", 3, new[] { 1, 1 }, 25, 80, 1, preNames, true),
                Boat("Trawler", 4, new[] { 2 }, 50, 300000, 2, preNames),
                Boat("Schooner", 5, new[] { 2, 1 }, 40, 500000, 2, preNames),
                Boat("Galleon", 6, new[] { 3 }, 80, 1000000, 3, preNames) };
            // Runs after every Boat call, so the array holds every boat's floor save names.
            data.GetComponent<DataProcess>().floorsPreNames = preNames.ToArray();
        }

        // The own fish's parts: one default part of each type, a second of some, a boss's part.
        static FishPart Part(Transform parent, List<FishPart> list, string name, FishPartType type, bool isDefault, int value, FishAtributeType atribute = FishAtributeType.None, int boost = 0)
        {
            // The id is the part's position in the list, so the ids match the indexes of
            // parts.parts set in Parts. Parts must be added to one list, in order.
            FishPart p = B.Go(name, parent).Add<FishPart>();
            p.id = list.Count;
            p.name = name;
            // The shown name is looked up by TextLang.get when the part is built, whereas items
            // store only the key in a TextLang.
            p.showName = TextLang.get("part_" + name);
            p.type = type;
            p.isDefault = isDefault;
            p.value = value;
            p.atribute = atribute;
            p.atributeBoost = boost;
            p.sprite = B.Spr("part_" + name, 64, 32);
            p.size = 0.2f;
            // Only body parts get the attachment points for skin, fin, dorsal, tail and eye,
            // placed at fixed offsets from the body's origin.
            if (type == FishPartType.Body)
            {
                p.skinPos = B.Go("SkinPos", p.transform).transform;
                p.finPos = B.Go("FinPos", p.transform).transform;
                p.finPos.localPosition = new Vector3(0, -0.1f, 0);
                p.dorsalPos = B.Go("DorsalPos", p.transform).transform;
                p.dorsalPos.localPosition = new Vector3(0, 0.15f, 0);
                p.tailPos = B.Go("TailPos", p.transform).transform;
                p.tailPos.localPosition = new Vector3(-0.3f, 0, 0);
                p.eyePos = B.Go("EyePos", p.transform).transform;
                p.eyePos.localPosition = new Vector3(0.2f, 0.05f, 0);
            }
            list.Add(p);
            return p;
        }

        static FishAtribute Atribute(FishAtributeType type, float min, float max)
        {
            // Every attribute's max is fixed at 10.
            return new FishAtribute { type = type, minValue = min, maxValue = max, max = 10 };
        }

        static void Parts()
        {
            FishParts parts = data.gameObject.Add<FishParts>();
            Transform root = B.Go("Parts", assets.transform).transform;
            List<FishPart> list = new List<FishPart>();
            // The six default parts, one per part type, come first and take ids 0 to 5.
            Part(root, list, "BasicBody", FishPartType.Body, true, 0);
            Part(root, list, "BasicSkin", FishPartType.Skin, true, 0);
            Part(root, list, "BasicDorsal", FishPartType.Dorsal, true, 0);
            Part(root, list, "BasicFin", FishPartType.Fin, true, 0);
            Part(root, list, "BasicTail", FishPartType.Tail, true, 0);
            Part(root, list, "BasicEye", FishPartType.Eye, true, 0);
            // The extra parts have these conditions: SharpFin needs rank 1, GoldTail is special,
            // and KrakenEye is tied to the Kraken boss by name.
            Part(root, list, "SharpFin", FishPartType.Fin, false, 5000, FishAtributeType.Agility, 2).minRank = 1;
            Part(root, list, "GoldTail", FishPartType.Tail, false, 30, FishAtributeType.Pull, 2).isSpecial = true;
            // The boss name must match the Kraken fish and the Bosses list.
            Part(root, list, "KrakenEye", FishPartType.Eye, false, 0, FishAtributeType.Resistance, 3).boss = "Kraken";
            parts.parts = list.ToArray();
            // Each attribute type gets its min and max range.
            parts.atributes = new[] {
                Atribute(FishAtributeType.Pull, 0.5f, 3), Atribute(FishAtributeType.Agility, 0.5f, 2),
                Atribute(FishAtributeType.ForceMin, 1, 6), Atribute(FishAtributeType.ForceMax, 3, 12),
                Atribute(FishAtributeType.Resistance, 5, 20) };
        }
    }
}
