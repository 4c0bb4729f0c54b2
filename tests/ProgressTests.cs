using System.Collections.Generic;
using Example;
using GooglePlayGames;
using SmartLocalization;
using UnityEngine;
using Xunit;

public class ProgressTests
{
    const string Main = "Canvas/Menus/MainMenu/", Dlg = "Canvas/Dialogs/";
    // A save of these keys and values.
    static System.Action Save(params object[] kv)
    {
        return () => { for (int i = 0; i < kv.Length; i += 2) if (kv[i + 1] is string s) PlayerPrefs.SetString((string)kv[i], s); else PlayerPrefs.SetInt((string)kv[i], (int)kv[i + 1]); };
    }
    static readonly System.Action NoTrophy = () => PlayerPrefs.DeleteKey("Trophy0");

    static bool On(string path) { GameObject g = Host.Find(path); return g != null && g.activeInHierarchy; }
    static void Go(params string[] clicks) { foreach (string c in clicks) { Host.Click(c); Host.Wait(1.2f); } }
    static void EnterMap() { Go(Main + "World", "Canvas/Menus/WorldMenu/MapScreen/Buttons/Map0"); }

    // A second run shows what the player had (saved each minute and at quit); Corrections' fix
    // (a placed Lantern counted) runs once.
    [Fact]
    public void ProgressComesBackInASecondRun()
    {
        using (TestGame game = new TestGame(seed: Save("ships0.a=", 1, "ship1011.n=", 1, "ship1011,0.name=", "Lantern")))
        {
            Money.remove(969696, null);
            PremiumMoney.add(7);
            ItemsAttrs.get("Lantern").add(2);
            FishsAttrs.get("Tuna").add(1.5f);
            Host.Wait(61);
            Assert.Equal(96000000, PlayerPrefs.GetInt("money"));
            TimeSystem.setToNight();
            game.Restart();
            Assert.Matches("96.000.000(.|\\n)*\"7\"(.|\\n)*Hour \"9pm\"", Host.Show("Canvas/HUD"));
            Assert.Equal(3, ItemsAttrs.get("Lantern").count);
            Assert.True(FishsAttrs.get("Tuna").quantity == 1 && FishsAttrs.get("Tuna").sizeRecord == 1.5f);
            Assert.Equal(14 + 20 + 5 + 10, Stars.instance.stars); // 14: the catalogue's start items
            Assert.Equal(0, Globals.ships.actualShip[0]);
        }
    }

    // The scene's tutorial from a clean save locks other controls, goes on by the next button, by
    // screens shown or hidden and by the first boat bought (it is the boat in use; back and the other
    // boats are locked meanwhile), holds the battle clock on its stopBattle step, ends with a battle
    // open; its end is saved.
    [Fact]
    public void TutorialStepsAdvanceAndTheEndIsSaved()
    {
        using (TestGame game = new TestGame(tutorialDone: false, seed: Save("coins", 7)))
        {
            Assert.Contains("\"0\"", Host.Show("Canvas/HUD/Coins"));
            Host.Wait(1.5f);
            Assert.Contains("Welcome aboard", Host.Show("Tutorial"));
            Go("Tutorial/Screen/Next");
            Host.Wait(2.5f);
            Assert.Contains("World [button] (locked)", Host.Show(Main + "World"));
            Assert.Contains("Arrow [arrow]", Host.Show("Tutorial"));
            Go(Main + "Shop");
            Host.Key("Cancel");
            Host.Wait(1.2f);
            Assert.True(On("Canvas/Menus/ShopMenu"));
            Assert.Contains("(locked)", Host.Show("Canvas/Menus/ShopMenu/Swap/Page0/Boat(Clone)#2/Buy"));
            Go("Canvas/Menus/ShopMenu/Swap/Page0/Boat(Clone)/Buy", "Canvas/Menus/ShopMenu/Back");
            Assert.Equal(0, Globals.ships.actualShip[0]);
            EnterMap();
            Assert.True(TutorialManager.getStep().stopBattle);
            FishCatchManager.startCatch("Sardine", null);
            UnityEngine.UI.Text clock = Host.Find(Dlg + "FishCatch/Screen/Time/Seconds").GetComponent<UnityEngine.UI.Text>();
            Host.Wait(1);
            string held = clock.text;
            Host.Wait(1);
            Assert.Equal(held, clock.text);
            Go("Tutorial/Screen/Next");
            Assert.NotEqual(held, clock.text);
            Go("Canvas/Menus/WorldMenu/Back");
            Assert.True(TutorialManager.isFinish());
            Assert.DoesNotContain("(locked)", Host.Show(Main + "Shop"));
            game.Restart();
            Assert.True(PlayerPrefs.GetInt("Tutorial") == 1 && TutorialManager.isFinish());
            Assert.Empty(game.exceptions);
        }
    }

