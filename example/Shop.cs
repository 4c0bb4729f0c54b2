// Jobs 13, 14, 18, 22, 27: the shop menu (its pages: the lists of boats, rods and items; the bank
// page with the in-app packs, coins traded for money and restore purchases), the fish menu (the
// own fish: picture, info and name, attribute points, colours, parts to buy and equip) and the
// promotions on the HUD (subscribe offers, the cross-app offer). Money, coins, the free-coin
// button and the services are the lead's.
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        static partial void ShopParts()
        {
            // Both lookups depend on earlier setup: the MsgGo child is searched under dialogs, and
            // menuManager must already exist. So this runs only after the canvas, its menus and
            // its dialogs are built.
            MsgGoManager msgGo = B.Child(dialogs, "MsgGo").GetComponent<MsgGoManager>();
            // The chained assignment gives MsgGoManager and MenuManager the same SwapMenu
            // instance, so the message dialog's go action and the main menu switch the very same
            // pages.
            msgGo.shopSwap = menuManager.shopSwap = ShopMenu();
            msgGo.fishSwap = menuManager.fishSwap = FishsMenu();
            // Promotions adds its objects under hud, so hud must already be set too.
            Promotions();
        }

        // A menu's pages as SwapMenu switches them (each with its animator, scroll view and tab).
        static SwapMenu Swap(Transform menu, string[] pages, string[] keys)
        {
            SwapMenu s = B.Ui("Swap", menu).Add<SwapMenu>();
            Transform tabs = B.Ui("Tabs", s.transform).transform;
            // Both arrays take their length from pages; keys is read at the same index, so it
            // needs at least as many entries or keys[i] throws.
            s.menus = new GameObject[pages.Length];
            s.buttons = new Button[pages.Length];
            for (int i = 0; i < pages.Length; i++)
            {
                // The page is stored in menus[i] and given as the tab's argument i, so tab i and
                // page i stay paired by index.
                GameObject p = s.menus[i] = B.Ui(pages[i], s.transform, false);
                Animator a = p.Add<Animator>();
                a.AddState("SwapEnter", 0.25f, false);
                a.AddState("SwapExit", 0.25f, false, 0.25f, "disable");
                // Disable is added beside the animator, in step with the "disable" argument of the
                // exit state.
                p.Add<Disable>();
                p.Add<ScrollRect>();
                // The key comes from keys[i], and the index i goes to the SwapMenu's "set"
                // handler, so pressing this tab selects page i.
                s.buttons[i] = B.Btn(tabs, pages[i], keys[i], s, "set", i);
            }
            return s;
        }

        // A price in money or coins.
        static MoneyView Price(Transform parent, string name)
        {
            MoneyView m = B.Ui(name, parent).Add<MoneyView>();
            m.valueText = B.Label(m.transform, "Value");
            // Both icons are built on every price, and the MoneyView holds both, so one template
            // serves prices in money and in coins alike.
            m.moneyIcon = B.Img(m.transform, "Money", B.Spr("money")).gameObject;
            m.coinIcon = B.Img(m.transform, "Coin", B.Spr("coin")).gameObject;
            return m;
        }

        // A list of items (ItemGenerator over their names) made from a template.
        static ItemGenerator List(GameObject page, BaseItem template, string[] names)
        {
            ItemGenerator g = page.Add<ItemGenerator>();
            g.itemBase = template;
            // The group is the page's own transform, so the items made from the template go under
            // the page they belong to.
            g.group = page.transform;
            g.names = names;
            return g;
        }

        // An item's buy and choose buttons and the mark of the one in use.
        static GameObject[] Choice(BaseItem item)
        {
            // Callers read this array by position, so the order must stay: [0] buy button, [1]
            // choose button, [2] the in-use mark.
            return new[] { B.Btn(item.transform, "Buy", "buy", item, "buy").gameObject, B.Btn(item.transform, "Choose", "choose", item, "choose").gameObject,
                B.Lang(item.transform, "Selected", "in_use").gameObject };
        }

        // The shop's lists, one a page: the boats (ShipsItems fills the list), the rods, the baits,
        // the boat's furniture and the own map's items. Pages 5 and 6 are empty; page 7, where the
        // money button leads, is the bank.
        static SwapMenu ShopMenu()
        {
            B.Ui("Hint", shopMenu.transform).Add<ShopMenuManager>(); // after Back, so that its hint is over it
            // The eight names and eight keys pair up by index; pages 5 and 6 get null keys, and
            // index 7 (Bank) is the page the bank code below reads as menus[7].
            SwapMenu swap = Swap(shopMenu.transform, new[] { "Page0", "Page1", "Page2", "Page3", "Page4", "Page5", "Page6", "Bank" },
                new string[] { "boats", "rods", "baits", "furniture", "island", null, null, "bank" });
            ShipItem boat = B.Ui("Boat", assets.transform, false).Add<ShipItem>();
            boat.nameText = B.Label(boat.transform, "Name");
            boat.image = B.Img(boat.transform, "Image");
            boat.moneyView = Price(boat.transform, "Price");
            GameObject[] c = Choice(boat);
            boat.buyButton = c[0]; boat.chooseButton = c[1]; boat.selectedView = c[2];
            // The generator starts with an empty names array, unlike the rods, whose names are
            // known here.
            swap.menus[0].Add<ShipsItems>().generator = List(swap.menus[0], boat, new string[0]);
            RodItem rod = B.Ui("Rod", assets.transform, false).Add<RodItem>();
            rod.rodView = B.Ui("View", rod.transform).Add<RodView>();
            rod.rodView.image = B.Img(rod.rodView.transform, "Image");
            rod.rodView.nameText = B.Label(rod.rodView.transform, "Name");
            rod.rodView.rangeText = B.Label(rod.rodView.transform, "Range");
            rod.moneyView = Price(rod.transform, "Price");
            c = Choice(rod);
            rod.buyButton = c[0]; rod.chooseButton = c[1]; rod.selectedView = c[2];
            // The rod names come from the Rods component under globals, found even on an inactive
            // object because of the true argument. If there is none, the call returns null and
            // reading rods throws.
            List(swap.menus[1], rod, System.Array.ConvertAll(globals.GetComponentInChildren<Rods>(true).rods, r => r.name));
            // A single ShopItem template serves the baits, the furniture and the own map's items.
            // Only the names given to each list differ.
            ShopItem item = B.Ui("Item", assets.transform, false).Add<ShopItem>();
            item.nameText = B.Label(item.transform, "Name");
            item.image = B.Img(item.transform, "Image");
            item.moneyView = Price(item.transform, "Price");
            item.countText = B.Label(item.transform, "Count");
            // Unlike the boat's and rod's buy buttons, this one is not kept in a field, since
            // ShopItem has no choose or in-use state here.
            B.Btn(item.transform, "Buy", "buy", item, "buy");
            List(swap.menus[2], item, new[] { "WormBait", "GoldBait", "SunBait", "MoonBait" });
            List(swap.menus[3], item, new[] { "Plank", "Chair", "Table", "Crate", "Lantern", "Pennant", "Lifebuoy", "Flag" });
            List(swap.menus[4], item, new[] { "Palm", "Hut" });
            Transform bank = swap.menus[7].transform;
            // Index [0] takes the first ShopController found; FindObjectsOfType skips inactive
            // objects, so one active ShopController must exist or this throws.
            ShopController shop = Object.FindObjectsOfType<ShopController>()[0];
            foreach (string id in new[] { "25_coins", "100_coins", "500_coins", "1000_coins", "20000_money", "300000_money", "1500_coins1000000_money" })
                B.Btn(bank, id, id, shop, "BuyProductID", id);
            TradeItem trade = B.Ui("Trade", bank).Add<TradeItem>();
            // The trade button only calls "trade"; the amount of 10 traded comes from this field.
            trade.value = 10;
            B.Btn(trade.transform, "Button", "trade_coins", trade, "trade");
            RestorePurchases restore = B.Ui("Restore", bank).Add<RestorePurchases>();
            restore.button = B.Btn(restore.transform, "Button", "restore", restore, "Press").gameObject;
            return swap;
        }

        static SwapMenu FishsMenu()
        {
            // The hint comes before the Swap, in the same order the shop uses.
            B.Ui("Hint", fishsMenu.transform).Add<FishsMenuManager>();
            SwapMenu swap = Swap(fishsMenu.transform, new[] { "Fish", "Edit" }, new[] { "my_fish", "fish_edit" });
            MyFishScreen screen = swap.menus[0].Add<MyFishScreen>();
            screen.screen = B.Ui("Screen", screen.transform);
            // The fish picture gets a fixed 256 by 128 size on its RectTransform.
            B.Ui("View", screen.screen.transform).Add<MyFishView>().GetComponent<RectTransform>().sizeDelta = new Vector2(256, 128);
            MyFishInfoView info = B.Ui("Info", screen.screen.transform).Add<MyFishInfoView>();
            info.nameText = B.Label(info.transform, "Name");
            info.pointsText = B.Label(info.transform, "Points");
            info.fishStatsText = B.Label(info.transform, "Stats");
            info.fishValue = Price(info.transform, "Value");
            B.Btn(info.transform, "Rename", "rename", info, "nameEdit");

            Transform edit = swap.menus[1].transform;
            // The FishParts component on data drives the edit page: one attribute row per entry in
            // atributes, one colour row per part type, and one list per part.
            FishParts parts = data.GetComponent<FishParts>();
            foreach (FishAtribute a in parts.atributes)
            {
                // Each attribute row is named after its type and keeps that type, so its add and
                // sub buttons know which attribute to change.
                FishAtributeItem item = B.Ui(a.type.ToString(), edit).Add<FishAtributeItem>();
                item.type = a.type;
                item.text = B.Label(item.transform, "Text");
                B.Btn(item.transform, "Add", "add", item, "add");
                B.Btn(item.transform, "Sub", "sub", item, "sub");
            }
            // The names and colors arrays pair up by index c, so they must stay the same length;
            // each part type gets one button per colour, so two types would give six buttons.
            string[] names = { "White", "Red", "Blue" };
            Color[] colors = { Color.white, Color.red, Color.blue };
            foreach (FishPartType t in parts.types)
            {
                Transform row = B.Ui(t + "Colors", edit).transform;
                for (int c = 0; c < colors.Length; c++)
                {
                    // The call gets a null key, target and method, so the button's only handler is
                    // the one added below, which calls "set" on its FishPartColorButton.
                    Button b = B.Btn(row, names[c], null, null, null);
                    b.colors = new ColorBlock { normalColor = colors[c] };
                    FishPartColorButton set = b.gameObject.Add<FishPartColorButton>();
                    set.type = t;
                    b.onClick.AddPersistentListener(set, "set");
                }
            }
            // One list a part (ItemGenerator over its name), so that each part's buttons have a path.
            FishPartItem tpl = B.Ui("Item", assets.transform, false).Add<FishPartItem>();
            tpl.nameText = B.Label(tpl.transform, "Name");
            tpl.image = B.Img(tpl.transform, "Image");
            tpl.moneyView = Price(tpl.transform, "Price");
            tpl.powerText = B.Label(tpl.transform, "Power");
            tpl.bossText = B.Label(tpl.transform, "Boss");
            tpl.buyButton = B.Btn(tpl.transform, "Buy", "buy", tpl, "buy").gameObject;
            tpl.equipButton = B.Btn(tpl.transform, "Equip", "equip", tpl, "equip").gameObject;
            tpl.selectedView = B.Lang(tpl.transform, "Selected", "equipped").gameObject;
            // Each part gets its own object under edit, named after the part, with a list of just
            // that one name. All of them share the tpl template.
            foreach (FishPart p in parts.parts) List(B.Ui(p.gameObject.name, edit), tpl, new[] { p.gameObject.name });
            return swap;
        }

        static void Promotions()
        {
            // The offers' items: not for sale.
            Item("Lifebuoy", ItemType.Furniture, 0).hideShop = true;
            Item("Flag", ItemType.Other, 0).hideShop = true;
            SubscribeManager sub = B.Ui("Subscribe", hud).Add<SubscribeManager>();
            // The arrays key, link and itemName pair up by index: offer i uses key[i], link[i] and
            // itemName[i], and the loop below makes one button for each of the two.
            sub.key = new[] { "subscribe_channel", "like_page" };
            sub.link = new[] { "https://example.com/channel", "https://example.com/page" };
            sub.itemName = new[] { "Lifebuoy", "Flag" };
            sub.interval = 1;
            sub.showDuration = 20;
            sub.button = new GameObject[2];
            for (int i = 0; i < 2; i++)
            {
                // The button passes i to "subscribe", so the manager can tell which offer was
                // pressed.
                sub.button[i] = B.Btn(sub.transform, "Offer" + i, sub.key[i], sub, "subscribe", i).gameObject;
                // Both offer buttons start inactive.
                sub.button[i].SetActive(false);
            }
            CrossAppManager cross = B.Ui("CrossApp", hud).Add<CrossAppManager>();
            cross.button = B.Btn(cross.transform, "Button", "other_game", cross, "press").gameObject;
            // The cross-app offer's interval of 1.5 and show time of 20 are its own settings,
            // apart from the subscribe offers.
            cross.interval = 1.5f;
            cross.showDuration = 20;
        }
    }
}
