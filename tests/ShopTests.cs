using System;
using System.Reflection;
using Example;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ShopTests
{
    const string Bank = "Canvas/Menus/ShopMenu/Swap/Bank/", Edit = "Canvas/Menus/FishsMenu/Swap/Edit/";

    const string Shop = "Canvas/Menus/ShopMenu/Swap/";

    static bool Playing(string sound) { return Host.Find("Sounds/" + sound).GetComponent<AudioSource>().isPlaying; }

    static void OpenShop(int page)
    {
        Host.Click("Canvas/Menus/MainMenu/Shop");
        Host.Frames(20);
        Host.Click(Shop + "Tabs/Page" + page);
        Host.Frames(20);
    }

    // The path of the entry of a shop page that shows that name (its first text), one of the page's clones.
    static string Entry(int page, string shown)
    {
        Transform p = Host.Find(Shop + "Page" + page).transform;
        for (int i = 0; i < p.childCount; i++)
            if (p.GetChild(i).GetComponentInChildren<UnityEngine.UI.Text>().text == shown) return Shop + "Page" + page + "/" + p.GetChild(i).name + "#" + (i + 1);
        return null;
    }

    static string Msg()
    {
        string text = Host.Show("Canvas/Dialogs/Msg");
        Host.Key("Cancel");
        return text;
    }

    // Boats from the shop: one above the rank is refused, one for coins not held fails; one
    // bought is available and, chosen, is the boat in use on the boat screen and on the maps; kept.
    [Fact]
    public void BoatsAreBoughtAndChosen()
    {
        using (TestGame game = new TestGame(seed: () => { PlayerPrefs.SetInt("ships0.a=", 1); PlayerPrefs.SetInt("rank", 1); PlayerPrefs.SetInt("ShopMenuHint", 1); Seed(200000); }))
        {
            OpenShop(0);
            Assert.Contains("Selected \"In use\"", Host.Show(Entry(0, "Dinghy")));
            Host.Click(Entry(0, "Trawler") + "/Buy");
            Assert.Contains("higher rank", Msg());
            Host.Click(Entry(0, "Catamaran") + "/Buy");
            Assert.True(Playing("BuySellFailed"));
            Host.Click(Entry(0, "Yacht") + "/Buy");
            Host.Click(Entry(0, "Yacht") + "/Choose");
            Assert.Equal(50000, Money.get());
            Assert.Contains("Selected \"In use\"", Host.Show(Entry(0, "Yacht")));
            Assert.Contains("Choose", Host.Show(Entry(0, "Dinghy")));
            Assert.DoesNotContain("Choose", Host.Show(Entry(0, "Catamaran")));
            Host.Click("Canvas/Menus/ShopMenu/Back");
            Host.Frames(20);
            Host.Click("Canvas/Menus/MainMenu/Boat/Button");
            Host.Frames(20);
            Assert.True(Host.Find("Globals/Ships/Yacht(Clone)").activeInHierarchy);
            Host.Click("Canvas/Menus/MyBoatMenu/Sail/Button");
            Host.Frames(20);
            Host.Click("Canvas/Menus/WorldMenu/MapScreen/Buttons/Map0");
            Host.Frames(5);
            Assert.Contains("ShipObject(Clone)", Host.Show("World/CentralSea/Objects"));
            Assert.Empty(game.exceptions);
            game.Restart();
            Assert.True(ShipsAttrs.get("Yacht").avalible && Globals.ships.actualShip[0] == 1);
        }
    }

    // The rods from the shop: one above the rank is refused; one bought and chosen is the rod in use, kept.
    [Fact]
    public void RodsAreBoughtAndChosen()
    {
        using (TestGame game = new TestGame(seed: () => Seed(10000)))
        {
            OpenShop(1);
            Host.Click(Entry(1, "Titanium") + "/Buy");
            Assert.Contains("higher rank", Msg());
            Host.Click(Entry(1, "Carbon") + "/Buy");
            Host.Click(Entry(1, "Carbon") + "/Choose");
            Assert.Equal(5000, Money.get());
            Assert.Matches("Range \"2-6\"(.|\n)*Selected \"In use\"", Host.Show(Entry(1, "Carbon")));
            Assert.Contains("Choose", Host.Show(Entry(1, "Bamboo")));
            game.Restart();
            Assert.Equal("Carbon", Globals.rods.get().name);
            Assert.Empty(game.exceptions);
        }
    }

    // The item lists: a bait and a chair bought add one each; a gold bait stops at its maxCount,
    // a table at its rank's limit of owned and placed ones (2), a lantern is above the rank; the
    // offers' items are not for sale. The bait is used from its button; the counts are kept.
    [Fact]
    public void ItemsAreBoughtUpToTheirMaxCount()
    {
        using (TestGame game = new TestGame(seed: () => Seed(10000)))
        {
            OpenShop(2);
            Host.Click(Entry(2, "Worm bait") + "/Buy");
            Host.Click(Entry(2, "Gold bait") + "/Buy");
            Host.Click(Entry(2, "Gold bait") + "/Buy");
            Assert.True(Playing("BuySellFailed"));
            Assert.Contains("Count \"3\"", Host.Show(Entry(2, "Gold bait")));
            Host.Click(Shop + "Tabs/Page3");
            Host.Frames(20);
            Assert.DoesNotContain("Lifebuoy", Host.Show(Shop + "Page3"));
            Host.Click(Entry(3, "Chair") + "/Buy");
            Host.Click(Entry(3, "Table") + "/Buy");
            Host.Click(Entry(3, "Table") + "/Buy");
            Assert.True(Playing("BuySellFailed"));
            Host.Click(Entry(3, "Lantern") + "/Buy");
            Assert.Contains("higher rank", Msg());
            Assert.Equal(2500, Money.get());
            Host.Click("Canvas/Menus/ShopMenu/Back");
            Host.Frames(20);
            Host.Click("Canvas/Menus/MainMenu/World");
            Host.Frames(20);
            Host.Click("Canvas/Menus/WorldMenu/Baits/WormBait");
            Assert.Equal("WormBait", BaitManager.inUse().name);
            game.Restart();
            Assert.Equal(new[] { 2, 3, 3, 2, 0 }, Array.ConvertAll(new[] { "WormBait", "GoldBait", "Chair", "Table", "Lantern" }, i => ItemsAttrs.get(i).count));
            Assert.Empty(game.exceptions);
        }
    }
    static string Coins() { Host.Frames(1); return Host.Find("Canvas/HUD/Coins/Value").GetComponent<UnityEngine.UI.Text>().text; }
    static void Seed(int money) { PlayerPrefs.SetInt("money", money); PlayerPrefs.SetInt("money_check", money + 379); }

    // The money button leads to the bank page (or, with freeMoney, gives money); coins traded for money roll the counter.
    [Fact]
    public void MoneyButtonLeadsToTheBankWhereCoinsBuyMoney()
    {
        using (TestGame game = new TestGame(seed: () => { PlayerPrefs.SetInt("coins", 15); Seed(1000); }))
        {
            Host.Click("Canvas/HUD/Money");
            Host.Frames(20);
            Host.Click(Bank + "Trade/Button");
            Assert.True(Playing("BuySellSucess"));
            Assert.Equal(11000, Money.get());
            Host.Frames(1);
            Assert.NotEqual("11.000", Host.Find("Canvas/HUD/Money/Value").GetComponent<UnityEngine.UI.Text>().text);
            Host.Frames(150);
            Assert.Contains("Value \"11.000\"", Host.Show("Canvas/HUD/Money"));
            Assert.Equal("5", Coins());
            Host.Click(Bank + "Trade/Button");
            Assert.True(Playing("BuySellFailed"));
            Assert.Equal(11000, Money.get());
            Globals.get().freeMoney = true;
            Host.Click("Canvas/HUD/Money");
            Assert.Equal(111000, Money.get());
            Assert.Empty(game.exceptions);
        }
    }

    // The saved amount with its check loads; a tampered one (check not matching) loads as 0.
    [Theory]
    [InlineData(5000, 5379, 5000)]
    [InlineData(5000, 9999, 0)]
    public void LoadResetsTamperedMoney(int money, int check, int loaded)
    {
        using (TestGame game = new TestGame(seed: () => { PlayerPrefs.SetInt("money", money); PlayerPrefs.SetInt("money_check", check); }))
            Assert.Equal(loaded, Money.get());
    }

    // Past max or below 0 nothing changes (a trade into a full purse fails); a price above money or coins is refused.
    [Fact]
    public void MoneyAndCoinsRefuseWhatCannotBePaid()
    {
        using (TestGame game = new TestGame(seed: () => { PlayerPrefs.SetInt("coins", 15); Seed(99995000); }))
        {
            Money.add(10000, null);
            Money.remove(100000000, null);
            Assert.Equal(99995000, Money.get());
            Host.Find(Bank + "Trade").GetComponent<TradeItem>().trade();
            Assert.True(Playing("BuySellFailed"));
            Assert.False(MoneyView.buy(true, 16, null, 0, null));
            Assert.False(MoneyView.buy(false, 99995001, null, 0, null));
            Assert.True(MoneyView.buy(true, 15, null, 0, null));
            Assert.Equal("0", Coins());
            Assert.Equal(99995000, Money.get());
            Assert.Empty(game.exceptions);
        }
    }

    // A fish part bought with coins (a rank-locked one refused), then equipped; packs meet the licence
    // check; a declined purchase shows its reason; restoring off iOS (its button hidden there) says it cannot.
    [Fact]
    public void ShopSellsPartsAndPacksAreRefusedByTheLicenceCheck()
    {
        using (TestGame game = new TestGame(seed: () => PlayerPrefs.SetInt("coins", 40)))
        {
            Host.Click("Canvas/Menus/MainMenu/Fishs");
            Host.Frames(20);
            Host.Click("Canvas/Menus/FishsMenu/Swap/Tabs/Edit");
            Host.Frames(20);
            Host.Click(Edit + "SharpFin/Item(Clone)/Buy");
            Assert.Contains("higher rank", Host.Show("Canvas/Dialogs/Msg"));
            Host.Click("Canvas/Dialogs/Msg/Screen/Ok");
            Host.Click(Edit + "GoldTail/Item(Clone)/Buy");
            Assert.True(Playing("BuySellSucess"));
            Assert.Equal("10", Coins());
            Host.Click(Edit + "GoldTail/Item(Clone)/Equip");
            Assert.Contains("Selected \"Equipped\"", Host.Show(Edit + "GoldTail"));
            Assert.Equal("GoldTail", FishParts.instance.get(FishPartType.Tail).name);
            Host.Click("Canvas/Menus/FishsMenu/Back");
            Host.Frames(20);
            Host.Click("Canvas/Menus/MainMenu/Shop");
            Host.Frames(20);
            Host.Click("Canvas/Menus/ShopMenu/Swap/Tabs/Bank");
            Host.Frames(20);
            Assert.False(Host.Find(Bank + "Restore/Button").activeSelf);
            Host.Click(Bank + "100_coins");
            Assert.Contains("Application is not genuine!", Host.Show("Canvas/Dialogs/Msg"));
            Assert.Equal("10", Coins());
            UnityPurchasing.controller.InitiatePurchase(UnityPurchasing.controller.products.WithID("25_coins"));
            Assert.Contains("Purchase failed, PaymentDeclined", Host.Show("Canvas/Dialogs/Msg"));
            Host.Find(Bank + "Restore").GetComponent<RestorePurchases>().Press();
            Assert.Contains("Purchases could not be restored here.", Host.Show("Canvas/Dialogs/Msg"));
            Assert.Empty(game.exceptions);
        }
    }

    // With the store set to paid, each package gives its coins or money (the big pack its coins on "Ok").
    [Theory]
    [InlineData("25_coins", 25, 0)]
    [InlineData("20000_money", 0, 20000)]
    [InlineData("1500_coins1000000_money", 1500, 1000000)]
    [InlineData("unknown", 0, 0)]
    public void ProcessPurchaseGivesThePackage(string id, int coins, int money)
    {
        using (TestGame game = new TestGame(seed: () => Seed(1000)))
        {
            Product product = UnityPurchasing.controller.products.WithID(id) ?? new Product(new ProductDefinition(id, id));
            UnityPurchasing.paid = true;
            try { UnityPurchasing.controller.InitiatePurchase(product); }
            finally { UnityPurchasing.paid = false; }
            Host.Frames(1);
            if (id == "unknown") Assert.Contains("Purchase failed. Please try again.", Host.Show("Canvas/Dialogs/Msg"));
            else Host.Click("Canvas/Dialogs/Reward/Screen/Ok");
            Assert.Equal(Money.getFormated(coins), Coins());
            Assert.Equal(1000 + money, Money.get());
            Assert.Empty(game.exceptions);
        }
    }

    // The free-coin video rewards one coin and game time runs again; entering the world shows an interstitial.
    [Fact]
    public void FreeCoinVideoGivesACoinAndMenusShowInterstitials()
    {
        using (TestGame game = new TestGame())
        {
            Host.Click("Canvas/HUD/FreeCoin/Button");
            Host.Frames(1);
            Assert.Equal(1f, Time.timeScale);
            Assert.Contains("Coin [coin]", Host.Show("Canvas/Dialogs/Reward"));
            Assert.Equal("1", Coins());
            Assert.False(Host.Find("Canvas/HUD/FreeCoin/Button").activeSelf);
            FieldInfo ad = typeof(AdsManager).GetField("interstitial", BindingFlags.NonPublic | BindingFlags.Instance);
            AdsManager ads = TestGame.Get<AdsManager>();
            Assert.NotNull(ad.GetValue(ads));
            Host.Click("Canvas/Menus/MainMenu/World");
            Host.Frames(20);
            Assert.Null(ad.GetValue(ads));
            Assert.Equal(1f, Time.timeScale);
            Assert.Empty(game.exceptions);
        }
    }

    // A subscribe offer opens its link and gives its item once; the cross-app offer opens its link.
    [Fact]
    public void PromotionsOpenTheirLinksAndGiveTheItemOnce()
    {
        using (TestGame game = new TestGame())
        {
            Host.Wait(Math.Max(1, 61 - Time.unscaledTime));
            Host.Click("Canvas/HUD/Subscribe/Offer1");
            Assert.Contains("get a flag", Host.Show("Canvas/Dialogs/Ask"));
            Host.Click("Canvas/Dialogs/Ask/Screen/Yes");
            Assert.Contains("Link opened: https://example.com/page", game.log);
            Assert.Equal(1, ItemsAttrs.get("Flag").count);
            Assert.True(Host.Find("Canvas/Dialogs/Reward/Screen").activeSelf);
            Host.Wait(21);
            Host.Wait(Math.Max(1, 91 - Time.unscaledTime));
            Host.Click("Canvas/HUD/CrossApp/Button");
            Host.Click("Canvas/Dialogs/Ask/Screen/Yes");
            Assert.Contains(game.log, l => l.StartsWith("Link opened: https://play.google.com"));
            game.Restart();
            Host.Wait(100);
            Assert.False(Host.Find("Canvas/HUD/Subscribe/Offer1").activeSelf);
            Assert.False(Host.Find("Canvas/HUD/CrossApp/Button").activeSelf);
            Assert.Equal(1, ItemsAttrs.get("Flag").count);
            Assert.Empty(game.exceptions);
        }
    }
}