    [Theory, InlineData(1), InlineData(2), InlineData(3), InlineData(4)]
    public void TutorialStepWaitsForItsCondition(int mode)
    {
        using (TestGame game = new TestGame(tutorialDone: false))
        {
            GameObject target = B.Go("Target", null, false);
            TestGame.Get<TutorialManager>().steps = new[] { new Step { text = new TextLang(), waitMode = mode, waitActive = target, waitShip = "Yacht", waitItem = "Lantern" } };
            Host.Wait(3);
            Assert.False(TutorialManager.isFinish());
            if (mode == 1) target.SetActive(true);
            if (mode == 2) ShipsAttrs.get("Yacht").avalible = true;
            if (mode >= 3) ItemsAttrs.get("Lantern").add(1);
            if (mode == 4)
            {
                Globals.maps.showMap();
                Host.Frames(2);
                Scenes.manager.startPlace("Lantern");
                Host.Tap(Camera.main.transform.position.x, Camera.main.transform.position.y);
            }
            Host.Frames(3);
            Assert.True(TutorialManager.isFinish());
        }
    }

    // On a map the clock runs; at night (as a night bait sets it) lights, sounds, music, the
    // lighthouse and the sun's colour change.
    [Fact]
    public void TimePassesAndNightFalls()
    {
        using (TestGame game = new TestGame())
        {
            EnterMap();
            Color day = Camera.main.backgroundColor;
            Assert.Matches("Lamp <lamp>\\n *Gulls <gulls>", Host.Show("World/CentralSea"));
            Host.Wait(50);
            Assert.Contains("Hour \"8am\"", Host.Show("Canvas/HUD/Clock"));
            TimeSystem.setToNight();
            Host.Wait(1);
            string map = Host.Show("World/CentralSea");
            Assert.True(map.Contains("Light <lamp_light>") && !map.Contains("gulls") && Camera.main.backgroundColor.b < day.b);
            Assert.Contains("Hour \"9pm\"", Host.Show("Canvas/HUD/Clock"));
            Assert.True(Host.Find("World/CentralSea/Lighthouse").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Night"));
            foreach (string s in new[] { "Sounds/NightMusic", "World/CentralSea/Crickets", "World/CentralSea/NightSea", "Sounds/DayMusic" })
                Assert.Equal(!s.EndsWith("DayMusic"), Host.Find(s).GetComponent<AudioSource>().isPlaying);
            Assert.Empty(game.exceptions);
        }
    }

    // Past 24 a new day begins: the hour shown goes back to 1am, at night.
    [Fact]
    public void ANewDayBeginsAfterMidnight()
    {
        using (TestGame game = new TestGame(seed: () => PlayerPrefs.SetFloat("time", 23.9999f)))
        {
            Assert.Contains("Hour \"1am\"", Host.Show("Canvas/HUD/Clock"));
            Assert.True(TimeSystem.isNight() && TimeSystem.getDay() == 1);
        }
    }

    // A menu button shows its screen through the transition with the HUD its state asks for;
    // the back key closes the top dialog or panel (the players list), then presses the screen's back
    // button, not while back is disabled (a spinning roulette); a hint's Go button goes to its page.
    [Fact]
    public void MenusSwitchAndTheBackKeyClosesTheTopFirst()
    {
        using (TestGame game = new TestGame())
        {
            Assert.Contains("Button [button] (locked)", Host.Show(Main + "Achievements"));
            Host.Click(Main + "Options");
            Assert.True(On("Canvas/Transition"));
            Host.Wait(1);
            Assert.True(On("Canvas/Menus/OptionsMenu") && !On("Canvas/Menus/MainMenu") && !On("Canvas/Transition"));
            Assert.False(On("Canvas/HUD/Stars") || On("Canvas/HUD/MainButtons"));
            Assert.True(Host.Find("Sounds/MainMusic").GetComponent<AudioSource>().isPlaying);
            MsgManager.show("one");
            AskManager.show("two", (GameObject)null);
            MenuManager.instance.disableBack();
            Host.Key("Cancel");
            Assert.True(On(Dlg + "Ask/Screen"));
            MenuManager.instance.enableBack();
            Host.Key("Cancel");
            Assert.True(!On(Dlg + "Ask/Screen") && On(Dlg + "Msg/Screen"));
            Host.Key("Cancel");
            Assert.True(!On(Dlg + "Msg/Screen") && On("Canvas/Menus/OptionsMenu"));
            Host.Key("Cancel");
            Host.Wait(1);
            Assert.True(On("Canvas/Menus/MainMenu") && On("Canvas/HUD/Stars"));
            Host.Click(Main + "Social/Buttons/Players");
            MsgManager.show("three");
            Host.Key("Cancel");
            Assert.True(!On(Dlg + "Msg/Screen") && On(Main + "Social/Players"));
            Host.Key("Cancel");
            Assert.False(On(Main + "Social/Players"));
            MsgGoManager.show("hint", 4, 0);
            Go(Dlg + "MsgGo/Screen/Go");
            Assert.True(On("Canvas/Menus/WorldMenu"));
            Assert.Empty(game.exceptions);
        }
    }

    // Music, resolution and windowed mode apply at once and are kept for the next run.
    [Fact]
    public void OptionsApplyAndAreKept()
    {
        using (TestGame game = new TestGame())
        {
            const string o = "Canvas/Menus/OptionsMenu";
            Go(Main + "Options");
            Assert.Matches("Music \\(on\\)(.|\\n)*\"1280x720\"(.|\\n)*Windowed \\(off\\)", Host.Show(o));
            foreach (string c in new[] { "Music", "Resolution", "Windowed" }) Host.Click(o + "/" + c);
            Assert.True(Screen.width == 1920 && Screen.height == 1080 && !Screen.fullScreen);
            for (int run = 0; run < 2; run++)
            {
                Host.Find("Sounds").GetComponent<Sounds>().musicMixer.GetFloat("Volume", out float volume);
                Assert.True(volume == -80 && PlayerPrefs.GetInt("Music") == 0);
                game.Restart();
            }
            Go(Main + "Options");
            Assert.Matches("Music \\(off\\)(.|\\n)*\"1920x1080\"(.|\\n)*Windowed \\(on\\)", Host.Show(o));
        }
    }

    // Each key the scene's texts name is in the language file; no screen shows a raw key.
    [Fact]
    public void NoTextShowsARawKey()
    {
        using (TestGame game = new TestGame())
        {
            List<string> keys = new List<string>();
            foreach (GameObject root in Engine.Roots())
            {
                foreach (TextLangUI t in root.GetComponentsInChildren<TextLangUI>(true)) keys.Add(t.keyName);
                foreach (SmartLocalization.Editor.LocalizedText t in root.GetComponentsInChildren<SmartLocalization.Editor.LocalizedText>(true)) keys.Add(t.localizedKey);
            }
            foreach (Step s in TestGame.Get<TutorialManager>().steps) keys.Add(s.text.keyName);
            foreach (TrophyAttrs t in TestGame.Get<TrophyManager>().trophys) keys.Add(t.text.keyName);
            Assert.All(keys, k => Assert.NotEqual(k, LanguageManager.Instance.GetTextValue(k)));
            foreach (string menu in new[] { "Options", "Shop", "Fishs", "World" })
            {
                Go(Main + menu);
                string screen = Host.Show();
                Assert.DoesNotMatch("\"[a-z]+(_[a-z0-9]+)+\"", screen);
                Assert.True(menu != "Options" || screen.Contains("Title \"Options\""));
                Host.Key("Cancel");
                Host.Wait(1);
            }
        }
    }

    // A first load (rank 0, no stars) counts the stars of a boat, held and placed lanterns: the
    // rank goes up with a message, the bar and the rank screen show it, a control locked below it unlocks.
    [Fact]
    public void OwnedThingsRaiseTheRankAndUnlockViews()
    {
        using (TestGame game = new TestGame(seed: Save("ships1.a=", 1, "itemsLantern.c=", 2, "ship011.n=", 1, "ship011,0.name=", "Lantern")))
        {
            Assert.Contains("Rank up!", Host.Show(Dlg + "Msg"));
            Host.Click(Dlg + "Msg/Screen/Ok");
            Host.Click(Main + "RankButton");
            Assert.Matches("Rank \\[rank1\\](.|\\n)*Max \"300\"\\n *Stars \"79\"", Host.Show(Dlg + "Rank"));
            Assert.Contains("Rank [rank1]", Host.Show("Canvas/HUD/Stars"));
            Assert.Equal(79f / 300, Host.Find("Canvas/HUD/Stars/Bar/Fill").transform.localScale.x, 3);
            Assert.DoesNotContain("(locked)", Host.Show(Main + "Achievements"));
            Assert.Empty(game.exceptions);
        }
    }

    // Stars earned after a rank-up count from the new rank's start: the earn animation shows.
    [Theory, InlineData(0, 1, 449, 2, 50, true), InlineData(1, 10, 20, 1, 30, false), InlineData(1, 290, 20, 2, 10, true), InlineData(2, 700, 5000, 3, 2000, true), InlineData(3, 2000, 10, 3, 2000, false)]
    public void AddStarsRollsIntoTheNextRanksAndStopsAtTheTop(int rank, int stars, int add, int newRank, int newStars, bool up)
    {
        using (TestGame game = new TestGame(seed: Save("rank", rank, "stars-int", stars, "my_map_msg", 1)))
        {
            Stars.instance.addStars(add);
            Assert.True(Stars.instance.rank == newRank && Stars.instance.stars == newStars);
            Assert.Equal(up, On(Dlg + "Msg/Screen"));
            Stars.instance.earnAnim.SetActive(false);
            Stars.instance.addStars(1);
            Assert.Equal(newRank < 3, Stars.instance.earnAnim.activeSelf);
        }
    }

    // The money trophy shows once and stands in the world; the scores and the achievement go
    // to the sign-in service, which shows the leaderboard and gives the achievement back in the next run.
    [Fact]
    public void TrophyShowsOnceAndIsReported()
    {
        using (TestGame game = new TestGame(seed: NoTrophy))
        {
            FishValues.collected = 12;
            Host.Frames(12);
            Assert.Contains("Millionaire", Host.Show(Dlg + "Trophy"));
            Host.Click(Dlg + "Trophy/Screen/Ok");
            Host.Frames(12);
            Assert.False(On(Dlg + "Trophy/Screen"));
            Assert.Contains("Trophy0 <trophy0>", Host.Show("World/Trophies"));
            Assert.Contains("Score reported successfully.", game.log);
            Host.Click(Main + "Leaderboard");
            Assert.Contains("SHOW LEADERBOARD : True", game.log);
            game.Restart();
            Host.Frames(12);
            Assert.False(On(Dlg + "Trophy/Screen"));
            Assert.True(SocialController.instance.getAchievement(0) && !SocialController.instance.getAchievement(1));
            Assert.Empty(game.exceptions);
        }
    }

    // Every fish known, over 1000 caught, 7 boats, the four others.
    [Theory, InlineData(1), InlineData(2), InlineData(3), InlineData(4)]
    public void EachTrophyHasItsRule(int i)
    {
        using (TestGame game = new TestGame(seed: NoTrophy + Save("money", 10, "money_check", 389)))
        {
            Host.Frames(12);
            Assert.False(On(Dlg + "Trophy/Screen"));
            bool all = i == 4;
            if (all) Money.add(1000000, null);
            if (i == 1 || all) foreach (FishValues f in FishsAttrs.attrs.fishsAttrs) f.know = true;
            if (i == 2 || all) FishValues.collected = 1001;
            if (i == 3 || all) foreach (ShipValues b in ShipsAttrs.attrs.shipsAttrs) b.avalible = true;
            Host.Frames(12);
            Assert.Contains(TextLang.get("trophy" + i), Host.Show(Dlg + "Trophy"));
            for (int k = 0; k < 5; k++) Assert.Equal(k == i || all, TrophyManager.isActive(k));
        }
    }
}
