// The canvas: the HUD, the menu screens (each with its ScreenState and a back button), the
// dialogs that any code opens through static calls, and the screen transition.
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Ui() sets these fields, and other code reads them: the shop and fish menus, and the
        /// world and own-map menus. So Ui() has to run before those builders.
        /// </summary>
        public static GameObject mainMenu, myBoatMenu, shopMenu, fishsMenu, worldMenu, optionsMenu, myMapMenu;
        public static MenuManager menuManager;

        // A dialog: its manager on an active object, its screen a hidden child.
        static GameObject Dialog(string name, out GameObject screen)
        {
            // Dialogs are created under the dialogs transform, so that must already be set; Ui()
            // sets it just before calling Dialogs().
            GameObject g = B.Ui(name, dialogs);
            screen = B.Img(g.transform, "Screen", B.Spr("panel")).gameObject;
            // The screen starts inactive while its parent, which holds the manager, stays active,
            // so the manager's scripts can run before the dialog is shown.
            screen.SetActive(false);
            return g;
        }

        // The back key presses a dialog's own Ok or hide (its BackButton), so that its handler runs.
        static Button Back(Button b)
        {
            b.gameObject.Add<BackButton>();
            return b;
        }

        // A menu screen: hidden until MenuManager shows it; its ScreenState sets the HUD for it.
        static GameObject Menu(string name, bool stars, bool freeCoin, bool nickName, bool main, bool music, bool back = true)
        {
            GameObject g = B.Ui(name, menus, false);
            ScreenState s = g.Add<ScreenState>();
            s.stars = stars; s.freeCoin = freeCoin; s.nickName = nickName; s.mainScreen = main; s.dayNightMusic = music;
            // socialRate has no parameter of its own and follows nickName. Of the menus built
            // here, that turns it on for the main menu only.
            s.socialRate = nickName;
            // Only menus built with back left true get a child named "Back". The main menu passes
            // false, which is why Ui() leaves it out when it looks up each "Back" child.
            if (back) B.Btn(g.transform, "Back", "back", null, null).gameObject.Add<BackButton>();
            return g;
        }

        static void Ui()
        {
            // The canvas is a root object, since its parent is null.
            canvas = B.Ui("Canvas", null).transform;
            // Children are added in the order HUD, Menus, Dialogs, Transition. Unity's UI draws
            // later siblings on top, so menus cover the HUD, dialogs cover menus and the
            // transition covers everything.
            Hud();
            menus = B.Ui("Menus", canvas).transform;
            // Main menu flags: stars, free coin, nickname (and so social rate), main screen and
            // music, with no back button. The world menu below turns on only stars, free coin and
            // music.
            mainMenu = Menu("MainMenu", true, true, true, true, true, false);
            myBoatMenu = Menu("MyBoatMenu", false, false, false, false, false);
            shopMenu = Menu("ShopMenu", false, false, false, false, false);
            fishsMenu = Menu("FishsMenu", false, false, false, false, false);
            worldMenu = Menu("WorldMenu", true, true, false, false, true);
            optionsMenu = Menu("OptionsMenu", false, false, false, false, false);
            myMapMenu = Menu("MyMapMenu", false, false, false, false, false);
            menuManager = B.Go("MenuManager", canvas).Add<MenuManager>();
            menuManager.mainMenu = mainMenu; menuManager.myBoatMenu = myBoatMenu; menuManager.shopMenu = shopMenu;
            menuManager.fishsMenu = fishsMenu; menuManager.worldMenu = worldMenu; menuManager.optionsMenu = optionsMenu;
            menuManager.myMapMenu = myMapMenu;
            // The lookup finds the "MainButtons" object by name, and Hud() made it above, so that
            // name must stay the same in both places.
            menuManager.mainScreen = B.Child(hud, "MainButtons").gameObject;
            foreach (GameObject m in new[] { myBoatMenu, shopMenu, fishsMenu, worldMenu, optionsMenu, myMapMenu })
                B.Child(m.transform, "Back").GetComponent<Button>().onClick.AddPersistentListener(menuManager, "goMainMenu");
            // The main menu's buttons target menuManager, so it is built only after menuManager is
            // created.
            MainMenu();
            dialogs = B.Ui("Dialogs", canvas).transform;
            // Dialogs() runs after MainMenu() because it adds the rank button to mainMenu.
            Dialogs();
            Transition t = B.Ui("Transition", canvas).Add<Transition>();
            t.gameObject.Add<Animator>().AddState("Play", 0.5f, false, 0.2f, "exit", 0.25f, "enter", 0.5f, "finish");
        }

        static void Hud()
        {
            hud = B.Ui("HUD", canvas).transform;
            // Money shows a value, opens its "click" handler when pressed and plays a change
            // animation; moneyPerCoin is set to 1000.
            Money money = B.Ui("Money", hud).Add<Money>();
            money.text = B.Label(money.transform, "Value");
            money.moneyPerCoin = 1000;
            money.gameObject.Add<Button>().onClick.AddPersistentListener(money, "click");
            ValueChangeAnim change = B.Ui("Change", money.transform).Add<ValueChangeAnim>();
            change.text = B.Label(change.transform, "Delta");
            // The change animation gets the same label Money writes to, so the delta and the total
            // animate on one text.
            change.animText = money.text;
            change.moneyFormat = true;
            money.valuechange = change;
            B.Img(money.transform, "Icon", B.Spr("money"));

            PremiumMoney coins = B.Ui("Coins", hud).Add<PremiumMoney>();
            coins.text = B.Label(coins.transform, "Value");
            B.Img(coins.transform, "Icon", B.Spr("coin"));

            // Stars lives on data, not under the HUD; only its view, rank image, bar and earn
            // animation are built and linked here.
            Stars stars = data.GetComponent<Stars>();
            stars.view = B.Ui("Stars", hud);
            stars.rankImage = B.Img(stars.view.transform, "Rank");
            stars.bar = B.Ui("Bar", stars.view.transform).Add<BarView>();
            stars.bar.fill = B.Img(stars.bar.transform, "Fill", B.Spr("bar")).rectTransform;
            stars.earnAnim = B.Img(stars.view.transform, "Earned", B.Spr("star")).gameObject;
            stars.earnAnim.Add<Animator>().AddState("Earn", 1, false, 1f, "disable");
            stars.earnAnim.Add<Disable>();
            // The earn animation starts inactive and has a Disable component beside it, matching
            // the "disable" argument of its Earn state.
            stars.earnAnim.SetActive(false);

            DayNightHud clock = B.Ui("Clock", hud).Add<DayNightHud>();
            clock.view = clock.gameObject;
            clock.roller = B.Img(clock.transform, "Roller", B.Spr("daynight")).gameObject;
            clock.text = B.Label(clock.transform, "Hour");

            FreeCoinManager free = B.Ui("FreeCoin", hud).Add<FreeCoinManager>();
            free.button = B.Btn(free.transform, "Button", "free_coin", free, "press").gameObject;
            // The free-coin offer has an interval of 120 and stays for 60; these are its own
            // values, apart from the promotions in the shop code.
            free.interval = 120;
            free.showDuration = 60;

            NickNameManager nick = B.Ui("NickName", hud).Add<NickNameManager>();
            nick.view = B.Ui("View", nick.transform);
            nick.nickView = B.Ui("Nick", nick.view.transform);
            nick.nickText = B.Label(nick.nickView.transform, "Text");
            // The create button gets a null target and method, so this code adds no handler to it.
            nick.createButton = B.Btn(nick.view.transform, "Create", "create_player", null, null).gameObject;

            SocialRateHUD rate = B.Ui("SocialRate", hud).Add<SocialRateHUD>();
            rate.view = B.Ui("View", rate.transform);
            rate.text = B.Label(rate.view.transform, "Stars");

            BaitManager bait = B.Ui("Bait", hud).Add<BaitManager>();
            bait.view = B.Ui("View", bait.transform);
            bait.image = B.Img(bait.view.transform, "Icon");
            bait.timeText = B.Label(bait.view.transform, "Time");

            NoticeList notices = B.Ui("Notices", hud).Add<NoticeList>();
            // The notice is a template that starts inactive; NoticeList keeps it as noticeBase and
            // is limited to 5 children, and each notice has a fadeDelay of 3.
            NoticeItem notice = B.Ui("Notice", notices.transform, false).Add<NoticeItem>();
            notice.image = B.Img(notice.transform, "Icon");
            notice.quantity = B.Label(notice.transform, "Quantity");
            notice.fadeDelay = 3;
            Animator na = notice.gameObject.Add<Animator>();
            na.AddState("Idle", 1, true);
            na.AddState("End", 0.5f, false);
            notices.noticeBase = notice;
            notices.maxChilds = 5;

            // This stays an empty container; it is found by name as menuManager.mainScreen.
            B.Ui("MainButtons", hud);
        }

        static void MainMenu()
        {
            Transform m = mainMenu.transform;
            MyBoatButton boat = B.Ui("Boat", m).Add<MyBoatButton>();
            // The boat button is kept in MyBoatButton and still goes straight to menuManager's
            // goMyBoatMenu.
            boat.button = B.Btn(boat.transform, "Button", "my_boat", menuManager, "goMyBoatMenu").gameObject;
            B.Btn(m, "World", "world", menuManager, "goWorldMenu");
            B.Btn(m, "Shop", "shop", menuManager, "goShopMenu");
            B.Btn(m, "Fishs", "fishs", menuManager, "goFishsMenu");
            B.Btn(m, "Options", "options", menuManager, "goOptionsMenu");
            MyMapButton myMap = B.Ui("MyMap", m).Add<MyMapButton>();
            // The own-map button goes through MyMapButton's "press" handler rather than
            // menuManager, and a lock image sits beside it.
            myMap.view = B.Btn(myMap.transform, "Button", "my_map", myMap, "press").gameObject;
            myMap.lockImage = B.Img(myMap.transform, "Lock", B.Spr("lock")).gameObject;
        }

        static void Dialogs()
        {
            GameObject screen;
            MsgManager msg = Dialog("Msg", out screen).Add<MsgManager>();
            msg.screen = screen;
            msg.text = B.Label(screen.transform, "Text");
            // Every dialog follows one pattern: a manager on the active object, a screen as its
            // hidden child, and the button that closes or declines wrapped by Back so the back key
            // presses it.
            Back(B.Btn(screen.transform, "Ok", "ok", msg, "hide"));

            MsgGoManager msgGo = Dialog("MsgGo", out screen).Add<MsgGoManager>();
            msgGo.screen = screen;
            msgGo.text = B.Label(screen.transform, "Text");
            // MsgGo's Go button is not wrapped by Back, so only Close answers the back key.
            B.Btn(screen.transform, "Go", "go", msgGo, "go");
            Back(B.Btn(screen.transform, "Close", "close", msgGo, "hide"));

            AskManager ask = Dialog("Ask", out screen).Add<AskManager>();
            ask.screen = screen;
            ask.text = B.Label(screen.transform, "Text");
            B.Btn(screen.transform, "Yes", "yes", ask, "yes");
            Back(B.Btn(screen.transform, "No", "no", ask, "no"));

            RewardScreen reward = Dialog("Reward", out screen).Add<RewardScreen>();
            reward.screen = screen;
            reward.text = B.Label(screen.transform, "Text");
            reward.background = screen.GetComponent<Image>();
            reward.reward = RewardView(screen.transform);
            Back(B.Btn(screen.transform, "Ok", "ok", reward, "hide"));

            NameCreateManager name = Dialog("NameCreate", out screen).Add<NameCreateManager>();
            name.screen = screen;
            name.text = B.Label(screen.transform, "Text");
            name.inputText = B.Ui("Input", screen.transform).Add<InputField>();
            B.Btn(screen.transform, "Confirm", "confirm", name, "confirm");
            Back(B.Btn(screen.transform, "Cancel", "cancel", name, "cancel"));

            FishFoundManager found = Dialog("FishFound", out screen).Add<FishFoundManager>();
            found.screen = screen;
            found.fishImage = B.Img(screen.transform, "Fish");
            B.Lang(screen.transform, "Text", "fish_found");
            Back(B.Btn(screen.transform, "Ok", "ok", found, "hide"));

            TrophyManager trophy = Dialog("Trophy", out screen).Add<TrophyManager>();
            trophy.trophyScreen = screen;
            trophy.image = B.Img(screen.transform, "Image");
            trophy.text = B.Label(screen.transform, "Text");
            trophy.trophys = new TrophyAttrs[5];
            // Five entries, 0 to 4, each pairing the sprite and the text key with the same number;
            // for example, entry 2 uses "trophy2" for both.
            for (int i = 0; i < 5; i++) trophy.trophys[i] = new TrophyAttrs { sprite = B.Spr("trophy" + i), text = new TextLang { keyName = "trophy" + i } };
            // The Ok button gets no target, and its listener then calls SetActive(false) on the
            // screen directly, so closing it bypasses TrophyManager.
            Back(B.Btn(screen.transform, "Ok", "ok", null, null)).onClick.AddPersistentListener(screen, "SetActive", false);

            ClassViewManager rank = Dialog("Rank", out screen).Add<ClassViewManager>();
            rank.screen = screen;
            rank.rankImage = B.Img(screen.transform, "Rank");
            rank.minText = B.Label(screen.transform, "Min");
            rank.maxText = B.Label(screen.transform, "Max");
            rank.fillText = B.Label(screen.transform, "Stars");
            rank.emptyText = B.Label(screen.transform, "Empty");
            rank.xpView = B.Ui("Xp", screen.transform);
            rank.maxRankView = B.Lang(screen.transform, "MaxRank", "max_rank").gameObject;
            rank.barView = B.Ui("Bar", rank.xpView.transform).Add<BarView>();
            rank.barView.fill = B.Img(rank.barView.transform, "Fill", B.Spr("bar")).rectTransform;
            // fillBar and barView.fill point at the same RectTransform, so the dialog and its bar
            // move one fill.
            rank.fillBar = rank.barView.fill;
            Back(B.Btn(screen.transform, "Close", "close", rank, "hide"));
            // This button sits on the main menu, not in the dialog, and opens the dialog through
            // its "show" handler.
            B.Btn(mainMenu.transform, "RankButton", "rank", rank, "show");
        }

        // The view of a reward (money, coins, stars or an item), as RewardScreen and the missions show it.
        public static NauticalLife.Reward RewardView(Transform parent)
        {
            // RewardView is public and is built again for each parent it is given. All four icons
            // and both texts are always created, and the Reward component holds them all.
            NauticalLife.Reward r = B.Ui("Reward", parent).Add<NauticalLife.Reward>();
            r.valueText = B.Label(r.transform, "Value");
            r.moneyImage = B.Img(r.transform, "Money", B.Spr("money"));
            r.coinImage = B.Img(r.transform, "Coin", B.Spr("coin"));
            r.starImage = B.Img(r.transform, "Star", B.Spr("star"));
            r.itemImage = B.Img(r.transform, "Item");
            r.quantityText = B.Label(r.transform, "Quantity");
            return r;
        }
    }
}
