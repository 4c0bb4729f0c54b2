using System;
using System.Collections.Generic;
using Example;
using UnityEngine;
using Xunit;

public class FishingTests
{
    const string Battle = "Canvas/Dialogs/FishCatch/Screen", Baits = "Canvas/Menus/WorldMenu/Baits/";

    // A save that owns the small boat (its hold takes 10 of each fish) and, with carbon, uses the better rod.
    static Action Save(bool carbon = false, Action more = null)
    {
        return () =>
        {
            SecurePrefs.instance.set("ships0.a=", 1, false, false);
            if (carbon) { SecurePrefs.instance.set("rods1.a=", 1, true); SecurePrefs.instance.set("actual_rod=", 1, true); }
            more?.Invoke();
        };
    }

    static void EnterMap(int k)
    {
        Host.Click("Canvas/Menus/MainMenu/World");
        Host.Wait(1);
        Host.Click("Canvas/Menus/WorldMenu/MapScreen/Buttons/Map" + k);
    }

    static FishJump WaitJump(bool legendary = false)
    {
        for (int f = 0; f < 900; f++)
        {
            foreach (FishJump j in UnityEngine.Object.FindObjectsOfType<FishJump>())
                if (j.name.StartsWith("Legend") == legendary) return j;
            Host.Frames(1);
        }
        return null;
    }

    static void PullUntilOver()
    {
        for (int k = 0; k < 300 && Host.Find(Battle).activeSelf; k++) Host.Click(Battle + "/Pull");
    }

    // A fish jumps on the shown map; the player taps it and pulls until the battle ends,
    // fish after fish until one is caught (the back key waits meanwhile): it is in the hold
    // (notice, first-catch popup), with its size record and the caught count, and comes back from
    // the save.
    [Fact]
    public void AJumpingFishIsTappedAndCaught()
    {
        using (TestGame game = new TestGame(seed: Save(true)))
        {
            EnterMap(0);
            string name = null;
            for (int n = 0; n < 15 && FishValues.collected == 0; n++)
            {
                FishJump jump = WaitJump();
                name = jump.fishName;
                Host.Tap(jump.transform.position.x, jump.transform.position.y);
                Assert.Contains("Fish [fish_" + name + "]", Host.Show(Battle));
                Assert.True(jump == null);
                Host.Key("Cancel");
                Assert.NotNull(Globals.maps.getActual());
                PullUntilOver();
            }
            FishValues fish = FishsAttrs.get(name);
            Assert.Equal(1, FishValues.collected);
            Assert.Equal(1, fish.quantity);
            Assert.InRange(fish.sizeRecord, fish.minSize, fish.maxSize);
            Host.Frames(10);
            Assert.Contains("Quantity \"1\"", Host.Show("Canvas/HUD/Notices"));
            Assert.Contains("Fish [fish_" + name + "]", Host.Show("Canvas/Dialogs/FishFound"));
            Assert.Empty(game.exceptions);
            game.Restart();
            Assert.Equal(1, FishsAttrs.get(name).quantity);
            Assert.Equal(1, FishValues.collected);
        }
    }

    // The battle's ends: pulled to the top with a full hold (the fish stays out, uncounted, and
    // "fish_limit" shows), left alone (the bar runs down: lost), or held (the bar frozen) until the
    // clock runs out.
    [Theory]
    [InlineData("win", 10)]
    [InlineData("lose", 0)]
    [InlineData("timeout", 0)]
    public void TheBattleEndsInAWinALossOrATimeout(string end, int held)
    {
        using (TestGame game = new TestGame(seed: Save(true, () => SecurePrefs.instance.set("fishs0.q=", held, false, false))))
        {
            FishCatchManager.startCatch("Sardine", null);
            Host.Frames(1);
            Assert.Contains("Min \"-6\"", Host.Show(Battle));
            float t = Time.time;
            if (end == "win") PullUntilOver();
            if (end == "timeout") TestGame.Get<BattleValue>().freeze();
            for (int f = 0; f < 1200 && Host.Find(Battle).activeSelf; f++) Host.Frames(1);
            Assert.False(Host.Find(Battle).activeSelf);
            float took = Time.time - t;
            if (end == "lose") Assert.InRange(took, 9, 11);
            if (end == "timeout") Assert.InRange(took, 29.5f, 31);
            Assert.Equal(held, FishsAttrs.get("Sardine").quantity);
            Assert.Equal(0, FishValues.collected);
            Assert.Equal(held == 10, Host.Show("Canvas/Dialogs/Msg").Contains(TextLang.get("fish_limit")));
            Assert.Empty(game.exceptions);
        }
    }

