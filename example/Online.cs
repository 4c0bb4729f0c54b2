// Online players: the social panel of the main menu (players list, own rating), the HUD
// that replaces the main menu's buttons while another player's boat is shown (vote, back), the
// create player, vote, wait room and battle end screens, and one other player on the server
// stand-in with an uploaded boat.
using System.IO;
using GameServer;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Registers the Pennant furniture, builds the four online dialogs, the social panel and
        /// the viewing HUD, then seeds the server with one player.
        /// </summary>
        static partial void OnlineParts()
        {
            Item("Pennant", ItemType.Furniture, 500);
            MultiplayerSocial social = Host.Find("Services").GetComponent<MultiplayerSocial>();
            GameObject screen;

            Dialog("PlayerCreate", out screen);
            PlayerCreateScreen create = screen.Add<PlayerCreateScreen>();
            B.Lang(screen.transform, "Title", "create_player");
            create.nickInput = B.Ui("Nick", screen.transform).Add<InputField>();
            // Confirm carries two listeners, added in this order: the screen's confirm, then the
            // HUD's SocialRateHUD.show.
            B.Btn(screen.transform, "Confirm", "confirm", create, "confirm").onClick.AddPersistentListener(hud.GetComponentInChildren<SocialRateHUD>(true), "show");
            Back(B.Btn(screen.transform, "Cancel", "cancel", create, "cancel"));
            // The HUD's NickNameManager must already have its createButton, because opening this
            // screen is wired onto that button's Button.
            hud.GetComponentInChildren<NickNameManager>(true).createButton.GetComponent<Button>().onClick.AddPersistentListener(screen, "SetActive", true);

            VoteScreen vote = Dialog("Vote", out screen).Add<VoteScreen>();
            vote.screen = screen;
            vote.boatStars = VoteStars(screen.transform, "Boat");
            vote.fishStars = VoteStars(screen.transform, "Fish");
            vote.mapStars = VoteStars(screen.transform, "Map");
            vote.voteButton = B.Btn(screen.transform, "Vote", "vote", vote, "vote").gameObject;
            // Ok and Close both call hide; Back also returns the Ok button, so it can be stored as
            // okButton.
            vote.okButton = Back(B.Btn(screen.transform, "Ok", "ok", vote, "hide")).gameObject;
            Back(B.Btn(screen.transform, "Close", "close", vote, "hide"));

            Dialog("WaitRoom", out screen);
            MultiplayerWaitRoomScreen wait = screen.Add<MultiplayerWaitRoomScreen>();
            wait.text = B.Label(screen.transform, "Text");
            wait.exitButton = Back(B.Btn(screen.transform, "Exit", "exit", wait, "exit")).gameObject;
            // The battle manager is found on the same Services object as MultiplayerSocial.
            social.GetComponent<MultiplayerBattleManager>().waitRoom = screen;

            Dialog("BattleEnd", out screen);
            MultiplayerEndScreen end = screen.Add<MultiplayerEndScreen>();
            end.win = B.Lang(screen.transform, "Win", "battle_win").gameObject;
            end.lose = B.Lang(screen.transform, "Lose", "battle_lose").gameObject;
            end.draw = B.Lang(screen.transform, "Draw", "battle_draw").gameObject;
            end.totalView = B.Lang(screen.transform, "Total", "battle_total").gameObject;
            end.totalText = B.Label(end.totalView.transform, "Value");
            end.youScoreText = B.Label(B.Lang(screen.transform, "You", "you").transform, "Score");
            end.opponentScoreText = B.Label(B.Lang(screen.transform, "Opponent", "opponent").transform, "Score");
            // All four result views start hidden.
            foreach (GameObject g in new[] { end.win, end.lose, end.draw, end.totalView }) g.SetActive(false);
            Back(B.Btn(screen.transform, "Ok", "ok", screen, "SetActive", false));

            // The social panel: its buttons, or the players list (one DataCloudItem a player).
            Transform m = mainMenu.transform;
            SocialButtonsManager panel = B.Ui("Social", m).Add<SocialButtonsManager>();
            panel.buttons = B.Ui("Buttons", panel.transform);
            social.playersScreen = B.Img(panel.transform, "Players", B.Spr("panel")).gameObject;
            social.playersScreen.Add<BackHide>();
            social.list = B.Ui("List", social.playersScreen.transform).transform;
            DataCloudItem item = B.Ui("Item", social.playersScreen.transform, false).Add<DataCloudItem>();
            item.numberText = B.Label(item.transform, "Number");
            item.nameText = B.Label(item.transform, "Name");
            item.starsText = B.Label(item.transform, "Stars");
            item.viewButton = B.Btn(item.transform, "View", "view", item, "view").gameObject;
            social.itemBase = item;
            // The 0 passed to hide refers to index 0 of panel.menus, which is the players screen
            // assigned two lines below.
            B.Btn(social.playersScreen.transform, "Close", "close", panel, "hide", 0);
            panel.menus = new[] { social.playersScreen };
            Button players = B.Btn(panel.buttons.transform, "Players", "players", social, "showPlayers");
            // Players fills the list through social.showPlayers, then shows menu 0 of the panel.
            players.onClick.AddPersistentListener(panel, "show", 0);
            // The Rating button passes true as the argument of show, while the Vote button on the
            // viewing HUD passes null.
            RateButton(panel.buttons.transform, "Rating", vote, true);

            // While another player's boat is shown: its HUD instead of the main menu's buttons.
            GameObject view = B.Ui("ViewHud", m, false);
            B.Btn(view.transform, "Home", "back", social, "endView").gameObject.Add<BackButton>();
            RateButton(view.transform, "Vote", vote, null);
            ShowHideMultiplayer swap = B.Ui("Multiplayer", hud).Add<ShowHideMultiplayer>();
            swap.social = true;
            // Each of the eight names must exist as a child of the main menu, since B.Child looks
            // them up by name. These are the objects that the viewing HUD replaces.
            swap.normal = System.Array.ConvertAll(new[] { "Boat", "World", "Shop", "Fishs", "Options", "MyMap", "RankButton", "Social" }, n => B.Child(m, n).gameObject);
            swap.multiplayer = new[] { view };

            SeedServer();
        }

        static VoteStarsView VoteStars(Transform parent, string name)
        {
            // The label key is "vote_" plus the lower-cased name, so "Boat" gives "vote_boat".
            VoteStarsView v = B.Lang(parent, name, "vote_" + name.ToLower()).gameObject.Add<VoteStarsView>();
            v.stars = new VoteStar[5];
            for (int i = 0; i < 5; i++)
            {
                VoteStar s = B.Img(v.transform, "Star" + (i + 1), B.Spr("star_empty")).gameObject.Add<VoteStar>();
                s.GetComponent<RectTransform>().sizeDelta = new Vector2(32, 32);
                s.rect = B.Img(s.transform, "Fill", B.Spr("star")).rectTransform;
                // i is zero-based, so the stars call set with 1 to 5; passing i instead would make
                // the first star set 0.
                s.gameObject.Add<Button>().onClick.AddPersistentListener(v, "set", i + 1);
                v.stars[i] = s;
            }
            return v;
        }

        // A button with the shown player's average stars that opens the vote screen (show(me), or show()).
        static void RateButton(Transform parent, string name, VoteScreen vote, object me)
        {
            // The button's key is the lower-cased name, so "Rating" uses "rating".
            Button b = B.Btn(parent, name, name.ToLower(), vote, "show", me);
            b.gameObject.Add<VoteButton>().text = B.Label(b.transform, "Stars");
        }

        // One other player on the server, with a Yacht that the game's Ships.toBinary wrote
        // (Marlin_Joe.boat: planks on the first floor's deck, a chair on them and a pennant).
        static void SeedServer()
        {
            // Returning early when the nick exists keeps repeated runs against the same server
            // from registering and uploading the player again.
            if (Server.HasNick("Marlin_Joe")) return;
            Player p = Server.Register("Marlin_Joe");
            // The boat file is read from the application's base directory, not the working
            // directory; if it is missing, ReadAllBytes throws.
            Server.Upload(p.id, File.ReadAllBytes(Path.Combine(System.AppContext.BaseDirectory, "Marlin_Joe.boat")));
            // Records one vote for the new player with the scores 4, 5 and 3.
            Server.Vote(p.id, 4, 5, 3);
        }
    }
}
