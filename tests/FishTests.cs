/*
 * Tests for the player's own fish, driven through the game's menus by Host clicks and seeded by
 * saved prefs: the first spends points, picks a tail colour and renames, then restarts to check
 * everything was saved; the second seeds attribute values and checks the rarity, rank and stats
 * derived from them.
 */
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FishTests
{
    const string Fish = "Canvas/Menus/FishsMenu/Swap/Fish/Screen/", Edit = "Canvas/Menus/FishsMenu/Swap/Edit/";

    // Points spent on an attribute (within 0..max), a colour, a rename; the picture and stats follow, all saved.
    [Fact]
    public void OwnFishTakesPointsColourAndNameAndKeepsThem()
    {
        using (TestGame game = new TestGame(seed: () => PlayerPrefs.SetInt("my_fish_points", 2)))
        {
            Host.Click("Canvas/Menus/MainMenu/Fishs");
            Host.Frames(20);
            Host.Click("Canvas/Menus/FishsMenu/Swap/Tabs/Edit");
            Host.Frames(20);
            float pull = FishsAttrs.get("MyFish").pullForce;
            Host.Click(Edit + "Agility/Sub");
            // Three Adds from two points: the asserts expect Pull 2 and no points left, so an Add
            // without a point to spend has no effect.
            for (int i = 0; i < 3; i++) Host.Click(Edit + "Pull/Add");
            Assert.Contains("Text \"Pull: 2\"", Host.Show(Edit + "Pull"));
            Assert.Contains("Text \"Agility: 0\"", Host.Show(Edit + "Agility"));
            Assert.Equal(0, FishParts.instance.points);
            Assert.True(FishsAttrs.get("MyFish").pullForce > pull);
            // Gives one point back, which is why the restart below finds 1 point and Pull at 1.
            Host.Click(Edit + "Pull/Sub");
            Host.Click(Edit + "TailColors/Red");
            Host.Click("Canvas/Menus/FishsMenu/Swap/Tabs/Fish");
            Host.Frames(20);
            Assert.Equal(Color.red, Host.Find(Fish + "View/Transform/Tail").GetComponent<Image>().color);
            Host.Click(Fish + "Info/Rename");
            Host.Type("Canvas/Dialogs/NameCreate/Screen/Input", "Nemo");
            Host.Click("Canvas/Dialogs/NameCreate/Screen/Confirm");
            Assert.Contains("Name \"Nemo\"\n  Points \"1\"", Host.Show(Fish + "Info"));
            Assert.Equal("Nemo", FishsAttrs.get("MyFish").showName);
            // Values read after the restart can only come from the save.
            game.Restart();
            Assert.Equal("Nemo", FishParts.instance.name);
            Assert.Equal(1, FishParts.instance.points);
            Assert.Equal(1, FishParts.instance.getAtribute(FishAtributeType.Pull).value);
            Assert.Equal(Color.red, FishParts.instance.getAttr(FishPartType.Tail).color);
            Assert.Empty(game.exceptions);
        }
    }

    // The own fish's rarity and rank come from the mean of its attribute factors, part boosts included.
    [Theory]
    [InlineData(4, 4, 4, 5, 5, false, 3, 1)]
    [InlineData(1, 2, 2, 2, 2, true, 2, 0)]
    public void UpdateGivesRarityAndRankFromAttributes(int pull, int agility, int forceMin, int forceMax, int resistance, bool goldTail, int rarity, int rank)
    {
        using (TestGame game = new TestGame(seed: () =>
        {
            int[] v = { pull, agility, forceMin, forceMax, resistance };
            string[] n = { "Pull", "Agility", "ForceMin", "ForceMax", "Resistance" };
            for (int i = 0; i < 5; i++) PlayerPrefs.SetInt("my_fish_" + n[i], v[i]);
            // Owns fish part 7 and sets it as the current tail.
            if (goldTail) { PlayerPrefs.SetInt("fishPart7.a=", 1); PlayerPrefs.SetInt("actual_fishPartTail.id=", 7); }
        }))
        {
            FishValues f = FishsAttrs.get("MyFish");
            Assert.Equal(rarity, f.rarity);
            Assert.Equal(rank, f.rank);
            // The gold tail adds 2 to Pull. For example, Pull 4 without it gives Lerp(0.5, 3, 0.4)
            // = 1.5, and Pull 1 with it gives Lerp(0.5, 3, 0.3) = 1.25.
            Assert.Equal(Mathf.Lerp(0.5f, 3, (pull + (goldTail ? 2 : 0)) / 10f), f.pullForce, 4);
            // The result is rounded down: ForceMax 5 gives Lerp(3, 12, 0.5) = 7.5, so 7, and
            // ForceMax 2 gives 4.8, so 4.
            Assert.Equal(Mathf.FloorToInt(Mathf.Lerp(3, 12, forceMax / 10f)), f.maxNumber);
        }
    }
}