    // Baits from the world menu. The worm bait runs (icon, countdown, one fewer); a second
    // timed bait is refused; the moon bait turns day to night and the sun bait back, each only when it can.
    [Fact]
    public void BaitsAreUsedFromTheWorldMenu()
    {
        using (TestGame game = new TestGame(seed: Save()))
        {
            EnterMap(0);
            Host.Click(Baits + "WormBait");
            Assert.Equal("WormBait", BaitManager.inUse().name);
            Assert.Matches("Icon \\[item_WormBait\\]\\n\\s+Time \"1:5\\d\"", Host.Show("Canvas/HUD/Bait"));
            Host.Click(Baits + "GoldBait");
            Assert.Equal("WormBait", BaitManager.inUse().name);
            Host.Click(Baits + "SunBait");
            Assert.False(TimeSystem.isNight());
            Host.Click(Baits + "MoonBait");
            Assert.True(TimeSystem.isNight());
            Host.Click(Baits + "SunBait");
            Assert.False(TimeSystem.isNight());
            Assert.Equal(new[] { 1, 2, 1, 1 }, Array.ConvertAll(new[] { "WormBait", "GoldBait", "SunBait", "MoonBait" }, b => ItemsAttrs.get(b).count));
            Assert.Contains("Count \"1\"", Host.Show(Baits + "WormBait"));
            Assert.Empty(game.exceptions);
        }
    }

    // With the gold bait (type 4) a legendary fish comes within 10 s; its tap battles it.
    [Fact]
    public void TheGoldBaitBringsALegendaryFishToBattle()
    {
        using (TestGame game = new TestGame(seed: Save()))
        {
            EnterMap(0);
            Host.Click(Baits + "GoldBait");
            Host.Wait(10);
            FishJump lend = WaitJump(true);
            Assert.Equal("GoldenCarp", lend.fishName);
            Host.Tap(lend.transform.position.x, lend.transform.position.y);
            Assert.Contains("Fish [fish_GoldenCarp]", Host.Show(Battle));
            Assert.Empty(game.exceptions);
        }
    }

    // FishMap.selectFish on the shown map: by day the day fish, at night (after the moon bait) the
    // night fish, each by its tier's prob; a worm bait (type 0) adds its boost to rarity 2.
    [Theory]
    [InlineData(null, "Mackerel,Sardine,Swordfish,Tuna", "Tuna", 0.12, 0.21)]
    [InlineData("WormBait", "Mackerel,Sardine,Swordfish,Tuna", "Tuna", 0.43, 0.55)]
    [InlineData("MoonBait", "Mackerel,Squid,Swordfish", "Squid", 0.21, 0.31)]
    public void SelectFishTakesTheTimeOfDayAndTheBait(string bait, string names, string boosted, double min, double max)
    {
        using (TestGame game = new TestGame(seed: Save()))
        {
            EnterMap(0);
            if (bait != null) Host.Click("Canvas/Menus/WorldMenu/Baits/" + bait);
            SortedDictionary<string, int> seen = new SortedDictionary<string, int>();
            const int n = 3000;
            for (int k = 0; k < n; k++)
            {
                string s = FishMap.selectFish(3, 3);
                seen[s] = seen.TryGetValue(s, out int c) ? c + 1 : 1;
            }
            Assert.Equal(names, string.Join(",", seen.Keys));
            Assert.InRange(seen[boosted] / (double)n, min, max);
        }
    }

