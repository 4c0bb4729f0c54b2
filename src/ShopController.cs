using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class ShopController : MonoBehaviour, IStoreListener
{

    public static ShopController instance = null;

    private IStoreController m_StoreController;          // The Unity Purchasing system.
    private IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    private string kProductID_25Coins = "25_coins";
    private string kProductID_100Coins = "100_coins";
    private string kProductID_500Coins = "500_coins";
    private string kProductID_1000Coins = "1000_coins";
    private string kProductID_20000Money = "20000_money";
    private string kProductID_300000Money = "300000_money";
    private string kProductID_Sultam = "1500_coins1000000_money";
    private string kProductIDNonConsumable = "nonconsumable";
    private string kProductIDSubscription = "subscription";

    private string kProductNameApple_25Coins = "25_coins";
    private string kProductNameApple_100Coins = "100_coins";
    private string kProductNameApple_500Coins = "500_coins";
    private string kProductNameApple_1000Coins = "1000_coins";
    private string kProductNameApple_20000Money = "20000_money";
    private string kProductNameApple_300000Money = "300000_money";
    private string kProductNameApple_Sultam = "sultam_pack";
    private string kProductNameAppleNonConsumable = "com.unity3d.test.services.purchasing.nonconsumable";
    private string kProductNameAppleSubscription = "com.unity3d.test.services.purchasing.subscription";

    private string kProductNameGooglePlay_25Coins = "25_coins";
    private string kProductNameGooglePlay_100Coins = "100_coins";
    private string kProductNameGooglePlay_500Coins = "500_coins";
    private string kProductNameGooglePlay_1000Coins = "1000_coins";
    private string kProductNameGooglePlay_20000Money = "20000_money";
    private string kProductNameGooglePlay_300000Money = "300000_money";
    private string kProductNameGooglePlay_Sultam = "sultam_pack";
    private string kProductNameGooglePlayNonConsumable = "com.unity3d.test.services.purchasing.nonconsumable";
    private string kProductNameGooglePlaySubscription = "com.unity3d.test.services.purchasing.subscription";

    bool loaded = false;
    int tries = 0;

    // Use this for initialization
    void Start()
    {
        if (!instance)
        {
            instance = this;
        }
        Debug.Log("Starting Shop");
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct(kProductID_25Coins, ProductType.Consumable, new IDs() {
            { kProductNameApple_25Coins, AppleAppStore.Name },
            { kProductNameGooglePlay_25Coins, GooglePlay.Name },
        });
        builder.AddProduct(kProductID_100Coins, ProductType.Consumable, new IDs() {
            { kProductNameApple_100Coins, AppleAppStore.Name },
            { kProductNameGooglePlay_100Coins, GooglePlay.Name },
        });
        builder.AddProduct(kProductID_500Coins, ProductType.Consumable, new IDs() {
            { kProductNameApple_500Coins, AppleAppStore.Name },
            { kProductNameGooglePlay_500Coins, GooglePlay.Name },
        });
        builder.AddProduct(kProductID_1000Coins, ProductType.Consumable, new IDs() {
            { kProductNameApple_1000Coins, AppleAppStore.Name },
            { kProductNameGooglePlay_1000Coins, GooglePlay.Name },
        });
        builder.AddProduct(kProductID_20000Money, ProductType.Consumable, new IDs() {
            { kProductNameApple_20000Money, AppleAppStore.Name },
            { kProductNameGooglePlay_20000Money, GooglePlay.Name },
        });
        builder.AddProduct(kProductID_300000Money, ProductType.Consumable, new IDs() {
            { kProductNameApple_300000Money, AppleAppStore.Name },
            { kProductNameGooglePlay_300000Money, GooglePlay.Name },
        });
        builder.AddProduct(kProductID_Sultam, ProductType.Consumable, new IDs() {
            { kProductNameApple_Sultam, AppleAppStore.Name },
            { kProductNameGooglePlay_Sultam, GooglePlay.Name },
        });

        UnityPurchasing.Initialize(this, builder);
    }


    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;

        loaded = true;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
        Analytics.LogException("OnInitializeFailed InitializationFailureReason:" + error, false);

        tries ++;
        if (tries >= 3)
        {
            loaded = true;
        }
        else
        {
            InitializePurchasing();
        }
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, kProductID_25Coins, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            OnPurchaseCoin(25);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductID_100Coins, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            OnPurchaseCoin(100);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductID_500Coins, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            OnPurchaseCoin(500);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductID_1000Coins, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            OnPurchaseCoin(1000);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductID_20000Money, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            OnPurchaseMoney(20000);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductID_300000Money, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            OnPurchaseMoney(300000);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductID_Sultam, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            OnPurchaseSultam();
        }
        // Or a non-consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumable, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        // A subscription product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDSubscription, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Or ... an unknown product has been purchased by this user.
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
            MsgManager.show(TextLang.get("purchase_failed_try_again"));
            Analytics.LogException(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id), false);
        }


        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }

    void OnPurchaseCoin(int coins)
    {
        MissionRewardAttr rewardAttr = new MissionRewardAttr();
        rewardAttr.coin = true;
        rewardAttr.value = coins;
        rewardAttr.process();
        RewardScreen.show(TextLang.get("earned"), rewardAttr, Color.black, Color.white, null);

        SocialController.instance.sendEvent("EVENT_ID_COINS_BOUGHT", (uint)coins);
        Analytics.LogEvent("IAp_buy_package", coins + "_coins");
        Analytics.logEarnCoins(coins);
    }
    void OnPurchaseMoney(int money)
    {
        MissionRewardAttr rewardAttr = new MissionRewardAttr();
        rewardAttr.coin = false;
        rewardAttr.value = money;
        rewardAttr.process();
        RewardScreen.show(TextLang.get("earned"), rewardAttr, Color.black, Color.white, null);

        SocialController.instance.sendEvent("EVENT_ID_MONEY_BOUGHT", (uint)money);
        Analytics.LogEvent("IAp_buy_package", money + "_money");
        Analytics.logEarnMoney(money);
    }
    void OnPurchaseSultam()
    {
        MissionRewardAttr rewardAttr = new MissionRewardAttr();
        rewardAttr.coin = false;
        rewardAttr.value = 1000000;
        rewardAttr.process();
        RewardScreen.show(TextLang.get("earned"), rewardAttr, Color.black, Color.white, this.gameObject);

        SocialController.instance.sendEvent("", 1000000);
        Analytics.LogEvent("IAp_buy_package", "SultamPack");
        Analytics.logEarnMoney(1000000);
    }
    public void Ok()
    {
        MissionRewardAttr rewardAttr = new MissionRewardAttr();
        rewardAttr.coin = true;
        rewardAttr.value = 1500;
        rewardAttr.process();
        RewardScreen.show(TextLang.get("earned"), rewardAttr, Color.black, Color.white, null);

        SocialController.instance.sendEvent("", 1500);
        Analytics.logEarnCoins(1500);
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
            product.definition.storeSpecificId, failureReason));

        MsgManager.show(TextLang.get("purchase_failed") + ", " + failureReason.ToString());
        Analytics.LogException(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
            product.definition.storeSpecificId, failureReason), false);
    }

    public string getPrice(string productId)
    {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);
            if (product != null && product.availableToPurchase)
            {
                return product.metadata.localizedPriceString;
            }
        }
        return TextLang.get("not_initialized");
    }

    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
    public bool RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            Analytics.LogException("RestorePurchases FAIL. Not initialized.", false);
            return false;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
            Analytics.LogException("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform, false);
            return false;
        }
        return true;
    }



    public void BuyProductID(string productId)
    {
        if (!Globals.get().isGenuine)
        {
            MsgManager.show("Application is not genuine!");
            return;
        }

        // If Purchasing has been initialized ...
        try
        {
            if (IsInitialized())
            {
                // ... look up the Product reference with the general product identifier and the Purchasing system's products collection.
                Product product = m_StoreController.products.WithID(productId);

                // If the look up found a product for this device's store and that product is ready to be sold ... 
                if (product != null && product.availableToPurchase)
                {
                    Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                    // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                    // asynchronously.
                    m_StoreController.InitiatePurchase(product);
                }
                // Otherwise ...
                else
                {
                    // ... report the product look-up failure situation  
                    MsgManager.show(TextLang.get("purchase_failed_not_available"));
                    Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                    Analytics.LogException("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase " + productId, false);
                }
            }
            // Otherwise ...
            else
            {
                // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
                // retrying initiailization.
                MsgManager.show(TextLang.get("purchase_failed_system"));
                Debug.Log("BuyProductID FAIL. Not initialized.");
                Analytics.LogException("BuyProductID FAIL. System Not initialized, product " + productId, false);
            }
        }
        catch (Exception ex)
        {
            MsgManager.show(TextLang.get("purchase_failed_exception"));
            Debug.Log("BuyProductID: FAIL. Exception during purchase. " + ex);
            Analytics.LogException("BuyProductID: FAIL. Exception during purchase " + productId, false);
        }
    }

    public bool SystemLoaded()
    {
        return loaded;
    }
}
