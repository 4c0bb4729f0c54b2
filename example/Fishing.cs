// Fishing (jobs 4-7): on each fishing map the fish that jump (FishMap, FishJumpGenerator) and the
// legendary fish (LendaryFishGenerator); the battle dialog (FishCatchManager with its bar, clock,
// size and rate); the baits, which the player uses from the world menu's bait buttons (BaitButton).
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        static TileObject fishJump, legendary;

        // A fish in the water: its sprite's one state ends after life seconds and the fish leaves;
        // its collider, inside its tile, takes the Manager's tap (FishJump.OnClick starts the battle).
        static TileObject Jump(string name, string fishName, float life)
        {
            TileObject t = Tile(name, assets.transform, 1, 1, 1);
            t.canSelect = false;
            FishJump f = t.gameObject.Add<FishJump>();
            f.fishName = fishName;
            f.sprite = t.GetComponentInChildren<SpriteRenderer>(true).gameObject;
            f.sprite.Add<Animator>().AddState("Jump", life, false);
            t.gameObject.Add<BoxCollider2D>().size = new Vector2(0.8f, 0.4f);
            return t;
        }

        static ItemValues Bait(string name, int type, float duration, int value)
        {
            ItemValues v = Item(name, ItemType.Bait, value, tile: false);
            v.startCount = 2;
            BaitValues b = v.gameObject.Add<BaitValues>();
            b.type = type;
            b.duration = duration;
            return v;
        }

        static partial void FishingParts()
        {
            Bait("WormBait", 0, 120, 500);
            Bait("GoldBait", 4, 120, 5000).maxCount = 3;
            Bait("SunBait", 5, 0, 300);
            Bait("MoonBait", 6, 0, 300);
            Transform baits = B.Ui("Baits", worldMenu.transform).transform;
            foreach (string name in new[] { "WormBait", "GoldBait", "SunBait", "MoonBait" })
            {
                Button b = B.Btn(baits, name, "item_" + name, null, null);
                BaitButton bb = b.gameObject.Add<BaitButton>();
                bb.bait = name;
                bb.count = B.Label(b.transform, "Count");
                b.onClick.AddPersistentListener(bb, "use");
            }

            GameObject screen;
            FishCatchManager fcm = Dialog("FishCatch", out screen).Add<FishCatchManager>();
            Transform s = screen.transform;
            fcm.screen = screen;
            fcm.fishImage = B.Img(s, "Fish");
            BattleValue v = B.Ui("Bar", s).Add<BattleValue>();
            v.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 40);
            v.resizeSmooth = 5;
            v.valueMoveSmooth = 3;
            v.maxSize = 400;
            v.valueView = B.Img(v.transform, "Marker", B.Spr("marker")).gameObject;
            v.valueText = B.Label(v.transform, "Value");
            Animator a = v.valueText.gameObject.Add<Animator>();
            a.AddState("Idle", 1, true);
            a.AddState("Good", 0.3f, false);
            a.AddState("Bad", 0.3f, false);
            v.minText = B.Label(v.transform, "Min");
            v.maxText = B.Label(v.transform, "Max");
            fcm.value = v;
            fcm.timeout = B.Ui("Time", s).Add<BattleTimeout>();
            fcm.timeout.timeText = B.Label(fcm.timeout.transform, "Seconds");
            fcm.timeout.timeText.gameObject.Add<Animator>().AddState("Pulse", 1, true);
            fcm.size = B.Label(s, "Size").gameObject.Add<BattleFishSize>();
            fcm.size.text = fcm.size.GetComponent<Text>();
            fcm.size.normalColor = Color.white;
            fcm.size.recordColor = Color.yellow;
            fcm.rate = B.Label(s, "Rate").gameObject.Add<BattleRate>();
            fcm.rate.rates = new[] { new Rate { p = 0.5f, text = "Weak" }, new Rate { p = 1, text = "Poor" }, new Rate { p = 1.5f, text = "Good" }, new Rate { p = 2, text = "Great" } };
            fcm.rate.goodSound = B.Snd(fcm.rate.transform, "GoodSound", 0.3f);
            fcm.rate.badSound = B.Snd(fcm.rate.transform, "BadSound", 0.3f);
            B.Btn(s, "Pull", "pull", fcm, "pull");
        }

        // Each map: its fish by day and night (the boss and the legendary fish jump no other way),
        // a fish every 2 to 5 s, a legendary one each minute with chance 0.5 (each 10 s with a gold bait).
        static partial void FishingMap(Map map, int k)
        {
            if (k == 0)
            {
                fishJump = Jump("FishJump", null, 6);
                legendary = Jump("Legend_GoldenCarp", "GoldenCarp", 30);
            }
            GameObject g = map.gameObject;
            FishMap fm = g.Add<FishMap>();
            fm.map = g.GetComponent<TileMap>();
            fm.fill = k == 0 ? new[] { "Sardine", "Mackerel", "Tuna", "Squid", "Swordfish" } : new[] { "Mackerel", "Tuna", "Squid", "Swordfish" };
            FishJumpGenerator jumps = g.Add<FishJumpGenerator>();
            jumps.fishBase = fishJump;
            jumps.objects = (TileMapLayer)map.objects;
            jumps.minDelay = 2;
            jumps.maxDelay = 5;
            LendaryFishGenerator lend = g.Add<LendaryFishGenerator>();
            lend.lendaries = new[] { legendary };
            lend.onlyDaylendaries = new TileObject[0];
            lend.onlyNightlendaries = new TileObject[0];
            lend.objects = jumps.objects;
            lend.prob = 0.5f;
        }
    }
}