    // A fish's stats blend its tier with the next one by its rank (the top tier with itself) and add
    // its tier's rank bonus (rank 3 takes the last of the three).
    [Theory]
    [InlineData(2, 3, 4, 7, 9, 0.99f, 30, 510, 0.15f)]
    [InlineData(4, 0, 5, 10, 16, 1.6f, 80, 2000, 0.5f)]
    public void CalculateAttrsBlendsTwoTiersByRank(int rarity, int rank, int minN, int maxN, int resistance, float pull, int stars, int value, float drop)
    {
        using (TestGame game = new TestGame())
        {
            FishValues f = new GameObject("Fish").AddComponent<FishValues>();
            f.rarity = rarity;
            f.rank = rank;
            FishsAttrs.calculateAttrs(f);
            Assert.Equal(new[] { minN, maxN, resistance, stars, value, value }, new[] { f.minNumber, f.maxNumber, f.resistance, f.stars, f.startValue, f.value });
            Assert.Equal(pull, f.pullForce, 3);
            Assert.Equal(drop, f.dropChance, 3);
        }
    }

    // Fish leave the hold (as a mission takes them) and the price of that fish falls while a
    // known fish of its rarity gains; the factors are saved and come back.
    [Fact]
    public void SoldFishGetCheaperAndThePricesAreKept()
    {
        Action fish = () =>
        {
            SecurePrefs.instance.set("fishs0.q=", 5, false, false);
            SecurePrefs.instance.set("fishs0.k=", 1, false, false);
            SecurePrefs.instance.set("fishs1.k=", 1, false, false);
        };
        using (TestGame game = new TestGame(seed: Save(false, fish)))
        {
            FishValues sardine = FishsAttrs.get("Sardine"), mackerel = FishsAttrs.get("Mackerel");
            Assert.Equal(new[] { 100, 130 }, new[] { sardine.value, mackerel.value });
            sardine.sub(3);
            Host.Wait(0.5f);
            Assert.InRange(sardine.value, 50, 60);
            Assert.InRange(mackerel.value, 180, 195);
            int[] values = Array.ConvertAll(FishsAttrs.attrs.fishsAttrs, f => f.value);
            game.Restart();
            Assert.Equal(values, Array.ConvertAll(FishsAttrs.attrs.fishsAttrs, f => f.value));
            Assert.Empty(game.exceptions);
        }
    }

    // Prices stay within 0.5 to 2 times the start value: saved factors out of range are clamped, and
    // sales and a minute's drift keep them inside.
    [Fact]
    public void PricesStayWithinHalfAndTwiceTheStartValue()
    {
        Action factors = () =>
        {
            SecurePrefs.instance.set("ResetedFishFactors", 1);
            SecurePrefs.instance.set("FishFactorValue0", 5f);
            SecurePrefs.instance.set("FishFactorValue1", 0.1f);
            SecurePrefs.instance.set("fishs1.q=", 8, false, false);
            SecurePrefs.instance.set("fishs0.k=", 1, false, false);
        };
        using (TestGame game = new TestGame(seed: Save(false, factors)))
        {
            Assert.Equal(new[] { 200, 65 }, new[] { FishsAttrs.get("Sardine").value, FishsAttrs.get("Mackerel").value });
            FishsAttrs.get("Mackerel").sub(8);
            for (int s = 0; s < 60; s++)
            {
                Host.Wait(1);
                foreach (FishValues f in FishsAttrs.attrs.fishsAttrs)
                    Assert.InRange(f.value, f.startValue / 2, f.startValue * 2);
            }
            Assert.Empty(game.exceptions);
        }
    }
}
