using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NpcTests
{
    const string D = "Canvas/Dialogs/";

    // The catalogue's fish by index: Sardine, Mackerel, Tuna, Squid, Swordfish, Kraken, GoldenCarp.
    static void Hold(int fish, int quantity) { SecurePrefs.instance.set("fishs" + fish + ".q=", quantity); SecurePrefs.instance.set("fishs" + fish + ".k=", 1); }

    static void EnterMap(int k)
    {
        Host.Frames(30);
        Host.Click("Canvas/Menus/MainMenu/World");
        Host.Frames(30);
        Host.Click("Canvas/Menus/WorldMenu/MapScreen/Buttons/Map" + k);
        Host.Frames(5);
    }

    static bool Shown(string path) { GameObject g = Host.Find(path); return g != null && g.activeInHierarchy; }

    // The NPC's mission, completed with the fish held; the next one; another; saved.
    [Fact]
    public void NpcMissionCompletesGivesTheRewardAndMovesOn()
    {
        using (TestGame game = new TestGame(seed: () => Hold(0, 2)))
        {
            EnterMap(0);
            Host.Tap(-4, 1);
            string screen = Host.Show(D + "Mission");
            Assert.Contains("Title \"Hungry cat\"", screen);
            Assert.Contains("Text \"2/2\"", screen);
            Assert.Contains("Value \"750\"", screen);
            float money = Money.get();
            Host.Click(D + "Mission/Screen/Complete");
            Assert.Equal(money + 750, Money.get());
            Assert.Equal(0, FishsAttrs.get("Sardine").quantity);
            Assert.Contains("Text \"You earned\"", Host.Show(D + "Reward"));
            Assert.False(Shown(D + "Mission/Screen"));
            Host.Click(D + "Reward/Screen/Ok");
            Host.Tap(-4, 1);
            Assert.Contains("Title \"Harbour party\"", Host.Show(D + "Mission"));
            Host.Click(D + "Mission/Screen/Complete");
            Assert.True(Shown(D + "Mission/Screen"));
            Host.Click(D + "Mission/Screen/Another");
            Assert.Contains("Title \"Big catch\"", Host.Show(D + "Mission"));
            game.Restart();
            EnterMap(0);
            Host.Tap(-4, 1);
            Assert.Contains("Title \"Big catch\"", Host.Show(D + "Mission"));
            Assert.Equal(new[] { true, false, false }, Globals.npcs.npcs[0].completed);
            Assert.Empty(game.exceptions);
        }
    }

    // The boss asks for the map's orbs; complete takes them and starts the battle; pulled with
    // the best rod (bought and chosen in the shop) to a win (on a boat: the fish goes to its hold),
    // it is defeated (saved), unlocks its fish part, gives 4 points and names the next map.
    [Fact]
    public void BossTakesTheOrbsAndIsDefeatedByAWonBattle()
    {
        using (TestGame game = new TestGame(seed: () => { SecurePrefs.instance.set("ships0.a=", 1); SecurePrefs.instance.set("itemsSeaOrb.c=", 3); SecurePrefs.instance.set("rank", 1); SecurePrefs.instance.set("ShopMenuHint", 1); }))
        {
            Host.Click("Canvas/Menus/MainMenu/Shop");
            Host.Frames(20);
            Host.Click("Canvas/Menus/ShopMenu/Swap/Tabs/Page1");
            Host.Frames(20);
            Host.Click("Canvas/Menus/ShopMenu/Swap/Page1/Rod(Clone)#3/Buy");
            Host.Click("Canvas/Menus/ShopMenu/Swap/Page1/Rod(Clone)#3/Choose");
            Assert.Equal("Titanium", Globals.rods.get().name);
            Host.Click("Canvas/Menus/ShopMenu/Back");
            EnterMap(0);
            Host.Tap(2, 2);
            Assert.Contains("Text \"3/3\"", Host.Show(D + "GenericMission"));
            Host.Click(D + "GenericMission/Screen/NPC/Complete");
            Assert.Equal(0, ItemsAttrs.get("SeaOrb").count);
            Assert.True(FishParts.instance.getBossPart("Kraken").available);
            for (int k = 0; k < 100 && Shown(D + "FishCatch/Screen"); k++) Host.Click(D + "FishCatch/Screen/Pull");
            Host.Frames(2);
            Assert.True(Bosses.instance.isDefeated("Kraken"));
            Assert.Equal(4, FishParts.instance.points);
            Assert.Contains("You caught Kraken! The way to East River is open.", Host.Show(D + "Msg"));
            Assert.False(Shown("World/CentralSea/Objects/Boss"));
            game.Restart();
            EnterMap(0);
            Assert.True(Bosses.instance.isDefeated("Kraken"));
            Assert.False(Shown("World/CentralSea/Objects/Boss"));
            Assert.Empty(game.exceptions);
        }
    }

    // A container waits for its delay, lies on the map entered after it; a tap gives its reward.
    [Fact]
    public void ContainerAppearsAfterItsDelayAndGivesItsReward()
    {
        using (TestGame game = new TestGame())
        {
            Host.Wait(21);
            EnterMap(0);
            Container c = TestGame.Get<Container>();
            float money = Money.get();
            int value = c.reward.value;
            Host.Tap(c.transform.position.x, c.transform.position.y);
            Assert.Equal(money + value, Money.get());
            Assert.Contains("Text \"You found\"", Host.Show(D + "Reward"));
            Assert.Null(TestGame.Get<Container>());
            Assert.Empty(game.exceptions);
        }
    }

    // The roulette refuses a buy without the money, spins after a video or a buy with back
    // disabled, and gives the reward of the 22.5° sector under the pointer (back closes the reward first).
    [Fact]
    public void RouletteSpinsAndGivesTheSectorUnderThePointer()
    {
        using (TestGame game = new TestGame(seed: () => { SecurePrefs.instance.set("money", 4999); SecurePrefs.instance.set("money_check", 4999 + 379); }))
        {
            EnterMap(0);
            Host.Tap(0, -3);
            Host.Click(D + "Roulette/Screen/Buttons/Buy");
            Assert.Equal(4999, Money.get());
            Host.Click(D + "Roulette/Screen/Buttons/Video");
            Spin();
            Money.add(1000, null);
            float money = Money.get();
            Host.Click(D + "Roulette/Screen/Buttons/Buy");
            Assert.Equal(money - 5000, Money.get());
            Spin();
            Host.Key("Cancel");
            Assert.False(Shown(D + "Roulette/Screen"));
            Assert.True(Shown("Canvas/Menus/WorldMenu/MapScreen/Buttons"));
            Assert.Empty(game.exceptions);
        }
    }

    static void Spin()
    {
        Host.Frames(15);
        Assert.False(Shown(D + "Roulette/Screen/Buttons"));
        Host.Key("Cancel");
        Assert.True(Shown(D + "Roulette/Screen"));
        Host.Wait(10);
        Quaternion q = Host.Find(D + "Roulette/Screen/Wheel").transform.localRotation;
        float z = 2 * System.MathF.Atan2(q.z, q.w) * 180 / System.MathF.PI;
        MissionRewardAttr r = TestGame.Get<RouletteButton>().rewards[(int)(Mathf.Repeat(-z, 360) / 22.5f)];
        Assert.Equal(r.stars > 0 ? r.getStars().ToString() : Money.getFormated(r.value), Host.Find(D + "Reward/Screen/Reward/Value").GetComponent<Text>().text);
        Host.Key("Cancel");
        Assert.True(!Shown(D + "Reward/Screen") && Shown(D + "Roulette/Screen/Buttons"));
    }

    // An offer whose fish are held trades them for its item; one with fish missing is refused.
    [Fact]
    public void ExchangeTradesHeldFishForTheItem()
    {
        using (TestGame game = new TestGame(seed: () => { Hold(0, 3); Hold(2, 2); }))
        {
            EnterMap(1);
            Host.Tap(-4, -2);
            Transform offers = Host.Find(D + "Exchange/Screen/Offers").transform;
            Assert.Equal(2, offers.childCount);
            Host.Click(D + "Exchange/Screen/Offers/Offer(Clone)#2/Trade");
            Assert.Equal(0, ItemsAttrs.get("RiverOrb").count);
            Assert.Equal(2, FishsAttrs.get("Tuna").quantity);
            Assert.False(Shown(D + "Reward/Screen"));
            Host.Click(D + "Exchange/Screen/Offers/Offer(Clone)/Trade");
            Assert.Equal(1, ItemsAttrs.get("SeaOrb").count);
            Assert.Equal(0, FishsAttrs.get("Sardine").quantity);
            Assert.Contains("Item [item_SeaOrb]", Host.Show(D + "Reward"));
            Assert.Contains("Text \"0/3\"", Host.Show(D + "Exchange/Screen/Offers"));
            Assert.Empty(game.exceptions);
        }
    }

    // A requirement of each type against one save: fish held, size record, items, a caught boss,
    // every fish of a rarity known, one of each (legendary fish aside), the best rod's rank.
    [Theory]
    [InlineData(RequireType.Fish, "Sardine", 2, true)]
    [InlineData(RequireType.FishSize, "Sardine", 0.2f, true)]
    [InlineData(RequireType.Item, "SeaOrb", 3, true)]
    [InlineData(RequireType.Boss, "Kraken", 0, true)]
    [InlineData(RequireType.AllRarity, null, 1, true)]
    [InlineData(RequireType.OneOfEach, null, 0, true)]
    [InlineData(RequireType.Rod, null, 2, false)]
    public void RequirementsAreValidOnlyWhenMet(RequireType type, string name, float n, bool valid)
    {
        using (TestGame game = new TestGame(seed: () => {
            for (int f = 0; f < 6; f++) Hold(f, f == 0 ? 2 : 1);
            SecurePrefs.instance.set("fishs0.s=", 0.25f);
            SecurePrefs.instance.set("itemsSeaOrb.c=", 3);
            SecurePrefs.instance.set("SpecialFishColected: Kraken", 1);
            SecurePrefs.instance.set("rods1.a=", 1);
        }))
        {
            MissionRequireAttr r = new MissionRequireAttr { type = type, name = name, specialFishName = name, quantity = (int)n, minSize = n, rarity = (int)n, rod = (int)n };
            Assert.Equal(valid, r.valid());
        }
    }

    // The rewards of plain fish missions follow the fish's start values: money 3x, coins 1x,
    // stars 3x per 3000; a special mission (a size) and an item reward keep theirs.
    [Theory]
    [InlineData(0, 0, 750, 0)]
    [InlineData(0, 1, 0, 1)]
    [InlineData(0, 2, 5, 0)]
    [InlineData(1, 0, 2, 0)]
    [InlineData(1, 1, 0, 0)]
    public void MissionRewardsAreSummedFromTheWantedFish(int npc, int mission, int value, int stars)
    {
        using (TestGame game = new TestGame(seed: () => SecurePrefs.instance.set("actualMission" + npc, mission)))
        {
            MissionRewardAttr r = Globals.npcs.getMission(npc).reward;
            Assert.Equal(value, r.value);
            Assert.Equal(stars, r.stars);
        }
    }

    // Next goes to the following open mission (wrapping), another to a random other open one; past
    // the last, missions are generated from the saved seed: the same seed gives the same mission.
    [Fact]
    public void MissionsFollowTheirOrderThenAreGeneratedFromTheSeed()
    {
        using (TestGame game = new TestGame())
        {
            NPCS n = Globals.npcs;
            n.process(0);
            Assert.Equal(1, n.npcs[0].actualMission);
            n.anotheMission(0);
            Assert.Equal(2, n.npcs[0].actualMission);
            n.process(0);
            Assert.Equal(1, n.npcs[0].actualMission);
            n.anotheMission(0);
            Assert.Equal(1, n.npcs[0].actualMission);
            n.process(0);
            MissionAttrs m = n.getMission(0);
            Assert.Equal("quest_generic", m.secText.keyName);
            MissionAttrs again = MissionAttrs.generate(n.npcs[0].rngSeed, 1500, 1);
            Assert.Equal(System.Array.ConvertAll(m.fishs, f => f.name + f.quantity), System.Array.ConvertAll(again.fishs, f => f.name + f.quantity));
            int sum = 0;
            foreach (MissionFishAttr f in m.fishs) sum += f.quantity * FishsAttrs.getRarity(FishsAttrs.get(f.name).rarity).value;
            Assert.Equal(Money.normalize(sum), m.reward.value);
            game.Restart();
            Assert.Equal(again.reward.value, Globals.npcs.getMission(0).reward.value);
            Assert.Equal(m.fishs[0].name, Globals.npcs.getMission(0).fishs[0].name);
            Assert.Empty(game.exceptions);
        }
    }
}
