/*
 * Drives the multiplayer social screens end to end, through Host clicks, and checks the results
 * against the shown UI dumps and the in-process Server's player records. Each test opens a
 * TestGame, mostly seeded by OwnBoat, steps through the menus with the small helpers below, and
 * ends by asserting that no exceptions were logged. game.Restart() checks what a next run keeps.
 * The helpers expect the Server's list to hold Marlin_Joe as the entry that ViewMarlin clicks.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Example;
using GameServer;
using UnityEngine;
using Xunit;

public class OnlineTests
{
    /// <summary>
    /// Each prefix ends in '/' so helpers can append child names; TrimEnd('/') is used where the
    /// menu node itself is dumped.
    /// </summary>
    const string Menu = "Canvas/Menus/MainMenu/", Create = "Canvas/Dialogs/PlayerCreate/Screen/", Vote = "Canvas/Dialogs/Vote/Screen/";

    // A save that owns the Dinghy, with a Pennant on its floor and one more in store.
    static void OwnBoat()
    {
        PlayerPrefs.SetInt("ships0.a=", 1);
        PlayerPrefs.SetInt("itemsPennant.c=", 1);
        PlayerPrefs.SetInt("ship011.n=", 1);
        PlayerPrefs.SetString("ship011,0.name=", "Pennant");
        PlayerPrefs.SetInt("ship011,0.x=", 4);
        PlayerPrefs.SetInt("ship011,0.y=", 1);
        // Sets the r, g and b floats of the placed entry 0 to 1f.
        foreach (string c in new[] { "r", "g", "b" }) PlayerPrefs.SetFloat("ship011,0." + c + "=", 1f);
    }

    /// <summary>
    /// activeInHierarchy is false when any parent is inactive, so a closed dialog's child reads as
    /// hidden.
    /// </summary>
    static bool Shown(string path) { return Host.Find(path).activeInHierarchy; }

    /// <summary>
    /// Only enters and confirms a nick; the caller checks whether it was accepted or a message came
    /// up.
    /// </summary>
    static void Nick(string nick)
    {
        Host.Click("Canvas/HUD/NickName/View/Create");
        Host.Type(Create + "Nick", nick);
        Host.Click(Create + "Confirm");
    }

    // The message shown, then closed.
    static string Msg()
    {
        // The text is read before Ok is clicked, because the closed dialog would no longer show
        // it.
        string text = Host.Show("Canvas/Dialogs/Msg/Screen/Text");
        Host.Click("Canvas/Dialogs/Msg/Screen/Ok");
        return text;
    }

    static void ViewMarlin()
    {
        Host.Click(Menu + "Social/Buttons/Players");
        // Clicks the Item(Clone) entry; the 20 frames let the viewed boat load before callers
        // assert on it.
        Host.Click(Menu + "Social/Players/List/Item(Clone)/View");
        Host.Frames(20);
    }

    static void VoteFor(int boat, int fish, int map)
    {
        Host.Click(Menu + "ViewHud/Vote");
        // The star number is appended to the path: VoteFor(2, 5, 2) clicks Boat/Star2, Fish/Star5
        // and Map/Star2.
        Host.Click(Vote + "Boat/Star" + boat);
        Host.Click(Vote + "Fish/Star" + fish);
        Host.Click(Vote + "Map/Star" + map);
        Host.Click(Vote + "Vote");
    }

    static void Home()
    {
        Host.Click(Menu + "ViewHud/Home");
        Host.Frames(20);
    }

    // Create a player, see the others, view one's boat, vote, go home.
    [Fact]
    public void CreateViewVoteAndGoHome()
    {
        using (TestGame game = new TestGame(seed: OwnBoat))
        {
            // Cancel is tried first, to show that it closes the dialog without creating a player.
            Host.Click("Canvas/HUD/NickName/View/Create");
            Host.Click(Create + "Cancel");
            Assert.False(Shown(Create + "Nick"));
            Nick("Skipper_1");
            Assert.False(Shown(Create + "Nick"));
            Assert.Contains("Text \"Skipper_1\"", Host.Show("Canvas/HUD/NickName"));
            Assert.Contains("Stars \"0.0\"", Host.Show("Canvas/HUD/SocialRate"));
            // The uploaded boat bytes are read as UTF-8 so the ship and item names from OwnBoat
            // can be searched for.
            string boat = Encoding.UTF8.GetString(Server.Players.Single(p => p.nick == "Skipper_1").boat);
            Assert.True(boat.StartsWith("\0\0\0\0") && boat.Contains("ship011") && boat.Contains("Pennant"));

            Host.Click(Menu + "Social/Buttons/Players");
            string list = Host.Show(Menu + "Social/Players/List");
            Assert.Contains("Name \"Marlin_Joe\"\n    Stars \"4.0\"", list);
            Assert.DoesNotContain("Skipper_1", list);
            Host.Click(Menu + "Social/Players/List/Item(Clone)/View");
            Host.Frames(20);
            Assert.True(MultiplayerSocial.instance.isView());
            Assert.Contains("Pennant(Clone)", Host.Show("Globals/Ships/Yacht(Clone)/Floor1"));
            Assert.DoesNotContain("World", Host.Show(Menu.TrimEnd('/')));

            VoteFor(2, 5, 2);
            Assert.Contains("Thanks for your vote!", Msg());
            // Expected 3.5 fits one earlier rating of 4.0 averaged with this vote's mean of 3
            // ((2+5+2)/3), and the later test sees two votes.
            Assert.Equal(3.5f, new PlayerInfo(Server.Players.Single(p => p.nick == "Marlin_Joe")).getStars());
            Home();
            Assert.False(MultiplayerSocial.instance.isView());
            Assert.Contains("Pennant(Clone)", Host.Show("Globals/Ships/Dinghy(Clone)"));
            Assert.Contains("World", Host.Show(Menu.TrimEnd('/')));
            Assert.Empty(game.exceptions);
            // After the restart only the nick is shown, so it was kept across runs.
            game.Restart();
            Assert.Equal("NickName\n  View\n    Nick\n      Text \"Skipper_1\"\n", Host.Show("Canvas/HUD/NickName"));
        }
    }

    // PlayerCreateScreen's rules: 4 to 19 letters, digits or _, not taken (in any case) on the server.
    [Theory]
    [InlineData("Bob", "That name is too short.")]
    [InlineData("Twenty_characters_xx", "That name is too long.")]
    [InlineData("Sea_dog!", "Use only letters, digits and _ in a name.")]
    [InlineData("marlin_joe", "That name is already taken.")]
    public void NickRules(string nick, string refused)
    {
        using (TestGame game = new TestGame(seed: OwnBoat))
        {
            // Every case must be refused: a message comes up, the create dialog stays open and no
            // user is set.
            Nick(nick);
            Assert.Contains(refused, Msg());
            Assert.True(Shown(Create + "Nick"));
            Assert.Null(MultiplayerSocial.instance.getUser());
            Assert.Empty(game.exceptions);
        }
    }

    // The view runs in the aux data mode: going home brings back the own boat, and every key of the
    // own save is as it was, though the view's saves (a minute of them) ran meanwhile, but the
    // clock, which ran on. A player created meanwhile uploads no boat (the shown one is not theirs).
    [Fact]
    public void ViewRoundTripLeavesOwnDataUntouched()
    {
        using (TestGame game = new TestGame(seed: OwnBoat))
        {
            // Saves everything and flushes PlayerPrefs so the file matches memory, drops the
            // running clock's lines and sorts the rest so key order does not matter.
            Func<string[]> saved = () =>
            {
                SaveLoad.saveAll();
                PlayerPrefs.Save();
                return File.ReadAllLines(Path.Combine(game.dir, "playerprefs.txt")).Where(l => !l.Contains("\ttime\t")).OrderBy(l => l).ToArray();
            };
            string[] before = saved();
            float time = TimeSystem.getTime();
            ViewMarlin();
            // While a view is open the prefs are in their aux mode, not the normal one.
            Assert.False(SecurePrefs.instance.isNormalMode());
            Nick("Skipper_1");
            Assert.Null(Server.Players.Single(p => p.nick == "Skipper_1").boat);
            // Just over a minute passes, so the periodic saves run while the view is open.
            Host.Wait(61);
            Home();
            // The game clock moved on by the asserted range during the wait, so its key is left
            // out of the comparison.
            Assert.InRange(TimeSystem.getTime() - time, 1.2f, 1.3f);
            Assert.True(SecurePrefs.instance.isNormalMode() && MapsPersistenceManager.instance.isNormalMode());
            // Every other saved key must match the snapshot taken before the view.
            Assert.Equal(before, saved());
            Assert.Equal(1, ItemsAttrs.get("Pennant").count);
            Assert.Contains("Pennant(Clone)", Host.Show("Globals/Ships/Dinghy(Clone)"));
            Assert.Empty(game.exceptions);
        }
    }

    // The voted ids are own data, kept through going home, and the server keeps its players: a
    // second vote for the player, in the next run, is refused.
    [Fact]
    public void SecondVoteForAPlayerIsRefused()
    {
        using (TestGame game = new TestGame(seed: OwnBoat))
        {
            ViewMarlin();
            VoteFor(2, 5, 2);
            Msg();
            Home();
            // The restart between votes makes the refusal depend on what was kept, not on memory.
            game.Restart();
            ViewMarlin();
            // The vote button already shows the rating from the first run's vote.
            Assert.Contains("Stars \"3.5\"", Host.Show(Menu + "ViewHud/Vote"));
            VoteFor(1, 1, 1);
            Assert.Contains("You have already voted for this player.", Msg());
            Assert.Equal(2, Server.Players.Single(p => p.nick == "Marlin_Joe").votes);
            Assert.Empty(game.exceptions);
        }
    }

    // Nothing in the game starts a battle: the wait room and end screens as a battle would use them.
    [Fact]
    public void WaitRoomAndEndScreens()
    {
        using (TestGame game = new TestGame())
        {
            MultiplayerBattleManager battle = MultiplayerBattleManager.instance;
            battle.active = true;
            battle.waitRoom.SetActive(true);
            MultiplayerWaitRoomScreen wait = battle.waitRoom.GetComponent<MultiplayerWaitRoomScreen>();
            // Prepare is called before Find, so the dump first shows the getting-ready text and
            // then the waiting text.
            wait.Prepare();
            Assert.Equal("WaitRoom\n  Screen [panel]\n    Text \"Getting ready...\"\n", Host.Show("Canvas/Dialogs/WaitRoom"));
            wait.Find();
            Assert.Contains("Text \"Waiting for players...\"", Host.Show("Canvas/Dialogs/WaitRoom"));
            Host.Click("Canvas/Dialogs/WaitRoom/Screen/Exit");
            // Exit must both clear the active flag and hide the wait room.
            Assert.False(battle.active || battle.waitRoom.activeSelf);

            // Scores are set before showWin, since the end screen reads them when it is shown.
            battle.youScore = 3;
            battle.opponentScore = 1;
            MultiplayerEndScreen end = Host.Find("Canvas/Dialogs/BattleEnd/Screen").GetComponent<MultiplayerEndScreen>();
            end.showWin(500);
            string shown = Host.Show("Canvas/Dialogs/BattleEnd");
            Assert.Contains("Win \"You win!\"", shown);
            Assert.Contains("Total \"Prize\"\n      Value \"500\"\n    You \"You\"\n      Score \"3\"\n    Opponent \"Opponent\"\n      Score \"1\"", shown);
            // Ok closes the win screen first; the draw assertions then check that no Win or Total
            // row is left over from it.
            Host.Click("Canvas/Dialogs/BattleEnd/Screen/Ok");
            end.showDraw();
            shown = Host.Show("Canvas/Dialogs/BattleEnd");
            Assert.Contains("Draw \"Draw.\"", shown);
            Assert.DoesNotContain("Win", shown);
            Assert.DoesNotContain("Total", shown);
            Assert.Empty(game.exceptions);
        }
    }
}
